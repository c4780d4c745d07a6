using System;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;
using MELDADEX.RMS.DB;
using MELDADEX.RMS.Common;
namespace MELDADEX.RMS.BO
{
	/// <summary>
	/// Record wrapper for one schedule. Code and Name both return the row's Description.
	/// </summary>
	public class lorSchedule : lorBase
	{
		// Fields...
		private loSchedule loSchedule;
		private dorSchedule m_lo;
		private bool m_inactive;
		
		/// <summary><para>Constructor</para></summary>
		internal lorSchedule (loSchedule parent, int id, string code)
		{
			// Requirements...
			if (parent == null) { throw new ArgumentNullException("parent"); }
			
			// Variables...
			this.loSchedule = parent;
			
			// A lazy record for a non-zero id is inactive, so an unknown schedule stays out of
			// selections. Loaded schedules are always active.
			m_lo = new dorSchedule();
			m_inactive = (id != 0);
            this.m_lo.ID = id;
			this.m_lo.Description = code;
		}
		
		/// <summary><para>Constructor</para></summary>
		internal lorSchedule (loSchedule parent, dorSchedule dor)
		{
			// Requirements...
			if (parent == null) { throw new ArgumentNullException("parent"); }
			if (dor == null) { throw new ArgumentNullException("record"); }
			
			// Variables...
			this.loSchedule = parent;
			m_lo = dor;
		}
		
		/// <summary><para>Gets the object unique identifier.</para></summary>
		public override int ID { get { return m_lo.ID; } }
		
		/// <summary><para>Gets the unique key used to identify this object.</para></summary>
		public override string Code { get { return m_lo.Description; } }
		
		/// <summary><para>Get a description of the object.</para></summary>
		public override string Name { get { return m_lo.Description; } }

        /// <summary><para>Gets if this object is inactive and must be remove for selections.</para></summary>
        public override bool Inactive { get { return m_inactive; } }


        /// <summary><para>Hq.</para></summary>
        public int HQID { get { return m_lo.HQID; } }

	}
}
