/*
 * Reads card token rows of PSAUTHTRANSACTION and describes how a list shows them. Select loads
 * list rows keyed by RECID through KeyedSelect, and Get loads one full row by its ID column into a
 * dorTokenList, which doaTokenList wraps in REC. tsTokenListBase builds the list table, where each
 * column pairs a source field with a heading from rhTokenList and a column type.
 */
using System;
using MELDADEX.APP.DB;
using MELDADEX.RMS.Common;

namespace MELDADEX.RMS.DB
{
	/// <summary>A card token row of PSAUTHTRANSACTION as the list shows it; the list keys it by RECID.</summary>
	public class dorTokenListBase : dorBase
	{
		public int RECID { get; set; }
		public DateTime TranDate { get; set; }
		public string CardTypeId { get; set; }
		public string CardNumber { get; set; }
		public string SecureCardData { get; set; }
		public string Terminal { get; set; }
		public string Store { get; set; }
		public int TokenType { get; set; }
		public string AccountNumber { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public DateTime ExpDate { get; set; }
		public string CardType { get; set; }
		public string ProfileID { get; set; }
	}

	public class dorTokenList : dorTokenListBase
	{
		/// <summary>
		/// Filled from the ID column that Get filters on, while the list rows of the base class are
		/// keyed by RECID instead.
		/// </summary>
		public int ID { get; set; }
	}

	public class doaTokenList
	{
		public dorTokenList REC;

		public doaTokenList(dorTokenList rec)
		{
			REC = rec;
		}
	}

	public class doTokenList
	{
		/// <summary>Every token, or the one whose RECID is id (the ID of a list row).</summary>
		public static dolRecord<dorTokenListBase> Select(SqlDatabaseScope scope, rrTableQuery query, int id, string param)
		{
			return KeyedSelect.Rows<dorTokenListBase>(scope, "*", "PSAUTHTRANSACTION", "RECID", id);
		}

		public dorTokenList Get(SqlDatabaseScope scope, int id)
		{
			return scope.LoadOne<dorTokenList>("SELECT * FROM PSAUTHTRANSACTION WHERE ID = @ID", "@ID", id);
		}
	}

	public static class tsTokenListBase
	{
		public static rrTable Build()
		{
			// Six columns, shown in the order they are added: RECID, TranDate, CardType,
			// CardNumber, AccountNumber and ExpDate.
			return new rrTable("PSAUTHTRANSACTION", rhTokenList.TableName)
				.AddColumn(new rrTableColumn("RECID", rhTokenList.Field.RECID, rrTableColumnType.Int))
				.AddColumn(new rrTableColumn("TranDate", rhTokenList.Field.TranDate, rrTableColumnType.Date))
				.AddColumn(new rrTableColumn("CardType", rhTokenList.Field.CardType, rrTableColumnType.String))
				.AddColumn(new rrTableColumn("CardNumber", rhTokenList.Field.CardNumber, rrTableColumnType.String))
				.AddColumn(new rrTableColumn("AccountNumber", rhTokenList.Field.AccountNumber, rrTableColumnType.String))
				.AddColumn(new rrTableColumn("ExpDate", rhTokenList.Field.ExpDate, rrTableColumnType.Date));
		}
	}
}
