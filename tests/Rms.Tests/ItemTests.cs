/*
 * Exercises the item business objects over the rows seeded by Store: finding items by id, code and
 * alias, setters that round values and check links, saves that refuse taken codes and stale rows,
 * copies, and the list. Most tests change an item through boItem and write it with Update. They
 * then read it back through a new Get, Edit or a reopened context, so the assertions see stored
 * data rather than fields cached in the object.
 */
using System;
using System.Linq;
using MELDADEX.APP.Core;
using MELDADEX.RMS.BO;
using MELDADEX.RMS.DB;
using Xunit;

namespace MELDADEX.RMS.Tests
{
	public class ItemTests
	{
		// Lookups (one inactive of each), a schedule, a supplier, a message, an item class, three items and two aliases.
		private static TestStore Store()
		{
			// Item 2 gets alias A100, the same text as item 1's code, so lookups can show which
			// one wins. Item 3 is made inactive in its own statement after the insert.
			return TestStore.Create(
				"INSERT INTO Department (ID, Code, Name, Inactive) VALUES (1, 'FD', 'Food', 0), (2, 'OLD', 'Old', 1)",
				"INSERT INTO Category (ID, DepartmentID, Code, Name, Inactive) VALUES (1, 1, 'MK', 'Milk', 0), (2, 1, 'XX', 'Gone', 1)",
				"INSERT INTO ItemTax (ID, Code, Description, Inactive) VALUES (1, 'STD', 'Standard', 0), (2, 'OLD', 'Old rate', 1)",
				"INSERT INTO QuantityDiscount (ID, Description, Inactive) VALUES (1, 'Buy 2', 0), (2, 'Buy 3', 1)",
				"INSERT INTO Schedule (ID, Description) VALUES (1, 'Weekend')",
				"INSERT INTO Supplier (ID, Code, Name) VALUES (1, 'ACME', 'Acme Ltd')",
				"INSERT INTO ItemMessage (ID, Title, Message) VALUES (1, 'AGE18', 'Check age')",
				"INSERT INTO ItemClass (ID, ItemLookupCode, Description) VALUES (1, 'KIT1', 'Kit')",
				"INSERT INTO Item (ID, ItemLookupCode, Description, Price, Cost, Quantity, QuantityCommitted, LastUpdated) VALUES (1, 'A100', 'Apple', 10, 7.5, 10, 3, '2024-01-01 00:00:00'), (2, 'B200', 'Banana', 2, 1, 0, 0, NULL), (3, 'C300', 'Old pear', 1, 1, 0, 0, NULL)",
				"UPDATE Item SET Inactive = 1 WHERE ID = 3",
				"INSERT INTO Alias (ItemID, Alias) VALUES (2, 'A100'), (2, 'ZZ9')").Admin();
		}

		[Fact]
		public void ViewsAnItemByIdCodeAndAlias()
		{
			using (TestStore s = Store())
			{
				boItem bo = new boItem(s.Context);
				borItem a = bo.Get(1, borItemViewMode.Full);
				Assert.Equal("Apple", a.Description);
				// The available quantity is Quantity minus QuantityCommitted: 10 - 3 = 7. A profit
				// of 25.0 fits a margin on price: (10 - 7.5) / 10 = 25 percent.
				Assert.Equal(7, a.QuantityAvailable);
				Assert.Equal(25.0, a.Profit);
				Assert.Equal(1, bo.Get("A100", true, borItemViewMode.Base).ID);   // the item code wins over an equal alias
				Assert.Equal(2, bo.Get("ZZ9", true, borItemViewMode.Base).ID);
				// With the exact flag set, a partial code finds nothing. With it cleared, "ZZ"
				// reaches item 2 through its alias ZZ9, and "a1" reaches A100 despite the case, so
				// the loose search also covers aliases and ignores case.
				Assert.Null(bo.Get("ZZ", true, borItemViewMode.Base));
				Assert.Equal(2, bo.Get("ZZ", false, borItemViewMode.Base).ID);
				Assert.Equal(1, bo.Get("a1", false, borItemViewMode.Base).ID);
				Assert.Null(bo.Get(99, borItemViewMode.Base));
				// For a missing id, GetSafe returns an empty item rather than null: its ID is 0
				// and its lookup code is the id as text.
				borItem empty = borItem.GetSafe(s.Context, 99, borItemViewMode.Base);
				Assert.Equal(0, empty.ID);
				Assert.Equal("99", empty.ItemLookupCode);
				Assert.Equal("Banana", borItem.Get(s.Context, "B200", true, borItemViewMode.Base).Description);
				Assert.Equal("Apple", borItem.Get(s.Context, 1, borItemViewMode.Base).Description);
			}
		}

