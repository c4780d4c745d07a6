/*
 * Item class views are Base or Component; item modes are Base or Full.
 */
namespace MELDADEX.RMS.BO
{
	public enum borItemClassViewMode
	{
		Base,
		Component
	}
	public enum borItemEditMode
	{
		Base,
		Full
	}
	public enum borItemViewMode
	{
		Base,
		Full
	}
}
