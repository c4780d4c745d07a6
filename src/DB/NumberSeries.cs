/*
 * Reads and writes NumberSeries rows. Select lists them through KeyedSelect and Get loads one by
 * ID. Update inserts or updates depending on the record's state, and Delete removes the row of the
 * record's ID.
 */
using MELDADEX.APP.DB;

namespace MELDADEX.RMS.DB
{
	/// <summary>A number series: documents are numbered Prefix + LastUsed + 1, padded to NoOfDigit digits.</summary>
	public class dorNumberSeries : dorBase
	{
		public int ID { get; set; }
		/// <summary>
		/// The empty-string defaults keep Code, Name and Prefix of a newly built record from being
		/// null when it is written.
		/// </summary>
		public string Code { get; set; } = "";
		public string Name { get; set; } = "";
		public bool Inactive { get; set; }
		public string Prefix { get; set; } = "";
		public byte NoOfDigit { get; set; }
		public int LastUsed { get; set; }
	}

	public class doNumberSeries
	{
		private const string Table = "NumberSeries";
		/// <summary>
		/// ID is left out because Insert returns it and Update uses it as the key, so only these
		/// six columns are ever written.
		/// </summary>
		private static readonly string[] Columns = { "Code", "Name", "Inactive", "Prefix", "NoOfDigit", "LastUsed" };

		public static class Field
		{
			public const string ID = "ID";
			public const string Code = "Code";
		}

		public static string GetTableName(SqlDatabaseScope scope)
		{
			return Table;
		}

		public static dolRecord<dorNumberSeries> Select(SqlDatabaseScope scope, rrTableQuery query, int id, string param)
		{
			return KeyedSelect.Rows<dorNumberSeries>(scope, "*", Table, "ID", id);
		}

		public dorNumberSeries Get(SqlDatabaseScope scope, int id)
		{
			return scope.LoadOne<dorNumberSeries>("SELECT * FROM NumberSeries WHERE ID = @ID", "@ID", id);
		}

		/// <summary>Inserts a new record (setting its ID) or updates the stored one.</summary>
		public void Update(SqlDatabaseScope scope, dorNumberSeries dor)
		{
			if (dor.RecState == DataRecState.Added)
				dor.ID = scope.Insert(Table, dor, Columns);
			else
				scope.Update(Table, "ID", dor, Columns);
		}

		public void Delete(SqlDatabaseScope scope, dorNumberSeries dor)
		{
			scope.Execute("DELETE FROM NumberSeries WHERE ID = @ID", "@ID", dor.ID);
		}
	}
}
