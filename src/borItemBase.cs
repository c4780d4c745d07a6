/*
 * Read-only item contract that joins the lookup and record interfaces. Besides lookup code and
 * descriptions, it exposes type, inactive flag, bin location, decimal price and cost, a double
 * quantity, and department and category IDs.
 */
using MELDADEX.APP.Common;
using MELDADEX.APP.Core.Shared.Contracts;

namespace MELDADEX.RMS.BO
{
	public interface borItemBase : ILookupable, IRecord
	{
		int HQID { get; }

		string ItemLookupCode { get; }

		string Description { get; }

		string SubDescription1 { get; }

		string SubDescription2 { get; }

		string SubDescription3 { get; }

		string BinLocation { get; }

		ItemType ItemType { get; }

		bool Inactive { get; }

		decimal Price { get; }

		decimal Cost { get; }

		double Quantity { get; }

		int DepartmentID { get; }

		int CategoryID { get; }
	}
}
