/*
 * Read-only item class contract with lookup code, description, class type, a byte Dimensions value
 * and three title strings.
 */
using MELDADEX.APP.Common;
using MELDADEX.APP.Core.Shared.Contracts;

namespace MELDADEX.RMS.BO
{
	public interface borItemClassBase : ILookupable, IRecord
	{
		int HQID { get; }

		string ItemLookupCode { get; }

		string Description { get; }

		ItemClassType ClassType { get; }

		byte Dimensions { get; }

		string Title1 { get; }

		string Title2 { get; }

		string Title3 { get; }
	}
}
