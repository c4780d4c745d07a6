using System;
using System.Linq;
using MELDADEX.APP.BO;
using MELDADEX.APP.DB;

namespace MELDADEX.RMS.DB
{
	public static class RmsHelper
	{
		/// <summary>The version held by the store's Configuration (or headquarters' HQConfiguration) row.</summary>
		public static string DatabaseVersion(SqlDatabaseScope scope, bool isHQ)
		{
			object version = scope.Scalar(string.Format("SELECT DatabaseVersion FROM {0} ORDER BY ID LIMIT 1", isHQ ? "HQConfiguration" : "Configuration"));
			return version == null ? string.Empty : version.ToString();
		}
	}

	/// <summary>Checks that the database is of a version this library supports.</summary>
	public class DatabaseAdmin : DatabaseAdminBase
	{
		private static readonly int[] Supported = { 2, 3 };
		private readonly int _databaseVersion;

		public DatabaseAdmin(ModuleDescriptor module, int databaseVersion) : base(module)
		{
			_databaseVersion = databaseVersion;
		}

		public override bool Check(SqlDatabaseScope scope)
		{
			if (Supported.Contains(_databaseVersion)) return true;
			ErrorMessage = string.Format("{0} {1} does not support database version {2}.", Module.Name, Module.Version, _databaseVersion);
			return false;
		}
	}
}