		[Fact]
		public void AddsAnItemWithItsLinks()
		{
			using (TestStore s = Store())
			{
				// Links are set both by id and by code. QuantityDiscountCode and
				// BlockSalesScheduleCode take the description text of their rows.
				borItemEdit e = new boItem(s.Context).Init();
				e.ItemLookupCode = "N1";
				e.Description = "New";
				e.DepartmentCode = "FD";
				e.CategoryID = 1;
				e.TaxCode = "STD";
				e.QuantityDiscountCode = "Buy 2";
				e.SupplierCode = "ACME";
				e.MessageCode = "AGE18";
				e.SaleScheduleID = 1;
				e.BlockSalesScheduleCode = "Weekend";
				e.ParentCode = "B200";
				e.TagAlongItem = 1;
				e.ItemType = MELDADEX.APP.Core.Shared.Contracts.ItemType.Serialized;
				e.Cost = 7.5m;
				// Cost 7.5 with 25 percent profit is expected to give a price of 10.00, since 7.5
				// / (1 - 0.25) = 10.
				e.Profit = 25;
				e.Update();
				Assert.True(e.ID > 3);

				// Reading through a reopened context shows each link resolved to its name or code.
				// The serialized item type yields a SerialNumberCount of 1, and the save also adds
				// a SupplierList row.
				borItemEdit r = borItemEdit.Edit(s.Reopen(), e.ID, borItemEditMode.Full);
				Assert.Equal(new object[] { "N1", "Food", "Milk", "Standard", "Buy 2", "ACME", "AGE18", "Weekend", "Weekend", "B200", "A100" },
					new object[] { r.ItemLookupCode, r.DepartmentName, r.CategoryName, r.TaxName, r.QuantityDiscountName, r.SupplierCode, r.MessageCode,
						r.SaleScheduleName, r.BlockSalesScheduleName, r.ParentCode, r.TagAlongCode });
				Assert.Equal(10.00m, r.Price);
				Assert.Equal(1, r.SerialNumberCount);
				Assert.Equal(1L, s.Context.Database.DefaultScope.Scalar("SELECT COUNT(*) FROM SupplierList WHERE ItemID = @ID AND SupplierID = 1", "@ID", e.ID));
			}
		}

		[Fact]
		public void SettersRoundAndCheckTheLinks()
		{
			using (TestStore s = Store())
			{
				borItemEdit e = new boItem(s.Context).Edit(1, borItemEditMode.Full);
				e.Price = 1.005m; Assert.Equal(1.00m, e.Price);                 // midpoint to even, 2 digits
				e.Price = 1.015m; Assert.Equal(1.02m, e.Price);
				e.Cost = 1.0005m; Assert.Equal(1.000m, e.Cost);                 // 3 digits
				// The sale price follows the 2-digit rule of Price: 2.345 becomes 2.34, the even
				// neighbour. The replacement cost follows the 3-digit rule of Cost: 0.0015 becomes
				// 0.002.
				e.SalePrice = 2.345m; Assert.Equal(2.34m, e.SalePrice);
				e.ReplacementCost = 0.0015m; Assert.Equal(0.002m, e.ReplacementCost);

				// Every entry must throw ValidationException. The entries cover inactive rows (ID
				// 2 of department, tax and discount, category XX, items 3 and C300), unknown ids
				// and codes, and setting SerialNumberCount on this item.
				Action[] refused =
				{
					() => e.DepartmentID = 2, () => e.DepartmentCode = "NONE", () => e.CategoryID = 2, () => e.CategoryCode = "XX",
					() => e.TaxID = 2, () => e.TaxCode = "NONE", () => e.QuantityDiscountID = 2, () => e.QuantityDiscountCode = "Buy 3",
					() => e.SupplierID = 9, () => e.SupplierCode = "NONE", () => e.MessageID = 9, () => e.MessageCode = "NONE",
					() => e.SaleScheduleID = 99, () => e.SaleScheduleCode = "NONE", () => e.BlockSalesScheduleCode = "NONE", () => e.ParentItem = 3, () => e.ParentCode = "NONE",
					() => e.TagAlongItem = 99, () => e.TagAlongCode = "C300", () => e.SerialNumberCount = 1
				};
				// The index in the failure message tells which entry did not refuse.
				for (int i = 0; i < refused.Length; i++)
					Assert.True(Record.Exception(refused[i]) is ValidationException, "refused " + i);

				e.DepartmentID = 1; e.CategoryCode = "MK"; e.SupplierID = 1; e.ParentItem = 2;
				// An empty or null code, or an id of 0, clears a link to 0. Clearing the
				// department also clears the category chosen under it, which is never reset on its
				// own.
				e.DepartmentCode = ""; e.SupplierCode = ""; e.ParentItem = 0; e.TaxCode = null;
				Assert.Equal(new[] { 0, 0, 0, 0, 0 }, new[] { e.DepartmentID, e.CategoryID, e.SupplierID, e.ParentItem, e.TaxID });
			}
		}

