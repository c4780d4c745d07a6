// Stand-in for the maker's application framework (MELDADEX.APP.DB): the database and its scopes,
// run on SQLite through Microsoft.Data.Sqlite because SQL Server cannot run here.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace MELDADEX.APP.DB
{
	/// <summary>One store database. All scopes share one connection; BeginTran opens a transaction on it.</summary>
	public class SqlDatabase : IDisposable
	{
		private readonly string _connectionString;
		private SqliteConnection _connection;
		private SqlDatabaseScope _default;

		public SqlDatabase(string connectionString)
		{
			if (string.IsNullOrEmpty(connectionString)) throw new ArgumentNullException("connectionString");
			_connectionString = connectionString;
		}

		public string ConnectionString { get { return _connectionString; } }

		internal SqliteTransaction Transaction { get; set; }

		internal SqliteConnection Connection
		{
			get
			{
				if (_connection == null)
				{
					_connection = new SqliteConnection(_connectionString);
					_connection.Open();
				}
				return _connection;
			}
		}

		/// <summary>A scope without a transaction of its own.</summary>
		public SqlDatabaseScope DefaultScope
		{
			get { return _default ?? (_default = new SqlDatabaseScope(this, false)); }
		}

		/// <summary>A scope with a transaction: Commit commits it, Dispose without Commit rolls it back.
		/// Inside an open transaction the new scope joins it.</summary>
		public SqlDatabaseScope BeginTran()
		{
			if (Transaction != null) return new SqlDatabaseScope(this, false);
			Transaction = Connection.BeginTransaction();
			return new SqlDatabaseScope(this, true);
		}

		public void Dispose()
		{
			if (_connection != null) _connection.Dispose();
			_connection = null;
		}
	}

	public class SqlDatabaseScope : IDisposable
	{
		private readonly SqlDatabase _db;
		private bool _owner;

		internal SqlDatabaseScope(SqlDatabase db, bool owner)
		{
			_db = db;
			_owner = owner;
		}

		/// <summary>A command on the scope's connection; args are pairs of parameter name and value.</summary>
		public SqliteCommand CreateCommand(string sql, params object[] args)
		{
			SqliteCommand cmd = _db.Connection.CreateCommand();
			cmd.CommandText = sql;
			cmd.Transaction = _db.Transaction;
			for (int i = 0; i + 1 < args.Length; i += 2)
				cmd.Parameters.AddWithValue((string)args[i], RecordMapper.ToDb(args[i + 1]));
			return cmd;
		}

		public DataTable Fill(string sql, params object[] args)
		{
			using (SqliteCommand cmd = CreateCommand(sql, args))
			using (SqliteDataReader rd = cmd.ExecuteReader())
			{
				DataTable table = new DataTable();
				for (int i = 0; i < rd.FieldCount; i++) table.Columns.Add(rd.GetName(i), typeof(object));
				object[] values = new object[rd.FieldCount];
				while (rd.Read())
				{
					rd.GetValues(values);
					table.Rows.Add(values);
				}
				return table;
			}
		}

		public int Execute(string sql, params object[] args)
		{
			using (SqliteCommand cmd = CreateCommand(sql, args)) return cmd.ExecuteNonQuery();
		}

		public object Scalar(string sql, params object[] args)
		{
			using (SqliteCommand cmd = CreateCommand(sql, args))
			{
				object o = cmd.ExecuteScalar();
				return o == DBNull.Value ? null : o;
			}
		}

		/// <summary>Rows of a query as records of T, columns matched to members by name.</summary>
		public T[] Load<T>(string sql, params object[] args) where T : new()
		{
			return Fill(sql, args).Rows.Cast<DataRow>().Select(r => RecordMapper.Load(r, new T())).ToArray();
		}

		public T LoadOne<T>(string sql, params object[] args) where T : class, new()
		{
			return Load<T>(sql, args).FirstOrDefault();
		}

		/// <summary>Inserts the named members of rec as columns and returns the new row's key.</summary>
		public int Insert(string table, object rec, params string[] columns)
		{
			string sql = string.Format("INSERT INTO [{0}] ({1}) VALUES ({2})", table,
				string.Join(", ", columns.Select(c => "[" + c + "]")), string.Join(", ", columns.Select(c => "@" + c)));
			Execute(sql, RecordMapper.Args(rec, columns));
			return Convert.ToInt32(Scalar("SELECT last_insert_rowid()"));
		}

		/// <summary>Writes the named members of rec to the row whose key column holds rec's key member.</summary>
		public int Update(string table, string key, object rec, params string[] columns)
		{
			string sql = string.Format("UPDATE [{0}] SET {1} WHERE [{2}] = @{2}", table,
				string.Join(", ", columns.Select(c => "[" + c + "] = @" + c)), key);
			return Execute(sql, RecordMapper.Args(rec, columns.Concat(new[] { key }).ToArray()));
		}

		public void Commit()
		{
			if (!_owner) return;
			_db.Transaction.Commit();
			_db.Transaction.Dispose();
			_db.Transaction = null;
			_owner = false;
		}

		public void Dispose()
		{
			if (!_owner) return;
			_db.Transaction.Rollback();
			_db.Transaction.Dispose();
			_db.Transaction = null;
			_owner = false;
		}
	}
}
