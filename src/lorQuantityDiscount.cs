using System;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;
using MELDADEX.RMS.DB;
using MELDADEX.RMS.Common;
namespace MELDADEX.RMS.BO
{
	/// <summary>
	/// Record wrapper over one quantity discount row. Code and Name both return the row's
	/// Description.
	/// </summary>
	public class lorQuantityDiscount : lorBase
	{
		// Fields...
		private loQuantityDiscount m_parent;
		private dorQuantityDiscount m_dor;
		
		/// <summary><para>Constructor</para></summary>
		internal lorQuantityDiscount (loQuantityDiscount parent, int id, string code)
		{
			// Requirements...
			if (parent == null) { throw new ArgumentNullException("parent"); }
			
			// Variables...
			this.m_parent = parent;
			
			m_dor = new dorQuantityDiscount();
			this.m_dor.ID = id;
            this.m_dor.Description = code;
            // A lazy record with a positive id is marked inactive, so an id missing from the
            // loaded list drops out of selections. Zero and negative ids stay active.
            this.m_dor.Inactive = (id > 0 ? true : false);
		}
		
		/// <summary><para>Constructor</para></summary>
		internal lorQuantityDiscount (loQuantityDiscount parent, dorQuantityDiscount dor)
		{
			// Requirements...
			if (parent == null) { throw new ArgumentNullException("parent"); }
			if (dor == null) { throw new ArgumentNullException("record"); }
			
			// Variables...
			this.m_parent = parent;
			// The row is held by reference, so changes to it show through these properties.
			m_dor = dor;
		}
		
		/// <summary><para>Gets the object unique identifier.</para></summary>
		public override int ID { get { return m_dor.ID; } }
		
		/// <summary><para>Gets the unique key used to identify this object.</para></summary>
		public override string Code { get { return m_dor.Description; } }

        /// <summary><para>Description</para></summary>
        public override string Name { get { return m_dor.Description; } }

        /// <summary><para>Gets if this object is inactive and must be remove for selections.</para></summary>
        public override bool Inactive { get { return m_dor.Inactive; } }


        /// <summary><para>Gets the headquarters identifier.</para></summary>
        public int HQID { get { return m_dor.HQID; } }

	}
}
