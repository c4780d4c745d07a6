/*
 * Enumerates four host type values, with Desktop as zero.
 */
namespace MELDADEX.RMS.BO
{
	public enum RmsHostTypeEnum
	{
		Desktop,
		POS2,
		POS3,
		AddIn
	}
}
