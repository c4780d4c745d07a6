using MELDADEX.APP.Common;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
	/// <summary>
	/// Schedule record contract that adds a ScheduleIncrement to ISchedule.
	/// </summary>
	public interface borScheduleBase : ISchedule, IRecord
	{
		ScheduleIncrement Increment { get; }
	}
}
