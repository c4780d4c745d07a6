/*
 * View mode for receipt reprints, either Base or Full.
 */
namespace MELDADEX.RMS.BO
{
	public enum borReceiptReprintViewMode
	{
		Base,
		Full
	}
}
