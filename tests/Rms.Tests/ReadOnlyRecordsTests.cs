/*
 * Checks the read-only record classes against a new store database for each test. Each test seeds
 * rows through TestStore, then reads them by ID, by lookup text and as lists. It then changes a
 * row with SQL and expects Resync on a list row to return true and show the new value. Text
 * lookups take an exact flag: the exact form ignores case but needs the whole text, while the
 * non-exact form also accepts partial text. The last test adds columns, raises the recorded
 * database version and reopens the store before the extra columns are expected to be read.
 */
using System;
using MELDADEX.RMS.BO;
using MELDADEX.RMS.MPS.BO;
using Xunit;

namespace MELDADEX.RMS.Tests
{
	public class ReadOnlyRecordsTests
	{
		/// <summary>
		/// Seeds a new store with the given statements, then logs its context on through Admin
		/// before any record is read.
		/// </summary>
		private static TestStore Store(params string[] sql)
		{
			return TestStore.Create(sql).Admin();
		}

		[Fact]
		public void Suppliers_GetByIdAndCode_ListResync()
		{
			// The second supplier leaves Address1 and City unset, so the later UPDATE on its City
			// is the only way that value can appear.
			using (TestStore s = Store("INSERT INTO Supplier (ID, Code, Name, Address1, City) VALUES (1, 'ACME', 'Acme Ltd', '1 Main St', 'Springfield')",
				"INSERT INTO Supplier (ID, Code, Name) VALUES (2, 'BOLT', 'Bolt Co')"))
			{
				boSupplier bo = new boSupplier(s.Context);
				borSupplier r = bo.Get(1, borSupplierViewMode.Full);
				Assert.Equal("Acme Ltd", r.Name);
				Assert.Equal("1 Main St", r.Address1);
				Assert.Equal("Springfield", r.City);
				// Exact lookup with lower-case "bolt" still finds BOLT, so the exact match ignores
				// case.
				Assert.Equal(2, bo.Get("bolt", true, borSupplierViewMode.Base).ID);
				// Non-exact lookup with "BO" finds BOLT (ID 2), because only that code contains
				// the partial text.
				Assert.Equal(2, borSupplier.Get(s.Context, "BO", false, borSupplierViewMode.Base).ID);
				Assert.Equal("ACME", borSupplier.Get(s.Context, 1, borSupplierViewMode.Base).LookupCode);
				Assert.Null(bo.Get(9, borSupplierViewMode.Base));
				Assert.Null(bo.Get("ZZ", false, borSupplierViewMode.Base));
				// "BOL" is only part of a code, so with exact set to true it finds no row and
				// returns null.
				Assert.Null(bo.Get("BOL", true, borSupplierViewMode.Base));

				boSupplierList list = new boSupplierList(s.Context);
				borSupplierList[] rows = list.Select();
				Assert.Equal(new[] { "ACME", "BOLT" }, Array.ConvertAll(rows, x => x.Code));
				// Changes the stored row after the list was read, so the next two asserts show
				// that Resync reads the database again.
				s.Exec("UPDATE Supplier SET City = @C WHERE ID = 2", "@C", "Shelbyville");
				Assert.True(rows[1].Resync());
				Assert.Equal("Shelbyville", rows[1].City);
			}
		}

