using System;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;
using MELDADEX.RMS.DB;
using MELDADEX.RMS.Common;
namespace MELDADEX.RMS.BO
{
	/// <summary>
	/// Record wrapper for one category. It also carries the code and name of its department for
	/// grouping and display.
	/// </summary>
	public class lorCategory : lorBase
	{
		// Fields...
		private loCategory m_parent;
		private dorCategory m_dor;
		private string m_dep_code=null;
		/// <summary>
		/// FullName joins the department name with the category name: "Food" and "Milk" give "Food
		/// - Milk". With no department it reads " - Milk".
		/// </summary>
		private string m_dep_name=null;
		
		/// <summary><para>Constructor</para></summary>
		internal lorCategory (loCategory parent, int id, string code)
		{
			// Requirements...
			if (parent == null) { throw new ArgumentNullException("parent"); }
			
			// Variables...
			this.m_parent = parent;
			
			m_dor = new dorCategory();
			this.m_dor.ID = id;
			this.m_dor.Code = code;
			// A lazy record for a non-zero id is marked inactive, so an id missing from the loaded
			// list stays out of selections. The id-0 entry stays active.
			this.m_dor.Inactive = (id == 0 ? false : true );
		}
		
		/// <summary><para>Constructor</para></summary>
		internal lorCategory (loCategory parent, dorCategory dor, lorDepartment lor)
		{
			// Requirements...
			if (parent == null) { throw new ArgumentNullException("parent"); }
			if (dor == null) { throw new ArgumentNullException("record"); }
			
			// Variables...
			this.m_parent = parent;
			m_dor = dor;
			
			// With no department both fields stay null. GroupCode is then null and FullName starts
			// with an empty part.
			if (lor != null)
			{
				this.m_dep_code = lor.Code;
				this.m_dep_name = lor.Name;
			}
		}
		
		/// <summary><para>Gets the object unique identifier.</para></summary>
		public override int ID { get { return m_dor.ID; } }
		
		/// <summary><para>Gets the unique key used to identify this object.</para></summary>
		public override string Code { get { return m_dor.Code; } }
		
		/// <summary><para>Get a description of the object.</para></summary>
		public override string Name { get { return m_dor.Name; } }

        /// <summary><para>Gets if this object is inactive and must be remove for selections.</para></summary>
		public override bool Inactive { get { return m_dor.Inactive; } }
		
		/// <summary><para>Gets the IListable Name</para></summary>
		public override string FullName { get { return string.Format("{0} - {1}", m_dep_name, m_dor.Name); } }
		
		/// <summary><para>Gets the IListable Group Code</para></summary>
		public override string GroupCode {get { return m_dep_code; }}


        /// <summary><para>HQID.</para></summary>
        public int HQID { get { return m_dor.HQID; } }

        /// <summary><para>Departamento.</para></summary>
        public int DepartmentID { get { return m_dor.DepartmentID; } }

	}
}
