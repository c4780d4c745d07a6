/*
 * Models the customers of the Customer table. dorCustomerBase holds the fields that lists need and
 * keeps the name parts in an embedded recContactName, so the name properties and DetailName read
 * the same values. dorCustomer adds the account, sales, visit and tax fields of a full record.
 * doCustomer selects rows for lists and loads one customer by ID or by SyncGuid, and
 * tsCustomerBase describes the seven columns a list displays.
 */
using System;
using System.Linq;
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;
using MELDADEX.RMS.Common;

namespace MELDADEX.RMS.DB
{
	public enum CustomerPriceLevel
	{
		Standard = 0,
		A = 1,
		B = 2,
		C = 3
	}

	/// <summary>A person's title, first and last names.</summary>
	public class recContactName : IContactName
	{
		public string Title { get; set; }
		public string First { get; set; }
		public string Last { get; set; }

		/// <summary>Format 0: "Title First Last"; any other: "Last, First". Blank parts are left out.</summary>
		public string GetText(int format)
		{
			// Example: Title "Dr", First " Ann " and Last "Lee" give "Dr Ann Lee" for format 0 and
			// "Lee, Ann" for format 1. With First blank, format 1 gives just "Lee", with no
			// trailing comma.
			return format == 0 ? Join(" ", Title, First, Last) : Join(", ", Last, First);
		}

		internal static string Join(string separator, params string[] parts)
		{
			// Null and whitespace-only parts are dropped before joining, and each remaining part
			// is trimmed; if every part is blank the result is "".
			return string.Join(separator, parts.Where(p => !string.IsNullOrWhiteSpace(p)).Select(p => p.Trim()));
		}
	}

	public class dorCustomerBase : dorAddressBase
	{
		/// <summary>
		/// A single instance held for the record's lifetime. DetailName returns this same object,
		/// so anyone holding it sees later name changes.
		/// </summary>
		private readonly recContactName _name = new recContactName();

		public int ID { get; set; }
		public int AutoID { get; set; }
		public Guid SyncGuid { get; set; }
		public DateTime LastUpdated { get; set; }
		public string AccountNumber { get; set; }
		public string Title { get { return _name.Title; } set { _name.Title = value; } }
		public string FirstName { get { return _name.First; } set { _name.First = value; } }
		public string LastName { get { return _name.Last; } set { _name.Last = value; } }
		public IContactName DetailName { get { return _name; } }
		public string Company { get; set; }
		public int AccountTypeID { get; set; }
		public decimal CreditLimit { get; set; }
		public decimal AccountBalance { get; set; }
		public bool GlobalCustomer { get; set; }
		public int StoreID { get; set; }
		public string CustomText1 { get; set; }
		public string CustomText2 { get; set; }
		public string CustomText3 { get; set; }
		public string CustomText4 { get; set; }
		public string CustomText5 { get; set; }
		public double CustomNumber1 { get; set; }
		public double CustomNumber2 { get; set; }
		public double CustomNumber3 { get; set; }
		public double CustomNumber4 { get; set; }
		public double CustomNumber5 { get; set; }
		public DateTime? CustomDate1 { get; set; }
		public DateTime? CustomDate2 { get; set; }
		public DateTime? CustomDate3 { get; set; }
		public DateTime? CustomDate4 { get; set; }
		public DateTime? CustomDate5 { get; set; }

		/// <summary>"First Last"; the company when the customer has neither name.</summary>
		public string GetName()
		{
			string name = recContactName.Join(" ", FirstName, LastName);
			// Example: First "Ann" and a null Last give "Ann". When both names are blank, Company
			// is returned, and that can be null.
			return name.Length > 0 ? name : Company;
		}
	}

	public class dorCustomer : dorCustomerBase
	{
		public int HQID { get; set; }
		public CustomerPriceLevel PriceLevel { get; set; }
		public float CurrentDiscount { get; set; }
		public int PrimaryShipToID { get; set; }
		public int ShippingServiceID { get; set; }
		public int CashierID { get; set; }
		public int SalesRepID { get; set; }
		public bool AssessFinanceCharges { get; set; }
		public bool LimitPurchase { get; set; }
		public bool LayawayCustomer { get; set; }
		public bool Employee { get; set; }
		public bool TaxExempt { get; set; }
		public string TaxNumber { get; set; }
		public string Notes { get; set; }
		public DateTime AccountOpened { get; set; }
		public decimal LastClosingBalance { get; set; }
		public decimal TotalSales { get; set; }
		public decimal TotalSavings { get; set; }
		public int TotalVisits { get; set; }
		public DateTime? LastVisit { get; set; }
		public DateTime? LastStartingDate { get; set; }
		public DateTime? LastClosingDate { get; set; }
	}

	public class doaCustomer
	{
		public dorCustomer REC;

		public doaCustomer(dorCustomer rec)
		{
			REC = rec;
		}
	}

	public class doCustomer
	{
		public static dolRecord<dorCustomerBase> Select(SqlDatabaseScope scope, rrTableQuery query, int id, string param)
		{
			// All columns are selected and mapped onto the base record type.
			return KeyedSelect.Rows<dorCustomerBase>(scope, "*", "Customer", "ID", id);
		}

		/// <summary>The customer of an ID (int) or of a SyncGuid (Guid); null when none. The schema
		/// of every database version (descriptorNumber) spells these columns alike.</summary>
		public dorCustomer Get(SqlDatabaseScope scope, dynamic idOrSyncGuid, int descriptorNumber)
		{
			// Copying the dynamic argument to object lets the is test check its runtime type, so a
			// boxed Guid takes the SyncGuid query.
			object key = idOrSyncGuid;
			if (key is Guid)
				return scope.LoadOne<dorCustomer>("SELECT * FROM Customer WHERE SyncGuid = @Key COLLATE NOCASE", "@Key", key);
			// Every other key goes through Convert.ToInt32, so 12, 12L and "12" all find ID 12. A
			// null key becomes 0, and a non-numeric string throws FormatException.
			return scope.LoadOne<dorCustomer>("SELECT * FROM Customer WHERE ID = @Key", "@Key", Convert.ToInt32(key));
		}
	}

	public static class tsCustomerBase
	{
		public static rrTable Build()
		{
			return new rrTable("Customer", rhCustomer.TableName)
				.AddColumn(new rrTableColumn("ID", rhSysRecord.Field.ID, rrTableColumnType.Int))
				.AddColumn(new rrTableColumn("AccountNumber", rhCustomer.Field.AccountNumber, rrTableColumnType.String))
				.AddColumn(new rrTableColumn("FirstName", rhCustomer.Field.FirstName, rrTableColumnType.String))
				.AddColumn(new rrTableColumn("LastName", rhCustomer.Field.LastName, rrTableColumnType.String))
				.AddColumn(new rrTableColumn("Company", rhCustomer.Field.Company, rrTableColumnType.String))
				.AddColumn(new rrTableColumn("City", rhCustomer.Field.City, rrTableColumnType.String))
				.AddColumn(new rrTableColumn("AccountBalance", rhCustomer.Field.AccountBalance, rrTableColumnType.Money));
		}
	}
}
