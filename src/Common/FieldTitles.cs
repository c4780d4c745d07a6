/*
 * Supplies store table display names and field titles as constants: one static class per table,
 * with a nested Field class holding the titles. The table-structure builders pair each title with
 * a database column name. For example, the list column ExchangeRate is shown under the title
 * "Exchange Rate". Titles used by more than one table, such as ID and Code, sit in the rhSys
 * classes instead of being repeated per table. Every value is a compile-time constant, so callers
 * carry a copy of it and see a changed value only after they are rebuilt.
 */
namespace MELDADEX.RMS.Common
{
	// Table names and field titles of the store database.
	public static class rhSysRecord
	{
		/// <summary>
		/// The customer table builder takes its ID column title from here instead of defining its
		/// own.
		/// </summary>
		public static class Field { public const string ID = "ID"; }
	}

	public static class rhSysLookup
	{
		/// <summary>
		/// The account type builder uses this shared title for its Code column. Changing it changes
		/// that heading too, along with any other table that uses it.
		/// </summary>
		public static class Field { public const string Code = "Code"; }
	}

	/// <summary>
	/// Titles of numbered custom fields are built on each call rather than stored: FieldText(3)
	/// gives "Custom Text 3". No range is checked, so FieldNumber(0) still yields "Custom Number
	/// 0".
	/// </summary>
	public static class rhSysCustom
	{
		public static string FieldText(int i) { return "Custom Text " + i; }
		public static string FieldNumber(int i) { return "Custom Number " + i; }
		public static string FieldDate(int i) { return "Custom Date " + i; }
		/// <summary>
		/// Unlike the other three, this title has no "Custom" prefix: FieldSubDescription(2) gives
		/// "Sub-Description 2".
		/// </summary>
		public static string FieldSubDescription(int i) { return "Sub-Description " + i; }
	}

	public static class rhAccountType
	{
		public const string TableName = "Account Type";
		public static class Field { public const string Description = "Description"; }
	}

	public static class rhCashiers
	{
		public const string TableName = "Cashier";
		public static class Field
		{
			public const string Number = "Number";
			public const string Name = "Name";
		}
	}

	public static class rhCategory
	{
		public const string TableName = "Category";
		public static class Field { public const string Code = "Code"; }
	}

	public static class rhCurrencies
	{
		public const string TableName = "Currency";
		public static class Field
		{
			public const string Code = "Code";
			public const string Description = "Description";
			public const string ExchangeRate = "Exchange Rate";
		}
	}

	public static class rhDepartment
	{
		public const string TableName = "Department";
		public static class Field { public const string Code = "Code"; }
	}

	public static class rhItem
	{
		public const string TableName = "Item";
		public static class Field
		{
			public const string ItemLookupCode = "Item Lookup Code";
			public const string Active = "Active";
			public const string Inactive = "Inactive";
			/// <summary>
			/// These four titles are declared on one line but are still separate constants, each
			/// usable on its own.
			/// </summary>
			public const string Description = "Description", Price = "Price", Cost = "Cost", Quantity = "Quantity";
		}
	}

	public static class rhItemMessage
	{
		public const string TableName = "Item Message";
		public static class Field { public const string Title = "Title"; }
	}

	public static class rhItemTax
	{
		public const string TableName = "Item Tax";
		public static class Field { public const string Code = "Code"; }
	}

	public static class rhLogin
	{
		public const string TableName = "Login";
	}

	public static class rhNumberSeries
	{
		public const string TableName = "Number Series";
		public static class Field { public const string LastUsed = "Last Used"; }
	}

	public static class rhQuantityDiscount
	{
		public const string TableName = "Quantity Discount";
		public static class Field { public const string Description = "Description"; }
	}

	public static class rhSchedule
	{
		public const string TableName = "Schedule";
		public static class Field { public const string Description = "Description"; public const string Increment = "Increment"; }
	}

	public static class rhSupplier
	{
		public const string TableName = "Supplier";
		public static class Field { public const string Code = "Code", Name = "Name", Contact = "Contact", City = "City", PhoneNumber = "Phone Number"; }
	}
	public static class rhCustomer { public const string TableName = "Customer"; public static class Field { public const string AccountNumber = "Account Number", FirstName = "First Name", LastName = "Last Name", Company = "Company", City = "City", AccountBalance = "Account Balance"; } }
	/// <summary>
	/// This item lookup code title repeats the one in rhItem but is a separate constant, so
	/// changing either leaves the other unchanged.
	/// </summary>
	public static class rhItemClass { public const string TableName = "Item Class"; public static class Field { public const string ItemLookupCode = "Item Lookup Code", Description = "Description", ClassType = "Class Type", Dimensions = "Dimensions"; } }
	public static class rhTokenList { public const string TableName = "Card Token"; public static class Field { public const string RECID = "Record ID", TranDate = "Transaction Date", CardType = "Card Type", CardNumber = "Card Number", AccountNumber = "Account Number", ExpDate = "Expiry Date"; } }
	public static class rhReceiptReprint { public const string TableName = "Receipt Reprint"; public static class Field { public const string LastUpdated = "Last Updated", TransactionNumber = "Transaction Number", AccountNumber = "Account Number", FirstName = "First Name", Amount = "Amount"; } }
}
