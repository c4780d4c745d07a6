/*
 * Tests the lookup dictionary, the settings object and the custom field tables against the rows
 * seeded by Store. Lookups are taken from the context and then queried by id or code, filtered
 * into titles, and mapped between store and HQ ids. Settings are read once per context and shared
 * through its storage, while a reopened context reads them again.
 */
using System;
using System.Linq;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.RMS.BO;
using MELDADEX.RMS.DB;
using Xunit;

namespace MELDADEX.RMS.Tests
{
	public class LookupsTests
	{
		// Two or more rows in each lookup table, one of them inactive, and a company and store configuration.
		private static TestStore Store(params string[] more)
		{
			string[] rows =
			{
				"INSERT INTO Department (ID, Code, Name, Inactive, HQID) VALUES (1, 'FD', 'Food', 0, 101), (2, 'OLD', 'Old', 1, 102)",
				"INSERT INTO Category (ID, DepartmentID, Code, Name, Inactive, HQID) VALUES (1, 1, 'MK', 'Milk', 0, 201), (2, 1, 'BR', 'Bread', 0, 202), (3, 1, 'XX', 'Gone', 1, 203), (4, 2, 'OT', 'Other', 0, 204)",
				"INSERT INTO ItemTax (ID, Code, Description, Inactive) VALUES (1, 'STD', 'Standard', 0), (2, 'OLD', 'Old rate', 1)",
				"INSERT INTO Tax (ID, Code, Description, Inactive, HQID) VALUES (1, 'T1', 'State', 0, 301), (2, 'T2', 'City', 1, 302)",
				"INSERT INTO QuantityDiscount (ID, Description, Inactive) VALUES (1, 'Buy 2', 0), (2, 'Buy 3', 1)",
				"INSERT INTO Tender (ID, Code, Name, Inactive, Type) VALUES (1, 'CA', 'Cash', 0, 0), (2, 'VI', 'Visa', 0, 2), (3, 'MC', 'Old card', 1, 2)",
				"INSERT INTO Store (ID, Code, Name, Inactive, Region) VALUES (1, 'S1', 'Main', 0, 'North'), (2, 'S2', 'Closed', 1, 'South')",
				"UPDATE Configuration SET StoreID = 5, CompanyName = 'Acme', VATRegNumber = 'GB123', VATDetailID = 'D7', Address1 = '1 High St', City = 'Leeds', Country = 'UK', CostUpdateMethod = 1, TaxSystem = 1"
			};
			// The extra statements run after the base rows, so a test can change the configuration
			// those rows set up.
			return TestStore.Create(rows.Concat(more).ToArray());
		}

		[Fact]
		public void DictionaryGivesTheLookups()
		{
			using (TestStore s = Store())
			{
				DictionaryRms d = s.Context.Get<DictionaryRms>();
				// The dictionary is one instance per context, the same one ContextHelper returns.
				Assert.Same(d, new ContextHelper(s.Context).Dictionary);

				Assert.Equal("Food", d.Departments[1].Name);
				Assert.Equal(2, d.Departments["OLD"].ID);
				// Indexing does not throw on a bad key. An inactive or missing id yields an entry
				// with IsValid false, and a missing id keeps the requested ID, 99.
				Assert.False(d.Departments[2].IsValid);
				Assert.False(d.Departments[99].IsValid);
				Assert.Equal(99, d.Departments[99].ID);
				// For departments, GetTitles(0) leaves out the inactive row 2.
				Assert.Equal(new[] { 1 }, d.Departments.GetTitles(0).Select(t => t.ID));
				// StoreToHQ maps a store id to the row's HQID, and HQToStore maps it back. An
				// unknown id maps to 0.
				Assert.Equal(101, d.Departments.StoreToHQ(1));
				Assert.Equal(0, d.Departments.StoreToHQ(99));
				Assert.Equal(2, d.Departments.HQToStore(102));

				loCategory c = d.Categories;
				// Select lists the active categories of one department. A non-null flag adds a
				// leading blank row, whose code is "0" when true and empty when false.
				Assert.Equal(new[] { 1, 2 }, c.Select(1, null).Select(r => r.ID));
				Assert.Equal(new[] { "0", "MK", "BR" }, c.Select(1, true).Select(r => r.Code));
				Assert.Equal(new[] { "", "MK", "BR" }, c.Select(1, false).Select(r => r.Code));
				// Category titles are sorted by name. They include the inactive Gone and the
				// category under the inactive department.
				Assert.Equal(new[] { "Bread", "Gone", "Milk", "Other" }, c.GetTitles(0).Select(t => t.Name));
				// FullName joins the department and category names with " - ", even when the
				// department is inactive.
				Assert.Equal("Food - Milk", c[1].FullName);
				Assert.Equal("Old - Other", c[4].FullName);
				Assert.Equal(203, c.StoreToHQ(3));
				Assert.Equal(4, c.HQToStore(204));

				Assert.Equal("Standard", d.ItemTaxes["STD"].Name);
				Assert.False(d.ItemTaxes[2].IsValid);

				// Quantity discounts add an entry with ID -1, named Custom, ahead of the active
				// stored rows.
				Assert.Equal(new[] { -1, 1 }, d.QuantityDiscounts.GetTitles(0).Select(t => t.ID));
				Assert.Equal("Custom", d.QuantityDiscounts[-1].Name);
				Assert.False(d.QuantityDiscounts[2].IsValid);

				Assert.Equal("North", d.Stores[1].Region);
				Assert.False(d.Stores[2].IsValid);

				// Tax has to be registered on the context dictionary before Get can return loTax.
				// An HQ id of 0 maps to store id 0.
				s.Context.Dictionary.Register("Tax", typeof(loTax));
				loTax tax = s.Context.Dictionary.Get<loTax>();
				Assert.Equal("State", tax[1].Name);
				Assert.Equal(301, tax.StoreToHQ(1));
				Assert.Equal(2, tax.HQToStore(302));
				Assert.Equal(0, tax.HQToStore(0));
			}
		}

