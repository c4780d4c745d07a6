using MELDADEX.APP.Common;

namespace MELDADEX.RMS.BO
{
	/// <summary>
	/// The currency members that the view, list and edit records share.
	/// </summary>
	public interface borCurrenciesBase : IRecord
	{
		int HQID { get; }
		double ExchangeRate { get; }
		string Description { get; }
		string Code { get; }
		int LocaleID { get; }
	}
}
