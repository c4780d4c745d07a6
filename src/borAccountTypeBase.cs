using MELDADEX.APP.Common;

namespace MELDADEX.RMS.BO
{
	/// <summary>
	/// The account type members that the view, list and edit records share.
	/// </summary>
	public interface borAccountTypeBase : IRecord
	{
		string Description { get; }
		int DateDueType { get; }
		int GracePeriod { get; }
		decimal MinimumFinanceCharge { get; }
		decimal AnnualInterestRate { get; }
		int ApplyFinanceChargesOnFinanceCharges { get; }
		decimal MinimumPayment { get; }
		string Code { get; }
		int HQID { get; }
	}
}