		[Fact]
		public void Customers_GetByIdGuidAndAccount_ListResync()
		{
			Guid g = Guid.NewGuid();
			using (TestStore s = Store("INSERT INTO Customer (ID, SyncGuid, AccountNumber, Title, FirstName, LastName, Company, Address1, City, CustomText1, CustomNumber2, CustomDate3, PriceLevel) "
				+ "VALUES (1, '" + g.ToString().ToUpperInvariant() + "', 'C100', 'Mrs', 'Jane', 'Doe', 'Doe Inc', '2 Oak Rd', 'Ogdenville', 'vip', 4.5, '2024-05-01', 2)",
				"INSERT INTO Customer (ID, SyncGuid, AccountNumber, Company) VALUES (2, '" + Guid.NewGuid() + "', 'C200', 'Only Co')"))
			{
				boCustomer bo = new boCustomer(s.Context);
				borCustomer c = bo.Get(1, borCustomerViewMode.Full);
				// Name is first and last name ("Jane Doe"); FullName on the next line also has the
				// title ("Mrs Jane Doe").
				Assert.Equal("Jane Doe", c.Name);
				Assert.Equal("Mrs Jane Doe", c.FullName);
				Assert.Equal("Ogdenville", c.City);
				Assert.Equal("vip", c.CustomText1);
				Assert.Equal(4.5, c.CustomNumber2);
				Assert.Equal(new DateTime(2024, 5, 1), c.CustomDate3);
				// The stored PriceLevel 2 reads back as CustomerPriceLevel.B.
				Assert.Equal(MELDADEX.RMS.DB.CustomerPriceLevel.B, c.PriceLevel);
				Assert.Equal(1, bo.Get(g, borCustomerViewMode.Base).ID);
				// Customer 2 has no first or last name, so its Name comes out as the company,
				// "Only Co".
				Assert.Equal("Only Co", borCustomer.Get(s.Context, "c200", true, borCustomerViewMode.Base).Name);
				// Non-exact "C1" matches C100 but not C200, so customer 1 is returned.
				Assert.Equal(1, borCustomer.Get(s.Context, "C1", false, borCustomerViewMode.Base).ID);
				Assert.Equal(g, borCustomer.Get(s.Context, 1, borCustomerViewMode.Base).SyncGuid);
				Assert.Null(bo.Get(7, borCustomerViewMode.Base));
				Assert.Null(bo.Get(Guid.NewGuid(), borCustomerViewMode.Base));
				Assert.Null(bo.Get("D", false, borCustomerViewMode.Base));

				boCustomerList list = new boCustomerList(s.Context);
				borCustomerList[] rows = list.Select();
				Assert.Equal(new[] { "Jane Doe", "Only Co" }, Array.ConvertAll(rows, x => x.Name));
				s.Exec("UPDATE Customer SET LastName = @L WHERE ID = 1", "@L", "Smith");
				// After LastName becomes Smith, the resynced row's LookupName reads "Jane Smith".
				Assert.True(rows[0].Resync());
				Assert.Equal("Jane Smith", rows[0].LookupName);
			}
		}

		[Fact]
		public void ItemClasses_GetInBothModes_List()
		{
			using (TestStore s = Store("INSERT INTO ItemClass (ID, ItemLookupCode, Description, ClassType, Dimensions) VALUES (1, 'SHIRT', 'Shirts', 0, 2)",
				"INSERT INTO ItemClass (ID, ItemLookupCode, Description, ClassType) VALUES (2, 'KIT1', 'Gift kit', 1)"))
			{
				boItemClass bo = new boItemClass(s.Context);
				borItemClass c = bo.Get(1, borItemClassViewMode.Base);
				Assert.Equal(2, c.Dimensions);
				// ClassType 1 in the row reads back as ItemClassType.Kit in Component view mode.
				Assert.Equal(MELDADEX.APP.Core.Shared.Contracts.ItemClassType.Kit, borItemClass.Get(s.Context, 2, borItemClassViewMode.Component).ClassType);
				Assert.Equal(2, borItemClass.Get(s.Context, "kit1", true, borItemClassViewMode.Component).ID);
				Assert.Equal(1, borItemClass.Get(s.Context, "SH", false, borItemClassViewMode.Base).ID);
				Assert.Null(bo.Get(3, borItemClassViewMode.Base));
				// "SH" finds SHIRT only without the exact flag; with it set, the lookup returns
				// null.
				Assert.Null(bo.Get("SH", true, borItemClassViewMode.Base));
				Assert.Equal(2, new boItemClassList(s.Context).Select().Length);
			}
		}

		[Fact]
		public void ItemMessages_GetByIdAndTitle_List()
		{
			using (TestStore s = Store("INSERT INTO ItemMessage (ID, Title, Message, AgeLimit) VALUES (1, 'AGE', 'Check ID', 18)",
				"INSERT INTO ItemMessage (ID, Title, Message) VALUES (2, 'FRAGILE', 'Handle with care')"))
			{
				boItemMessage bo = new boItemMessage(s.Context);
				Assert.Equal(18, bo.Get(1).AgeLimit);
				Assert.Equal(2, bo.Get("fragile", true).ID);
				// For item messages, LookupName returns the Message text ("Check ID"), not the
				// Title.
				Assert.Equal("Check ID", borItemMessage.Get(s.Context, "AG", false).LookupName);
				Assert.Equal("FRAGILE", borItemMessage.Get(s.Context, 2).Title);
				Assert.Null(bo.Get(5));
				Assert.Null(bo.Get("X", false));
				Assert.Equal(new[] { "AGE", "FRAGILE" }, Array.ConvertAll(new boItemMessageList(s.Context).Select(), x => x.Title));
			}
		}

