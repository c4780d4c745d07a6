/*
 * Base or Full modes for editing and viewing cashiers.
 */
namespace MELDADEX.RMS.BO
{
	public enum borCashiersEditMode
	{
		Base,
		Full
	}
	public enum borCashiersViewMode
	{
		Base,
		Full
	}
}
