// Replacement for the SQL Server client (System.Data.SqlClient): SqlConnection and SqlCommand hand on
// to SqliteConnection and SqliteCommand, so code that opens a connection string reaches the same
// SQLite file as the rest of the library.
using System;
using System.Data;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlClient
{
	public sealed class SqlConnection : IDisposable
	{
		internal readonly SqliteConnection Inner;

		public SqlConnection(string connectionString)
		{
			Inner = new SqliteConnection(connectionString);
		}

		public void Open() { Inner.Open(); }

		public void Dispose() { Inner.Dispose(); }
	}

	public sealed class SqlCommand : IDisposable
	{
		private readonly SqliteCommand _inner;

		public SqlCommand(string commandText, SqlConnection connection)
		{
			_inner = connection.Inner.CreateCommand();
			_inner.CommandText = commandText;
		}

		public IDataReader ExecuteReader() { return _inner.ExecuteReader(); }

		public void Dispose() { _inner.Dispose(); }
	}
}