		[Fact]
		public void Tokens_GetByIdAndRecId_ListResync()
		{
			using (TestStore s = Store("INSERT INTO PSAUTHTRANSACTION (ID, CardNumber, ExpDate, ProfileID) VALUES (12, '****1111', '2027-12-31', 'P1')",
				"INSERT INTO PSAUTHTRANSACTION (ID, CardNumber) VALUES (30, '****2222')"))
			{
				boToken bo = new boToken(s.Context);
				borToken t = bo.Get(12, borTokenViewMode.Full);
				Assert.Equal("****1111", t.CardNumber);
				// Tokens have no code column, so the text lookup works on the ID written as text:
				// exact "30" finds ID 30.
				Assert.Equal(30, bo.Get("30", true, borTokenViewMode.Base).ID);
				// Non-exact "1" matches ID 12 but not 30; on the next line, "4" matches neither
				// ID.
				Assert.Equal(12, borToken.Get(s.Context, "1", false, borTokenViewMode.Base).ID);
				Assert.Equal("P1", borToken.Get(s.Context, 12, borTokenViewMode.Base).ProfileID);
				Assert.Null(bo.Get(13, borTokenViewMode.Base));
				Assert.Null(bo.Get("4", false, borTokenViewMode.Base));

				borTokenList[] rows = new boTokenList(s.Context).Select();
				Assert.Equal(new[] { 12, 30 }, Array.ConvertAll(rows, x => x.ID));
				s.Exec("UPDATE PSAUTHTRANSACTION SET Terminal = 'T9' WHERE ID = 30");
				Assert.True(rows[1].Resync());
				Assert.Equal("T9", rows[1].Terminal);
			}
		}

		[Fact]
		public void ReceiptReprints_GetList_Version3Columns()
		{
			using (TestStore s = Store("INSERT INTO RRMPS_AccountHistory (ID, AccountNumber, FirstName, TransactionNumber, TranCode, ReceiptText, Amount) VALUES (1, 'C100', 'Jane', 501, 3, 'receipt 1', 12.5)",
				"INSERT INTO RRMPS_AccountHistory (ID, AccountNumber, FirstName, TransactionNumber) VALUES (2, 'C200', 'Joe', 502)"))
			{
				boReceiptReprint bo = new boReceiptReprint(s.Context);
				borReceiptReprint r = bo.Get(1, borReceiptReprintViewMode.Full);
				Assert.Equal(501, r.TransactionNumber);
				// Amount is a decimal, so the stored 12.5 is compared as 12.5m.
				Assert.Equal(12.5m, r.Amount);
				Assert.Equal(502, borReceiptReprint.Get(s.Context, 2, borReceiptReprintViewMode.Base).TransactionNumber);
				Assert.Null(bo.Get(3, borReceiptReprintViewMode.Base));

				boReceiptReprintList list = new boReceiptReprintList(s.Context);
				borReceiptReprintList[] rows = list.Select();
				Assert.Equal(2, rows.Length);
				s.Exec("UPDATE RRMPS_AccountHistory SET ReceiptText = 'again' WHERE ID = 2");
				Assert.True(rows[1].Resync());
				Assert.Equal("again", rows[1].ReceiptText);

				// Version 3 adds the compressed receipt and its copy type; version 2 reads without them.
				s.Exec("ALTER TABLE RRMPS_AccountHistory ADD Receiptcompressed BLOB");
				s.Exec("ALTER TABLE RRMPS_AccountHistory ADD ReceiptCopyType TEXT");
				s.Exec("UPDATE RRMPS_AccountHistory SET ReceiptCopyType = 'COPY', Receiptcompressed = @B WHERE ID = 1", "@B", new byte[] { 9 });
				// The columns now exist and hold values, but the version-2 context still leaves
				// ReceiptCopyType null.
				Assert.Null(bo.Get(1, borReceiptReprintViewMode.Base).ReceiptCopyType);
				s.Exec("UPDATE Configuration SET DatabaseVersion = '3.0.0.0'");
				DesktopContext v3 = s.Reopen();
				// Reopen does not log on, so the new context is logged on as administrator here
				// before reading.
				v3._access.Logon(true);
				borReceiptReprint r3 = borReceiptReprint.Get(v3, 1, borReceiptReprintViewMode.Base);
				Assert.Equal("COPY", r3.ReceiptCopyType);
				// On the reopened context, the blob column comes back as the same single byte that
				// was written.
				Assert.Equal(new byte[] { 9 }, r3.Receiptcompressed);
				Assert.Equal("COPY", new boReceiptReprintList(v3).Select()[0].ReceiptCopyType);
			}
		}
	}
}
