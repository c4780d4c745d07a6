/*
 * View mode for customers, either Base or Full.
 */
namespace MELDADEX.RMS.BO
{
	public enum borCustomerViewMode
	{
		Base,
		Full
	}
}
