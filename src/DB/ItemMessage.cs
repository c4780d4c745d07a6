/*
 * Reads ItemMessage rows: all of them, or the one of a non-zero ID, through KeyedSelect, or a
 * single row by ID through Get; nothing here writes them.
 */
using MELDADEX.APP.DB;

namespace MELDADEX.RMS.DB
{
	public class dorItemMessage : dorBase
	{
		public int ID { get; set; }
		public int HQID { get; set; }
		public string Title { get; set; }
		public string Message { get; set; }
		public short AgeLimit { get; set; }
	}

	public class doItemMessage
	{
		public static dolRecord<dorItemMessage> Select(SqlDatabaseScope scope, rrTableQuery query, int id, string param)
		{
			return KeyedSelect.Rows<dorItemMessage>(scope, "*", "ItemMessage", "ID", id);
		}

		public dorItemMessage Get(SqlDatabaseScope scope, int id)
		{
			return scope.LoadOne<dorItemMessage>("SELECT * FROM ItemMessage WHERE ID = @ID", "@ID", id);
		}
	}
}
