using MELDADEX.APP.DB;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.RMS.Common;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
	/************************************************************************
	*                                                                       *
	*                  CUSTOM BUSINESS IMPLEMENTATION CLASS                 *
	*                             - View Only -                             *
	*                             boScheduleList                            *
	*                                                                       *
	************************************************************************/
	/// <summary>The business class is used to manipulate list views for a 
	/// specific business entity.</summary>
	/// <remarks>The list instance only supports generic methods such as 'Select'.</remarks>
	/// <seealso cref="borSchedule"/>
	public class boScheduleList : boListView<borScheduleList, dorScheduleBase, aoSchedule>
	{
		/// <summary>Context helper instance</summary>
		public readonly ContextHelper CH;

		/// <summary>Class constructor</summary>
		public boScheduleList(IBusinessContext ctx) : base(ctx) { CH = new ContextHelper(Context); }


		/// <summary>
		/// Every access type is allowed for the schedule list.
		/// </summary>
		public override bool AccessOK(AccessTokenType access) { return true; }

		/// <summary>
		/// Columns and query for the list come from tsSchedule, built for the current context.
		/// </summary>
		protected override rrTable GetTable() { return tsSchedule.Build(Context); }

		/// <param name="dor">Source data list record</param>
		protected override borScheduleList CreateRec(dorScheduleBase dor)
		{
			// Each row is tied to this list, which its Delete and Resync call back into.
			return new borScheduleList(this, dor);
		}
	}
}
