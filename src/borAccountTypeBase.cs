using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
	/// <summary>
	/// The account type members that the view, list and edit records share: those of the record.
	/// </summary>
	public interface borAccountTypeBase : IAccountTypeRecord
	{
	}
}
