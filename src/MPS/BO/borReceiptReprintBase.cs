/*
 * Describes a receipt reprint record. The customer and transaction identity, the codes and the
 * receipt text are read-only. The device details, signature bytes, token ID, compressed receipt
 * and copy type can also be set.
 */
using System;
using MELDADEX.APP.Common;

namespace MELDADEX.RMS.MPS.BO
{
	public interface borReceiptReprintBase : IRecord
	{
		int ID { get; }

		string AccountNumber { get; }

		string FirstName { get; }

		string LastName { get; }

		int TransactionNumber { get; }

		short TranCode { get; }

		short TranType { get; }

		string TransactionType { get; }

		string TransactionMode { get; }

		string ReceiptText { get; }

		DateTime LastUpdated { get; }

		string OPOSName { get; set; }

		byte[] SignatureData { get; set; }

		int TokenID { get; set; }

		short DeviceType { get; set; }

		byte[] Receiptcompressed { get; set; }

		string ReceiptCopyType { get; set; }
	}
}
