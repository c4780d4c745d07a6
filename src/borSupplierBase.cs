/*
 * Read-only supplier contract with code, name, contact, currency ID and recAddress.
 */
using MELDADEX.APP.Common;

namespace MELDADEX.RMS.BO
{
	public interface borSupplierBase : ILookupable, IRecord
	{
		int HQID { get; }

		string Code { get; }

		string Name { get; }

		string Contact { get; }

		int CurrencyID { get; }

		recAddress Address { get; }
	}
}
