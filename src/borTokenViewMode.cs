namespace MELDADEX.RMS.BO
{
	/// <summary>
	/// Payment-card token view modes; the zero default is Base.
	/// </summary>
	public enum borTokenViewMode
	{
		Base,
		Full
	}
}
