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
		private loDepartment loDepartment;
		private dorDepartment m_lo;
		
		/// <summary><para>Constructor</para></summary>
		internal lorDepartment (loDepartment parent, int id, string code)
		{
			// Requirements...
			if (parent == null) { throw new ArgumentNullException("parent"); }
			
			// Variables...
			this.loDepartment = parent;
			
			m_lo = new dorDepartment();
			this.m_lo.ID = id;
			this.m_lo.Code = code;
			// A lazy record for a non-zero id is marked inactive, so an unknown id stays out of
			// selections. The id-0 entry stays active.
			this.m_lo.Inactive = (id == 0 ? false : true );
		}
		
		/// <summary><para>Constructor</para></summary>
		internal lorDepartment (loDepartment parent, dorDepartment dor)
		{
			// Requirements...
			if (parent == null) { throw new ArgumentNullException("parent"); }
			if (dor == null) { throw new ArgumentNullException("record"); }
			
			// Variables...
			this.loDepartment = parent;
			// The row is kept by reference, so the property values follow it.
			m_lo = dor;
		}
		
		/// <summary><para>Gets the object unique identifier.</para></summary>
		public override int ID { get { return m_lo.ID; } }
		
		/// <summary><para>Gets the unique key used to identify this object.</para></summary>
		public override string Code { get { return m_lo.Code; } }
		
		/// <summary><para>Get a description of the object.</para></summary>
		public override string Name { get { return m_lo.Name; } }

        /// <summary><para>Gets if this object is inactive and must be remove for selections.</para></summary>
        public override bool Inactive { get { return m_lo.Inactive; } }


        /// <summary><para>Hq.</para></summary>
        public int HQID { get { return m_lo.HQID; } }

	}
}
