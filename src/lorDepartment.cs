using System;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;
using MELDADEX.RMS.DB;
using MELDADEX.RMS.Common;
namespace MELDADEX.RMS.BO
{
	/// <summary>
	/// Record wrapper over one department row. HQID links it to the head-office department.
	/// </summary>
	public class lorDepartment : lorBase
	{
		// Fields...
		private loDepartment m_parent;
		private dorDepartment m_dor;
		
		/// <summary><para>Constructor</para></summary>
		internal lorDepartment (loDepartment parent, int id, string code)
		{
			// Requirements...
			if (parent == null) { throw new ArgumentNullException("parent"); }
			
			// Variables...
			this.m_parent = parent;
			
			m_dor = new dorDepartment();
			this.m_dor.ID = id;
			this.m_dor.Code = code;
			// A lazy record for a non-zero id is marked inactive, so an unknown id stays out of
			// selections. The id-0 entry stays active.
			this.m_dor.Inactive = (id == 0 ? false : true );
		}
		
		/// <summary><para>Constructor</para></summary>
		internal lorDepartment (loDepartment parent, dorDepartment dor)
		{
			// Requirements...
			if (parent == null) { throw new ArgumentNullException("parent"); }
			if (dor == null) { throw new ArgumentNullException("record"); }
			
			// Variables...
			this.m_parent = parent;
			// The row is kept by reference, so the property values follow it.
			m_dor = dor;
		}
		
		/// <summary><para>Gets the object unique identifier.</para></summary>
		public override int ID { get { return m_dor.ID; } }
		
		/// <summary><para>Gets the unique key used to identify this object.</para></summary>
		public override string Code { get { return m_dor.Code; } }
		
		/// <summary><para>Get a description of the object.</para></summary>
		public override string Name { get { return m_dor.Name; } }

        /// <summary><para>Gets if this object is inactive and must be remove for selections.</para></summary>
        public override bool Inactive { get { return m_dor.Inactive; } }


        /// <summary><para>Hq.</para></summary>
        public int HQID { get { return m_dor.HQID; } }

	}
}
