namespace MELDADEX.RMS.BO
{
	/// <summary>
	/// Schedule edit and view modes share the layout Base = 0, Full = 1.
	/// </summary>
	public enum borScheduleEditMode
	{
		Base,
		Full
	}
	public enum borScheduleViewMode
	{
		Base,
		Full
	}
}
