using MELDADEX.APP.DB;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.RMS.Common;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
	/************************************************************************
	*                                                                       *
	*                  DATA ACCESS CLASS - READ-ONLY                        *
	*                             - View Mode -                             *
	*                              borScheduleView                          *
	*                                                                       *
	************************************************************************/
	/// <summary>Inherit to incorporate additional fields</summary>
	/// <remarks>An uneditable business instance that is linked from borScheduleList
	/// instances.</remarks>
	public class borScheduleView : borBaseRO<dorScheduleBase>, borScheduleBase, ISchedule
	{
		//  ------------------------------------------------------------
		//  IMPLEMENTATION
		//  ------------------------------------------------------------
		internal borScheduleView(dorScheduleBase rec)
		{
			// The constructor is internal, so only code in this assembly, such as borScheduleList,
			// creates these views.
			RecordInit(rec);
		}

		//  ------------------------------------------------------------
		/// <summary>Record ID</summary>
		public override int ID { get { return this.REC.ID; } }
		/// <summary>HQ ID</summary>
		public int HQID { get { return this.REC.HQID; } }
		/// <summary>[Field] Description</summary>
		public string Description { get { return this.REC.Description; } }
		/// <summary>[Field] Increment</summary>
		public ScheduleIncrement Increment { get { return this.REC.Increment; } }
	}
}
