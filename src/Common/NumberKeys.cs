namespace MELDADEX.RMS.Common
{
	// Number keys of the store module; the code only names this class through an alias.
	public static class NumberKeys
	{
	}
}
