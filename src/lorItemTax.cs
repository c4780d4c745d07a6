using System;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;
using MELDADEX.RMS.DB;
using MELDADEX.RMS.Common;
namespace MELDADEX.RMS.BO
{
	/// <summary>
	/// Record wrapper for one item tax. Name comes from the row's Description, not from a name
	/// field.
	/// </summary>
	public class lorItemTax : lorBase
	{
		// Fields...
		private loItemTax m_parent;
		private dorItemTax m_dor;
		
		/// <summary><para>Constructor</para></summary>
		internal lorItemTax (loItemTax parent, int id, string code)
		{
			// Requirements...
			if (parent == null) { throw new ArgumentNullException("parent"); }
			
			// Variables...
			this.m_parent = parent;
			
			m_dor = new dorItemTax();
			this.m_dor.ID = id;
			this.m_dor.Code = code;
			// A lazy record for a non-zero id is marked inactive, so an unknown tax stays out of
			// selections. The id-0 entry stays active.
			this.m_dor.Inactive = (id == 0 ? false : true );
		}
		
		/// <summary><para>Constructor</para></summary>
		internal lorItemTax (loItemTax parent, dorItemTax dor)
		{
			// Requirements...
			if (parent == null) { throw new ArgumentNullException("parent"); }
			if (dor == null) { throw new ArgumentNullException("record"); }
			
			// Variables...
			this.m_parent = parent;
			m_dor = dor;
		}
		
		/// <summary><para>Gets the object unique identifier.</para></summary>
		public override int ID { get { return m_dor.ID; } }
		
		/// <summary><para>Gets the unique key used to identify this object.</para></summary>
		public override string Code { get { return m_dor.Code; } }
		
		/// <summary><para>Get a description of the object.</para></summary>
		public override string Name { get { return m_dor.Description; } }

        /// <summary><para>Gets if this object is inactive and must be remove for selections.</para></summary>
        public override bool Inactive { get { return m_dor.Inactive; } }


        /// <summary><para>HQ.</para></summary>
        public int HQID { get { return m_dor.HQID; } }

	}
}
