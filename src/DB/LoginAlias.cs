using MELDADEX.APP.DB;

namespace MELDADEX.RMS.DB
{
	/// <summary>A cashier with the login its alias names (0 for none).</summary>
	public class dorLoginCashier : dorBase
	{
		public int ID { get; set; }
		public string Number { get; set; }
		public string Name { get; set; }
		public string Telephone { get; set; }
		public string EmailAddress { get; set; }
		public int LoginID { get; set; }
	}

	public static class doLoginCashier
	{
		/// <summary>The active cashiers with their LoginID; id 0 selects all. A version-3 database marks them
		/// by Active, a version-2 one by Inactive.</summary>
		public static dolRecord<dorLoginCashier> Select(SqlDatabaseScope scope, rrTableQuery query, int id, bool version3)
		{
			string sql = "SELECT * FROM (SELECT c.ID, c.Number, c.Name, c.Telephone, c.EmailAddress, COALESCE(a.LoginID, 0) AS LoginID FROM Cashier c"
				+ " LEFT JOIN LoginAlias a ON a.Type = 1 AND a.ID = c.ID WHERE " + (version3 ? "c.Active <> 0" : "c.Inactive = 0")
				+ ") WHERE @ID = 0 OR ID = @ID ORDER BY Number, ID";
			return new dolRecord<dorLoginCashier>(scope.Load<dorLoginCashier>(sql, "@ID", id));
		}
	}

	/// <summary>A row of LoginAlias: the login that an object of Type (1 = cashier) and ID logs on with.</summary>
	public class recLoginAlias
	{
		public int Type { get; set; }
		public int ID { get; set; }
		public string SID { get; set; }
		public int LoginID { get; set; }
	}

	public class doLoginAlias
	{
		/// <summary>Writes the alias, replacing the object's former one.</summary>
		public void Insert(SqlDatabaseScope scope, recLoginAlias rec)
		{
			scope.Execute("INSERT OR REPLACE INTO LoginAlias (Type, ID, SID, LoginID) VALUES (@Type, @ID, @SID, @LoginID)",
				"@Type", rec.Type, "@ID", rec.ID, "@SID", rec.SID, "@LoginID", rec.LoginID);
		}

		public void Delete(SqlDatabaseScope scope, recLoginAlias rec)
		{
			scope.Execute("DELETE FROM LoginAlias WHERE Type = @Type AND ID = @ID", "@Type", rec.Type, "@ID", rec.ID);
		}
	}
}
