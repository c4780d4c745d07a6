using System.Reflection;
using MELDADEX.APP.DB;

namespace MELDADEX.RMS.DB
{
	/// <summary>Kinds of tender.</summary>
	public enum TenderType
	{
		Cash = 0,
		Check = 1,
		CreditCard = 2,
		DebitCard = 3,
		Voucher = 4,
		Account = 5
	}

	public class dorDepartment : dorBase
	{
		public int ID { get; set; }
		public string Code { get; set; }
		public string Name { get; set; }
		public bool Inactive { get; set; }
		public int HQID { get; set; }
	}

	public class dorCategory : dorBase
	{
		public int ID { get; set; }
		public int DepartmentID { get; set; }
		public string Code { get; set; }
		public string Name { get; set; }
		public bool Inactive { get; set; }
		public int HQID { get; set; }
	}

	public class dorItemTax : dorBase
	{
		public int ID { get; set; }
		public string Code { get; set; }
		public string Description { get; set; }
		public bool Inactive { get; set; }
		public int HQID { get; set; }
	}

	public class dorTax : dorBase
	{
		public int ID { get; set; }
		public string Code { get; set; }
		public string Description { get; set; }
		public bool Inactive { get; set; }
		public int HQID { get; set; }
	}

	public class dorQuantityDiscount : dorBase
	{
		public int ID { get; set; }
		public string Description { get; set; }
		public bool Inactive { get; set; }
		public int HQID { get; set; }
	}

	public class dorTender : dorBase
	{
		public int ID { get; set; }
		public string Code { get; set; }
		public string Name { get; set; }
		public bool Inactive { get; set; }
		public TenderType Type { get; set; }
	}

	public class dorStore : dorBase
	{
		public int ID { get; set; }
		public string Code { get; set; }
		public string Name { get; set; }
		public bool Inactive { get; set; }
		public string Region { get; set; }
	}

	/// <summary>Selects of the lookup tables: every row (or the one of a non-zero id), ordered by ID
	/// or by the query's sort column when the record has such a member.</summary>
	internal static class LookupSelect
	{
		internal static dolRecord<T> Rows<T>(SqlDatabaseScope scope, string table, rrTableQuery query, int id) where T : new()
		{
			string order = (query != null && query.Sort != null && typeof(T).GetProperty(query.Sort, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null) ? query.Sort : "ID";
			string sql = string.Format("SELECT * FROM [{0}]{1} ORDER BY [{2}], ID", table, id != 0 ? " WHERE ID = @ID" : "", order);
			return new dolRecord<T>(scope.Load<T>(sql, "@ID", id));
		}
	}

	public static class doDepartment
	{
		public static dolRecord<dorDepartment> Select(SqlDatabaseScope scope, rrTableQuery query, int id, string param)
		{
			return LookupSelect.Rows<dorDepartment>(scope, "Department", query, id);
		}
	}

	public static class doCategory
	{
		public static dolRecord<dorCategory> Select(SqlDatabaseScope scope, rrTableQuery query, int id, string param)
		{
			return LookupSelect.Rows<dorCategory>(scope, "Category", query, id);
		}
	}

	public static class doItemTax
	{
		public static dolRecord<dorItemTax> Select(SqlDatabaseScope scope, rrTableQuery query, int id, string param)
		{
			return LookupSelect.Rows<dorItemTax>(scope, "ItemTax", query, id);
		}
	}

	public static class doTax
	{
		public static dolRecord<dorTax> Select(SqlDatabaseScope scope, rrTableQuery query, int id, string param)
		{
			return LookupSelect.Rows<dorTax>(scope, "Tax", query, id);
		}
	}

	public static class doQuantityDiscount
	{
		public static dolRecord<dorQuantityDiscount> Select(SqlDatabaseScope scope, rrTableQuery query, int id, string param)
		{
			return LookupSelect.Rows<dorQuantityDiscount>(scope, "QuantityDiscount", query, id);
		}
	}

	public static class doTender
	{
		public static dolRecord<dorTender> Select(SqlDatabaseScope scope, rrTableQuery query, int id, string param)
		{
			return LookupSelect.Rows<dorTender>(scope, "Tender", query, id);
		}
	}

	public static class doStore
	{
		public static dolRecord<dorStore> Select(SqlDatabaseScope scope, rrTableQuery query, int id, string param)
		{
			return LookupSelect.Rows<dorStore>(scope, "Store", query, id);
		}
	}
}
