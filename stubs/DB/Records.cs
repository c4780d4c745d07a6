// Stand-in for the maker's application framework (MELDADEX.APP.DB): record state, record lists,
// table schemas and the lookup helpers that the data objects use.
using System;
using System.Collections.Generic;
using System.Linq;
using MELDADEX.APP.Common;
using MELDADEX.APP.Core;

namespace MELDADEX.APP.DB
{
	/// <summary>The state of a record: Added is a new record, Remove one that is deleted when posted.</summary>
	public enum DataRecState
	{
		Unchanged = 0,
		Added = 1,
		Modified = 2,
		Remove = 3
	}

	/// <summary>Base of every data record: its state and its numbered change params.</summary>
	public abstract class dorBase
	{
		private long _params;

		public DataRecState RecState { get; set; }

		public void SetParam(int n) { _params |= 1L << n; }

		public bool GetParam(int n) { return (_params & (1L << n)) != 0; }

		public bool HasChanges() { return RecState != DataRecState.Unchanged || _params != 0; }

		/// <summary>Marks the whole record changed: every param is set.</summary>
		public void RegisterChange()
		{
			_params = -1;
			if (RecState == DataRecState.Unchanged) RecState = DataRecState.Modified;
		}

		public void AcceptChanges() { ResetChanges(DataRecState.Unchanged); }

		public void ResetChanges(DataRecState state)
		{
			RecState = state;
			_params = 0;
		}
	}

	/// <summary>A page of records as a select returns it.</summary>
	public class dolRecord<T>
	{
		public dolRecord(T[] list) : this(list, 1, 1) { }

		public dolRecord(T[] list, int pages, int currentPage)
		{
			List = list;
			Pages = pages;
			CurrentPage = currentPage;
		}

		public T[] List { get; private set; }
		public int Pages { get; private set; }
		public int CurrentPage { get; private set; }
	}

	public enum rrTableColumnType
	{
		Int,
		String,
		Bit,
		Money,
		Number,
		Date
	}

	public class rrTableColumn
	{
		public rrTableColumn(string name, string title, rrTableColumnType type)
		{
			Name = name;
			Title = title;
			Type = type;
		}

		public string Name { get; private set; }
		public string Title { get; private set; }
		public rrTableColumnType Type { get; private set; }
	}

	/// <summary>The columns of a table that a list shows.</summary>
	public class rrTable
	{
		private readonly List<rrTableColumn> _columns = new List<rrTableColumn>();

		public rrTable(string name, string title = null)
		{
			Name = name;
			Title = title ?? name;
		}

		public string Name { get; private set; }
		public string Title { get; private set; }
		public IList<rrTableColumn> Columns { get { return _columns; } }

		public rrTable AddColumn(rrTableColumn column)
		{
			_columns.Add(column);
			return this;
		}
	}

	/// <summary>A select over a table.</summary>
	public class rrTableQuery
	{
		public rrTableQuery(rrTable table)
		{
			Table = table;
		}

		public rrTable Table { get; private set; }
	}

	public static class TableSchema
	{
		public static rrTable Blank(string name, string keyField)
		{
			return new rrTable(name).AddColumn(new rrTableColumn(keyField, keyField, rrTableColumnType.String));
		}

		public static rrTable Blank(string name, string title, string keyField, string codeField)
		{
			return new rrTable(name, title)
				.AddColumn(new rrTableColumn(keyField, keyField, rrTableColumnType.Int))
				.AddColumn(new rrTableColumn(codeField, codeField, rrTableColumnType.String));
		}
	}

	public static class ConvertExt
	{
		public static T ObjectToClass<T>(this object value)
		{
			return (T)value;
		}
	}

	public static class Helper
	{
		public static bool TableExists(SqlDatabaseScope scope, string name)
		{
			return Convert.ToInt64(scope.Scalar("SELECT COUNT(*) FROM sqlite_master WHERE type IN ('table', 'view') AND name = @name COLLATE NOCASE", "@name", name)) > 0;
		}

		/// <summary>The key of the row whose code equals the value (case as SQL Server compares it), else 0.</summary>
		public static int FindRecordKeyExact(SqlDatabaseScope scope, string table, string keyField, string value, string codeField)
		{
			if (value == null) return 0;
			return Key(scope.Scalar(string.Format("SELECT [{0}] FROM [{1}] WHERE [{2}] = @value COLLATE NOCASE ORDER BY [{2}] LIMIT 1", keyField, table, codeField), "@value", value));
		}

		/// <summary>The key of the row whose code begins with the value, lowest code first, else 0.</summary>
		public static int FindRecordKeyLoose(SqlDatabaseScope scope, string table, string keyField, string value, string codeField)
		{
			if (value == null) return 0;
			return Key(scope.Scalar(string.Format("SELECT [{0}] FROM [{1}] WHERE substr([{2}], 1, length(@value)) = @value COLLATE NOCASE ORDER BY [{2}] LIMIT 1", keyField, table, codeField), "@value", value));
		}

		public static int FindRecordKeyExact(string connectionString, string table, string keyField, string value, string codeField)
		{
			using (SqlDatabase db = new SqlDatabase(connectionString))
				return FindRecordKeyExact(db.DefaultScope, table, keyField, value, codeField);
		}

		public static int FindRecordKeyLoose(string connectionString, string table, string keyField, string value, string codeField)
		{
			using (SqlDatabase db = new SqlDatabase(connectionString))
				return FindRecordKeyLoose(db.DefaultScope, table, keyField, value, codeField);
		}

		/// <summary>Throws when a row other than the one keyed id holds the value.</summary>
		public static void TestUniqueCode(SqlDatabaseScope scope, string table, string field, string fieldTitle, string value, int id, string keyField = null)
		{
			if (value == null) return;
			string sql = string.Format("SELECT COUNT(*) FROM [{0}] WHERE [{1}] = @value COLLATE NOCASE AND [{2}] <> @id", table, field, keyField ?? "ID");
			if (Convert.ToInt64(scope.Scalar(sql, "@value", value, "@id", id)) > 0)
				throw new ValidationException(ResAppText.ValueDuplicate(fieldTitle, value));
		}

		private static int Key(object value)
		{
			return value == null ? 0 : Convert.ToInt32(value);
		}
	}
}
