/*
 * Reads receipt history rows from RRMPS_AccountHistory. Columns picks the column list by data
 * version. Select (every row, or the one of a non-zero ID, through KeyedSelect) and Get (one row
 * by ID) both use that list, so a list row and a full record read the same columns.
 * tsReceiptReprintBase defines the list view, and nothing here writes the table.
 */
using System;
using MELDADEX.APP.DB;
using MELDADEX.RMS.Common;

namespace MELDADEX.RMS.DB
{
	public class dorReceiptReprintBase : dorBase
	{
		public int ID { get; set; }
		public DateTime LastUpdated { get; set; }
		public string AccountNumber { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string Customer { get; set; }
		public int TransactionNumber { get; set; }
		public short TranCode { get; set; }
		public short TranType { get; set; }
		public string TransactionType { get; set; }
		public string TransactionMode { get; set; }
		public string ReceiptText { get; set; }
		public string OPOSName { get; set; }
		public byte[] SignatureData { get; set; }
		public string SignExist { get; set; }
		public int TokenID { get; set; }
		public short DeviceType { get; set; }
		public decimal Amount { get; set; }
		public decimal TipAmount { get; set; }
		public decimal CashBack { get; set; }
		public byte[] Receiptcompressed { get; set; }
		public string ReceiptCopyType { get; set; }
	}

	/// <summary>
	/// Adds no members, so Get fills the same properties that Select does.
	/// </summary>
	public class dorReceiptReprint : dorReceiptReprintBase
	{
	}

	public class doaReceiptReprint
	{
		public dorReceiptReprint REC;

		public doaReceiptReprint(dorReceiptReprint rec)
		{
			REC = rec;
		}
	}

	/// <summary>RRMPS_AccountHistory. Version 0 is a version-2 database; version 1 (version 3 and
	/// later) also has the compressed receipt and its copy type.</summary>
	public class doReceiptReprint
	{
		/// <summary>
		/// Version 0 gives 20 columns; any version of 1 or more adds Receiptcompressed and
		/// ReceiptCopyType for 22. With version 0 those two members are not selected.
		/// </summary>
		private static string Columns(int version)
		{
			return "ID, LastUpdated, AccountNumber, FirstName, LastName, Customer, TransactionNumber, TranCode, TranType, TransactionType, TransactionMode, "
				+ "ReceiptText, OPOSName, SignatureData, SignExist, TokenID, DeviceType, Amount, TipAmount, CashBack"
				+ (version >= 1 ? ", Receiptcompressed, ReceiptCopyType" : "");
		}

		public static dolRecord<dorReceiptReprintBase> Select(SqlDatabaseScope scope, rrTableQuery query, int id, string param, int version)
		{
			return KeyedSelect.Rows<dorReceiptReprintBase>(scope, Columns(version), "RRMPS_AccountHistory", "ID", id);
		}

		public dorReceiptReprint Get(SqlDatabaseScope scope, int id, int version)
		{
			return scope.LoadOne<dorReceiptReprint>("SELECT " + Columns(version) + " FROM RRMPS_AccountHistory WHERE ID = @ID", "@ID", id);
		}
	}

	public static class tsReceiptReprintBase
	{
		public static rrTable Build()
		{
			// The list view shows six columns. The receipt text, the signature and the compressed
			// receipt are left out: Select still reads them, but the list never displays them.
			return new rrTable("RRMPS_AccountHistory", rhReceiptReprint.TableName)
				.AddColumn(new rrTableColumn("ID", rhSysRecord.Field.ID, rrTableColumnType.Int))
				.AddColumn(new rrTableColumn("LastUpdated", rhReceiptReprint.Field.LastUpdated, rrTableColumnType.Date))
				.AddColumn(new rrTableColumn("TransactionNumber", rhReceiptReprint.Field.TransactionNumber, rrTableColumnType.Int))
				.AddColumn(new rrTableColumn("AccountNumber", rhReceiptReprint.Field.AccountNumber, rrTableColumnType.String))
				.AddColumn(new rrTableColumn("FirstName", rhReceiptReprint.Field.FirstName, rrTableColumnType.String))
				.AddColumn(new rrTableColumn("Amount", rhReceiptReprint.Field.Amount, rrTableColumnType.Money));
		}
	}
}
