using System;
using System.IO;
using System.Net;
using MELDADEX.APP.BO;
using MELDADEX.APP.Core.Shared;
using MELDADEX.APP.Core.Shared.Contracts;
using MELDADEX.APP.DB;
using MELDADEX.RMS.BO;

// What a back-office host does with the library: open a store database and build its context.
string file = args.Length > 0 ? args[0] : "store.db";
string connectionString = "Data Source=" + file;
if (!File.Exists(file))
{
	using (SqlDatabase db = new SqlDatabase(connectionString))
		db.DefaultScope.Execute(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "DB", "Schema.sql")));
	Console.WriteLine("New store database: " + file);
}

// settings that the host program sets
AppSettings.Database.DatabaseType = DatabaseType.Sqlite;
AppSettings.Regiter.Number = 1;
ApplicationSession.Configuration.StoreID = 1;

DesktopContext ctx = new DesktopContext(connectionString);
try
{
	new ContextBuilder().Build(ctx);
	Console.WriteLine("Module built.");
}
catch (Exception ex)
{
	Console.WriteLine("Build: " + ex.Message);
}

// behind the licence: what the module build would have done after it
DictionaryRms.Register(ctx);
DescriptorRms rms = ctx.Storage.Read<DescriptorRms>();
Console.WriteLine("{0} database, version {1}", rms.IsHQ ? "Headquarters" : "Store", rms.Number);

// a first administrator when the store has no cashier, then its logon
if (new boCashiersList(ctx).Select().Length == 0)
{
	borCashiersEdit admin = new boCashiers(ctx).Init();
	admin.Number = "1";
	admin.Name = "Administrator";
	admin.Password = "admin";
	admin.Privileges = 1 << 15;
	admin.Update();
	Console.WriteLine("Administrator cashier 1 created, password 'admin'.");
}
ctx.Logon(new NetworkCredential("1", "admin"));
Console.WriteLine("Logged on: {0} ({1})", ctx._access.UserName, ctx._access.UserNumber);
