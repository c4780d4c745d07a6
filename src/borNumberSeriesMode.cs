/*
 * Base or Full modes for editing and viewing number series.
 */
namespace MELDADEX.RMS.BO
{
	public enum borNumberSeriesEditMode
	{
		Base,
		Full
	}
	public enum borNumberSeriesViewMode
	{
		Base,
		Full
	}
}
