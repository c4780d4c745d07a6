/*
 * Defines the records of the lookup tables (department, category, item tax, tax, quantity
 * discount, tender, store) and one read-only Select for each. Every Select passes "*" and its
 * table to KeyedSelect with ID as the key, so id 0 lists all rows ordered by ID and any other id
 * returns only the matching rows. None of them filters on Inactive, so inactive rows are listed
 * too.
 */
using MELDADEX.APP.DB;

namespace MELDADEX.RMS.DB
{
	/// <summary>Kinds of tender.</summary>
	public enum TenderType
	{
		/// <summary>
		/// The explicit numbers are what dorTender.Type holds; renumbering or reordering these
		/// members changes what each number means.
		/// </summary>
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

	/// <summary>
	/// Unlike the other lookup records it has no Code, so its rows are told apart by ID and
	/// Description.
	/// </summary>
	public class dorQuantityDiscount : dorBase
	{
		public int ID { get; set; }
		public string Description { get; set; }
		public bool Inactive { get; set; }
		public int HQID { get; set; }
	}

	/// <summary>
	/// Tender and store rows carry no HQID; a tender has its TenderType instead, and a store has
	/// its Region.
	/// </summary>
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

	public static class doDepartment
	{
		public static dolRecord<dorDepartment> Select(SqlDatabaseScope scope, rrTableQuery query, int id, string param)
		{
			// With id 0 the SQL is SELECT * FROM [Department] ORDER BY ID; with id 4 it adds WHERE
			// [ID] = @ID, with @ID bound to 4.
			return KeyedSelect.Rows<dorDepartment>(scope, "*", "Department", "ID", id);
		}
	}

	public static class doCategory
	{
		public static dolRecord<dorCategory> Select(SqlDatabaseScope scope, rrTableQuery query, int id, string param)
		{
			return KeyedSelect.Rows<dorCategory>(scope, "*", "Category", "ID", id);
		}
	}

	public static class doItemTax
	{
		public static dolRecord<dorItemTax> Select(SqlDatabaseScope scope, rrTableQuery query, int id, string param)
		{
			return KeyedSelect.Rows<dorItemTax>(scope, "*", "ItemTax", "ID", id);
		}
	}

	public static class doTax
	{
		public static dolRecord<dorTax> Select(SqlDatabaseScope scope, rrTableQuery query, int id, string param)
		{
			return KeyedSelect.Rows<dorTax>(scope, "*", "Tax", "ID", id);
		}
	}

	public static class doQuantityDiscount
	{
		public static dolRecord<dorQuantityDiscount> Select(SqlDatabaseScope scope, rrTableQuery query, int id, string param)
		{
			return KeyedSelect.Rows<dorQuantityDiscount>(scope, "*", "QuantityDiscount", "ID", id);
		}
	}

	public static class doTender
	{
		public static dolRecord<dorTender> Select(SqlDatabaseScope scope, rrTableQuery query, int id, string param)
		{
			return KeyedSelect.Rows<dorTender>(scope, "*", "Tender", "ID", id);
		}
	}

	public static class doStore
	{
		public static dolRecord<dorStore> Select(SqlDatabaseScope scope, rrTableQuery query, int id, string param)
		{
			return KeyedSelect.Rows<dorStore>(scope, "*", "Store", "ID", id);
		}
	}
}
