/*
 * Base or Full modes for editing and viewing account types.
 */
namespace MELDADEX.RMS.BO
{
	public enum borAccountTypeEditMode
	{
		Base,
		Full
	}
	public enum borAccountTypeViewMode
	{
		Base,
		Full
	}
}
