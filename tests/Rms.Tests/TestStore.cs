using System;
using System.IO;
using MELDADEX.APP.DB;
using MELDADEX.RMS.BO;
using Xunit;

// The host settings and the application session are process-wide, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MELDADEX.RMS.Tests
{
	/// <summary>A new store database made from Schema.sql in a temp file, with a DesktopContext on it.</summary>
	public sealed class TestStore : IDisposable
	{
		public readonly string File;
		public readonly string ConnectionString;
		public readonly DesktopContext Context;

		private TestStore(string file)
		{
			File = file;
			ConnectionString = "Data Source=" + file;
			Context = new DesktopContext(ConnectionString);
			DictionaryRms.Register(Context);
		}

		/// <summary>A new store database; each given SQL statement is run on it.</summary>
		public static TestStore Create(params string[] sql)
		{
			string file = Path.Combine(Path.GetTempPath(), "rms-" + Guid.NewGuid().ToString("N") + ".db");
			using (SqlDatabase db = new SqlDatabase("Data Source=" + file))
			{
				db.DefaultScope.Execute(System.IO.File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "DB", "Schema.sql")));
				foreach (string s in sql) db.DefaultScope.Execute(s);
			}
			return new TestStore(file);
		}

		/// <summary>Runs SQL with parameter pairs on the store database.</summary>
		public int Exec(string sql, params object[] args)
		{
			return Context.Database.DefaultScope.Execute(sql, args);
		}

		/// <summary>Logs the context on as administrator (every access token).</summary>
		public TestStore Admin()
		{
			Context._access.Logon(true);
			return this;
		}

		/// <summary>A second context on the same file, as a new session would open it.</summary>
		public DesktopContext Reopen()
		{
			DesktopContext ctx = new DesktopContext(ConnectionString);
			DictionaryRms.Register(ctx);
			return ctx;
		}

		public void Dispose()
		{
			Context.Database.Dispose();
			try { System.IO.File.Delete(File); } catch (IOException) { }
		}
	}
}
