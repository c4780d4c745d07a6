/*
 * Base or Full modes for editing and viewing currencies.
 */
namespace MELDADEX.RMS.BO
{
	public enum borCurrenciesEditMode
	{
		Base,
		Full
	}
	public enum borCurrenciesViewMode
	{
		Base,
		Full
	}
}
