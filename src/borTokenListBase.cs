/*
 * Read-only contract for one token list entry. It carries the card, holder, store, terminal,
 * expiry and profile details of a dated transaction.
 */
using System;
using MELDADEX.APP.Common;

namespace MELDADEX.RMS.BO
{
	public interface borTokenListBase : IRecord
	{
		int ID { get; }

		DateTime TranDate { get; }

		string AccountNumber { get; }

		string CardNumber { get; }

		string Store { get; }

		string Terminal { get; }

		string SecureCardData { get; }

		string CardTypeId { get; }

		int TokenType { get; }

		string FirstName { get; }

		string LastName { get; }

		DateTime ExpDate { get; }

		string ProfileID { get; }
	}
}
