using System;
using MELDADEX.APP.DB;

namespace MELDADEX.RMS.DB
{
	/// <summary>Application data stored under a number, as Text or as Data.</summary>
	public class recSysAppData
	{
		public recSysAppData()
		{
		}

		public recSysAppData(string text)
		{
			Text = text;
		}

		public string Text { get; set; }
		public string Data { get; set; }
	}

	public class doSysAppData
	{
		/// <summary>The record stored under the number, or null when there is none.</summary>
		public recSysAppData Get(SqlDatabaseScope scope, int number)
		{
			return scope.LoadOne<recSysAppData>("SELECT Text, Data FROM SysAppData WHERE ID = @ID", "@ID", number);
		}

		/// <summary>Stores the record under the number, replacing what was stored there.</summary>
		public void Update(SqlDatabaseScope scope, int number, recSysAppData rec)
		{
			scope.Execute("INSERT INTO SysAppData (ID, Text, Data) VALUES (@ID, @Text, @Data) "
				+ "ON CONFLICT(ID) DO UPDATE SET Text = excluded.Text, Data = excluded.Data",
				"@ID", number, "@Text", rec.Text, "@Data", rec.Data);
		}
	}
}
