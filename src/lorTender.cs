using System;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;
using MELDADEX.RMS.DB;
using MELDADEX.RMS.Common;
namespace MELDADEX.RMS.BO
{
	/// <summary>
	/// Record wrapper for one tender. Type lets loTender.Select filter tenders by kind.
	/// </summary>
	public class lorTender : lorBase
	{
		// Fields...
		private loTender loTender;
		private dorTender m_lo;
		
		/// <summary><para>Constructor</para></summary>
		internal lorTender (loTender parent, int id, string code)
		{
			// Requirements...
			if (parent == null) { throw new ArgumentNullException("parent"); }
			
			// Variables...
			this.loTender = parent;
			
			m_lo = new dorTender();
			this.m_lo.ID = id;
			this.m_lo.Code = code;
			// A lazy record for a non-zero id is marked inactive, so an unknown tender stays out
			// of selections. The id-0 entry stays active.
			this.m_lo.Inactive = (id == 0 ? false : true );
		}
		
		/// <summary><para>Constructor</para></summary>
		internal lorTender (loTender parent, dorTender dor)
		{
			// Requirements...
			if (parent == null) { throw new ArgumentNullException("parent"); }
			if (dor == null) { throw new ArgumentNullException("record"); }
			
			// Variables...
			this.loTender = parent;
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

        /// <summary><para>Gets the type of tender.</para></summary>
        public MELDADEX.RMS.DB.TenderType Type { get { return m_lo.Type; } }

	}
}