		[Fact]
		public void SaveRefusesATakenCodeAndLinksTheSupplierOnce()
		{
			using (TestStore s = Store())
			{
				boItem bo = new boItem(s.Context);
				// A new code is refused when it equals another item's code, an item class code, or
				// an alias, even an alias of the item being edited. It is also refused when it
				// matches an item code in another case.
				foreach (string code in new[] { "A100", "KIT1", "ZZ9", "a100" })
				{
					borItemEdit e = bo.Edit(2, borItemEditMode.Full);
					e.ItemLookupCode = code;
					Assert.Throws<ValidationException>(() => e.Update());
				}
				// The refused saves leave the stored code unchanged.
				Assert.Equal("B200", bo.Get(2, borItemViewMode.Base).ItemLookupCode);

				s.Exec("UPDATE Item SET ItemLookupCode = 'KIT1' WHERE ID = 3");   // a taken code that is not changed is not checked
				borItemEdit old = bo.Edit(3, borItemEditMode.Full);
				old.Description = "Pear";
				old.Update();

				borItemEdit b = bo.Edit(2, borItemEditMode.Full);
				// Saving the same supplier twice leaves one SupplierList row for the item, and
				// Resync reads the supplier code back.
				b.SupplierID = 1;
				b.Update();
				b.SupplierID = 1;
				b.Update();
				Assert.True(b.Resync());
				Assert.Equal("ACME", b.SupplierCode);
				Assert.Equal(1L, s.Context.Database.DefaultScope.Scalar("SELECT COUNT(*) FROM SupplierList WHERE ItemID = 2"));

				// Two edit objects are opened on one row. The later save from the older copy fails
				// with DBConcurrencyException, so Update checks that the row is unchanged since it
				// was read.
				borItemEdit stale = bo.Edit(1, borItemEditMode.Full);
				borItemEdit fresh = bo.Edit(1, borItemEditMode.Full);
				fresh.Description = "Green apple";
				fresh.Update();
				stale.Description = "Red apple";
				Assert.Throws<System.Data.DBConcurrencyException>(() => stale.Update());
			}
		}

		[Fact]
		public void CopiesAnItemAsANewOne()
		{
			using (TestStore s = Store())
			{
				boItem bo = new boItem(s.Context);
				// Copy returns null for a missing id. Otherwise it returns an unsaved item with ID
				// 0 and an empty code, which must be set before Update.
				Assert.Null(bo.Copy(99, borItemEditMode.Full));
				borItemEdit c = bo.Copy(1, borItemEditMode.Full);
				Assert.Equal(0, c.ID);
				Assert.Equal("", c.ItemLookupCode);
				c.ItemLookupCode = "A101";
				c.Update();
				Assert.Equal(4, c.ID);
				borItem n = bo.Get("A101", true, borItemViewMode.Full);
				Assert.Equal(new object[] { 4, "Apple", 10m, 0.0 }, new object[] { n.ID, n.Description, n.Price, n.Quantity });   // no stock copied
				Assert.Equal("A100", bo.Get(1, borItemViewMode.Base).ItemLookupCode);
			}
		}

		[Fact]
		public void ListsItemsWithAvailableQuantity()
		{
			using (TestStore s = Store())
			{
				boItemList list = new boItemList(s.Context);
				// Rows come back in id order and include the inactive item. The row's Quantity is
				// the available quantity: 10 - 3 = 7.
				borItemList[] rows = list.Select();
				Assert.Equal(new[] { 1, 2, 3 }, rows.Select(r => r.ID));
				Assert.Equal(7, rows[0].Quantity);
				Assert.True(rows[2].Inactive);
				s.Exec("UPDATE Item SET QuantityCommitted = 12 WHERE ID = 1");
				// Resync reads the row again, so with 12 committed the quantity becomes 10 - 12 =
				// -2. Negative values are kept as they are.
				Assert.True(rows[0].Resync());
				Assert.Equal(-2, rows[0].Quantity);
			}
		}
	}
}
