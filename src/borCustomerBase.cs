/*
 * Read-only customer contract that joins the lookup and record interfaces. It exposes the account,
 * name parts, company, account type, address, store and sync GUID.
 */
using MELDADEX.APP.Common;

namespace MELDADEX.RMS.BO
{
	public interface borCustomerBase : ILookupable, IRecord
	{
		string AccountNumber { get; }

		string Name { get; }

		string Title { get; }

		string FirstName { get; }

		string LastName { get; }

		string Company { get; }

		int AccountTypeID { get; }

		IContactAddress Address { get; }

		int StoreID { get; }

		System.Guid SyncGuid { get; }
	}
}