		[Fact]
		public void TendersAreSelectedByTypeAndReadAgain()
		{
			using (TestStore s = Store())
			{
				DictionaryRms d = s.Context.Get<DictionaryRms>();
				// Select filters tenders by type when it is called and skips the inactive card. A
				// row inserted after an earlier call therefore shows up in the next result.
				Assert.Equal(new[] { "Visa" }, d.Tenders.Select(TenderType.CreditCard).Select(t => t.Name));
				Assert.Empty(d.Tenders.Select(TenderType.Check));
				s.Exec("INSERT INTO Tender (Code, Name, Type) VALUES (@C, @N, @T)", "@C", "AX", "@N", "Amex", "@T", TenderType.CreditCard);
				Assert.Equal(new[] { "Visa", "Amex" }, d.Tenders.Select(TenderType.CreditCard).Select(t => t.Name));
			}
		}

		[Fact]
		public void StoresAreNotListedFromVersion3()
		{
			// From database version 3 the store list is empty and every store id reads as invalid.
			using (TestStore s = Store("UPDATE Configuration SET DatabaseVersion = '3.0.0.0'"))
			{
				DictionaryRms d = s.Context.Get<DictionaryRms>();
				Assert.Empty(d.Stores.GetTitles(0));
				Assert.False(d.Stores[1].IsValid);
			}
		}

		[Fact]
		public void SettingsAreReadOnceAndShared()
		{
			using (TestStore s = Store())
			{
				// Configuration columns fill grouped sections: CostUpdateMethod 1 reads as
				// LastCost and TaxSystem 1 reads as VAT. Rounding gives 2 digits for amounts and 3
				// for costs.
				SettingsRms st = SettingsRms.Get(s.Context);
				Assert.Equal("Acme", st.Company.Name);
				Assert.Equal("GB123", st.Company.VATRegNumber);
				Assert.Equal("D7", st.Company.VATDetailID);
				Assert.Equal("Leeds", st.Company.Address.City);
				Assert.Equal("1 High St", st.Company.Address.Address1);
				Assert.Equal(5, st.Store.ID);
				Assert.Equal(CostUpdateMethodEnum.LastCost, st.Store.CostUpdateMethod);
				Assert.Equal(TaxSystemEnum.VAT, st.Store.TaxSystem);
				Assert.Equal(2, st.General.Rounding.Amount);
				Assert.Equal(3, st.General.Rounding.Cost);

				// After the table changes, this context still returns the cached company object
				// with the old name. Only a reopened context sees the new value.
				s.Exec("UPDATE Configuration SET CompanyName = @N", "@N", "Other");
				Assert.Same(st.Company, s.Context.Storage.Get<CompanyInformation>());
				Assert.Equal("Acme", new ContextHelper(s.Context).Settings.Company.Name);
				Assert.Equal("Other", SettingsRms.Get(s.Reopen()).Company.Name);

				// rohBase shows the cached company as well, and starts without a report filter.
				rohBase roh = new rohBase(s.Context);
				Assert.Equal("Acme", roh.Company.Name);
				Assert.Equal("Leeds", roh.Company.Address.City);
				Assert.Null(roh.ReportFilter);
				Assert.Throws<ArgumentNullException>(() => SettingsRms.Get(null));
			}
		}

		[Fact]
		public void CustomFieldsAreNumberedByKey()
		{
			// Each key yields 15 fields with consecutive numbers. Under the base key they run from
			// 1, with five text fields, then five number fields, then five date fields, as indexes
			// 0, 5 and 14 show. The inventory key runs from 19.
			rrCustomFieldDat[] cust = boCustomFields.GetCustomFields(boCustomFields.KEY);
			Assert.Equal(Enumerable.Range(1, 15), cust.Select(f => f.Number));
			Assert.Equal("CustomText1", cust[0].Name);
			Assert.Equal("Custom Text 1", cust[0].Title);
			Assert.Equal("CustomNumber1", cust[5].Name);
			Assert.Equal("CustomDate5", cust[14].Name);

			rrCustomFieldDat[] inv = boCustomFields.GetCustomFields(boCustomFields.KEY_INV);
			Assert.Equal(Enumerable.Range(19, 15), inv.Select(f => f.Number));
			Assert.Equal("Custom Date 1", inv[10].Title);
			Assert.Equal(Enumerable.Range(1, 15), boCustomFields.GetCustomFields(boCustomFields.KEY_CUSTITEM).Select(f => f.Number));

			// The item sub-descriptions take numbers 16 to 18, between the base block ending at 15
			// and the inventory block starting at 19.
			rrCustomFieldDat[] item = boCustomFields.GetCustomFieldsItem();
			Assert.Equal(new[] { 16, 17, 18 }, item.Select(f => f.Number));
			Assert.Equal("SubDescription2", item[1].Name);
			Assert.Equal("Sub-Description 2", item[1].Title);
		}
	}
}
