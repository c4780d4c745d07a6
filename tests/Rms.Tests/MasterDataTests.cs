/*
 * Runs each master table business object through its life cycle: Init and Update to add a row, and
 * Get by id or by description. It then covers Edit and Resync, Copy, copying a record through
 * GetRecord and CopyRecord, Delete, and the list object. New ids follow the seeded rows, so each
 * test can assert the id a save produced. The closing steps check the rules on empty and duplicate
 * values.
 */
using System;
using System.Linq;
using MELDADEX.APP.BO;
using MELDADEX.APP.Core;
using MELDADEX.RMS.BO;
using MELDADEX.RMS.DB;
using Xunit;
using AV = MELDADEX.RMS.BO.borAccountTypeViewMode;
using CV = MELDADEX.RMS.BO.borCurrenciesViewMode;
using SV = MELDADEX.RMS.BO.borScheduleViewMode;

namespace MELDADEX.RMS.Tests
{
	public class MasterDataTests
	{
		[Fact]
		public void AccountTypes_AddEditCopyDeleteListLookup()
		{
			// The seeded rows get ids 1 and 2, so the first added type gets 3.
			using (var s = TestStore.Create("INSERT INTO AccountType (Code, Description, HQID) VALUES ('R', 'Retail', 11), ('W', 'Wholesale', 12)"))
			{
				var bo = new boAccountType(s.Context);
				var e = bo.Init();
				e.Description = "Staff"; e.Code = "S"; e.GracePeriod = 5; e.MinimumPayment = 10m;
				e.Update();
				Assert.Equal(3, e.ID);
				Assert.Equal(10m, bo.Get(3, AV.Full).MinimumPayment);
				// The text lookup matches on the description. It needs the whole text when the
				// flag is true and accepts a part of it when false.
				Assert.Equal(2, bo.Get("Wholesale", true, AV.Base).ID);
				Assert.Equal(2, bo.Get("Whole", false, AV.Base).ID);
				Assert.Null(bo.Get("Whole", true, AV.Base));

				var ed = bo.Edit(1, borAccountTypeEditMode.Full);
				ed.Description = "Retail 2";
				ed.Update();
				var v = bo.Get(1, AV.Base);
				s.Exec("UPDATE AccountType SET GracePeriod = 9 WHERE ID = 1");
				// Resync reads the row again for the view and for the edit object, so a column
				// changed behind both shows up in each.
				Assert.True(v.Resync() && ed.Resync());
				Assert.Equal("Retail 2", v.Description);
				Assert.Equal(new[] { 9, 9 }, new[] { v.GracePeriod, ed.GracePeriod });

				var cp = bo.Copy(1, borAccountTypeEditMode.Full);
				// A copy keeps the description of its source and is refused until that description
				// is changed.
				Assert.Throws<ValidationException>(() => cp.Update());
				cp.Description = "Retail 3";
				cp.Update();
				Assert.Equal(4, cp.ID);

				// GetRecord returns a record that CopyRecord loads into a new or an existing edit
				// object. The new row keeps code W, already used by type 2: only the description
				// has to differ.
				var rec = (recAccountTypeUpdate)bo.Get(2, AV.Full).GetRecord();
				rec.Description = "Export";
				var nw = bo.Init();
				nw.CopyRecord(rec);
				nw.Update();
				Assert.Equal("W", bo.Get(nw.ID, AV.Base).Code);
				rec = (recAccountTypeUpdate)ed.GetRecord();
				rec.GracePeriod = 30;
				ed.CopyRecord(rec);
				ed.Update();
				Assert.Equal(30, bo.Get(1, AV.Base).GracePeriod);

				// Ids now run 1, 2, 3, 4 (the copy) and 5 (the record copy). Deleting 4 leaves
				// four rows for the list.
				cp.Delete();
				Assert.Null(bo.Get(4, AV.Base));

				var list = new boAccountTypeList(s.Context);
				var rows = list.Select();
				Assert.Equal(4, rows.Length);
				// A list row can delete itself. Another row still resyncs, and the next Select
				// returns one row fewer.
				rows[0].Delete();
				Assert.True(rows[1].Resync());
				Assert.Equal(3, list.Select().Length);

				var lo = s.Context.Get<DictionaryRms>().AccountTypes;
				// The dictionary maps account type ids to the seeded HQIDs, for example 2 and 12.
				Assert.Equal(12, lo.StoreToHQ(2));
				Assert.Equal(2, lo.HQToStore(12));

				// An empty description is refused, and so is one already in use, on a new row or
				// an edit. A missing code is accepted and stored as an empty string.
				Assert.Throws<ValidationException>(() => bo.Init().Update());
				var d = bo.Init();
				d.Description = "Export";
				Assert.Throws<ValidationException>(() => d.Update());
				ed.Description = "Export";
				Assert.Throws<ValidationException>(() => ed.Update());
				var nc = bo.Init();
				nc.CopyRecord(new recAccountTypeUpdate { Description = "No code" });
				nc.Update();
				Assert.Equal("", bo.Get(nc.ID, AV.Base).Code);
			}
		}

		[Fact]
		public void Currencies_AddEditCopyDeleteList()
		{
			// Seeded currencies are 1 (EUR) and 2 (USD), so the added one gets 3.
			using (var s = TestStore.Create("INSERT INTO Currency (Code, Description, ExchangeRate) VALUES ('EUR', 'Euro', 2), ('USD', 'US Dollar', 1)"))
			{
				var bo = new boCurrencies(s.Context);
				var e = bo.Init();
				e.Code = "GBP"; e.Description = "Pound"; e.ExchangeRate = 0.5; e.ConversionRate = 2;
				e.Update();
				Assert.Equal(0.5, bo.Get(3, CV.Full).ExchangeRate);
				Assert.Equal(1, bo.Get("Euro", true, CV.Base).ID);
				// Currencies are also found by description, wholly or by a part of it.
				Assert.Equal(2, bo.Get("US", false, CV.Base).ID);
				Assert.Null(bo.Get("US", true, CV.Base));

				var ed = bo.Edit(1, borCurrenciesEditMode.Full);
				ed.ExchangeRate = 3;
				ed.Update();
				var v = bo.Get(1, CV.Base);
				s.Exec("UPDATE Currency SET LocaleID = 7 WHERE ID = 1");
				Assert.True(v.Resync() && ed.Resync());
				Assert.Equal(7, ed.LocaleID);

				// A currency copy comes back with ID 0 and saves once its description differs,
				// taking id 4.
				var cp = bo.Copy(1, borCurrenciesEditMode.Full);
				Assert.Equal(0, cp.ID);
				cp.Description = "Euro 2";
				cp.Update();
				Assert.Equal(4, cp.ID);

				// The record carries the USD code into the new row. The same kind of record can
				// then change the locale of an existing row.
				var rec = (recCurrenciesUpdate)bo.Get(2, CV.Full).GetRecord();
				rec.Description = "Dollar";
				var nw = bo.Init();
				nw.CopyRecord(rec);
				nw.Update();
				Assert.Equal("USD", bo.Get(nw.ID, CV.Base).Code);
				rec = (recCurrenciesUpdate)ed.GetRecord();
				rec.LocaleID = 9;
				ed.CopyRecord(rec);
				ed.Update();
				Assert.Equal(9, bo.Get(1, CV.Base).LocaleID);

				cp.Delete();
				Assert.Null(bo.Get(4, CV.Base));
				var rows = new boCurrenciesList(s.Context).Select();
				Assert.Equal(4, rows.Length);
				// ExchangeRateStr gives the rate as text. EUR reads 3 because of the edit above,
				// and the list holds ids 1, 2, 3 and 5.
				Assert.Equal("3", rows.Single(r => r.Code == "EUR").ExchangeRateStr);
			}
		}

		[Fact]
		public void Currencies_Rules()
		{
			// A currency save needs both a code and a description, and the description must be
			// unique on add, copy and rename. A code is not enough alone, and neither is a
			// description alone, even when it comes through CopyRecord.
			using (var s = TestStore.Create("INSERT INTO Currency (Code, Description) VALUES ('EUR', 'Euro')"))
			{
				var bo = new boCurrencies(s.Context);
				var e = bo.Init();
				e.Code = "X";
				Assert.Throws<ValidationException>(() => e.Update());
				e.Description = null;
				Assert.Throws<ValidationException>(() => e.Update());
				Assert.Throws<ValidationException>(() => bo.Copy(1, borCurrenciesEditMode.Full).Update());
				e = bo.Init();
				e.Description = "Yen";
				Assert.Throws<ValidationException>(() => e.Update());
				e.Description = "Euro";
				e.Code = "EU2";
				Assert.Throws<ValidationException>(() => e.Update());
				e = bo.Init();
				e.CopyRecord(new recCurrenciesUpdate { Description = "Yen" });
				Assert.Throws<ValidationException>(() => e.Update());
				e = bo.Init();
				e.Code = "JPY"; e.Description = "Yen";
				e.Update();
				e.Description = "Euro";
				Assert.Throws<ValidationException>(() => e.Update());
			}
		}

		[Fact]
		public void Schedules_AddEditCopyDeleteListLookup()
		{
			using (var s = TestStore.Create("INSERT INTO Schedule (Description, Increment) VALUES ('Weekdays', 1), ('Weekend', 2)"))
			{
				var bo = new boSchedule(s.Context);
				var e = bo.Init();
				// Increment is cast from 15 and is expected to read back as Increment15.
				e.Description = "Nights"; e.Increment = (ScheduleIncrement)15; e.StartDay = 1;
				e.StartTime = new DateTime(2000, 1, 1, 22, 0, 0);
				e.Update();
				Assert.Equal(ScheduleIncrement.Increment15, bo.Get(3, SV.Full).Increment);
				Assert.Equal(new DateTime(2000, 1, 1, 22, 0, 0), bo.Edit(3, borScheduleEditMode.Full).StartTime);
				// borSchedule also offers static Get by description, whole or partial, and by id.
				Assert.Equal(2, borSchedule.Get(s.Context, "Weeke", false, SV.Base).ID);
				Assert.Null(borSchedule.Get(s.Context, "Week", true, SV.Base));

				var ed = bo.Edit(1, borScheduleEditMode.Full);
				ed.Increment = ScheduleIncrement.Increment60;
				ed.Update();
				var v = borSchedule.Get(s.Context, 1, SV.Base);
				s.Exec("UPDATE Schedule SET Description = 'Workdays' WHERE ID = 1");
				Assert.True(v.Resync() && ed.Resync());
				Assert.Equal("Workdays", v.Description);
				Assert.Equal(ScheduleIncrement.Increment60, ed.Increment);

				var cp = bo.Copy(2, borScheduleEditMode.Full);
				// Copying Weekend keeps its description, which is refused until changed.
				Assert.Throws<ValidationException>(() => cp.Update());
				cp.Description = "Weekend 2";
				cp.Update();
				Assert.Equal(4, cp.ID);

				// One record from the view object is loaded into a new object and then into the
				// edit object of row 1. Both saves carry the Increment60 set earlier.
				var rec = (recScheduleUpdate)v.GetRecord();
				rec.Description = "Holidays";
				var nw = bo.Init();
				nw.CopyRecord(rec);
				nw.Update();
				Assert.Equal(ScheduleIncrement.Increment60, bo.Get(nw.ID, SV.Base).Increment);
				rec.Description = "Workdays 2";
				ed.CopyRecord(rec);
				ed.Update();
				Assert.Equal("Workdays 2", bo.Get(1, SV.Base).Description);

				cp.Delete();
				Assert.Null(bo.Get(4, SV.Base));
				var rows = new boScheduleList(s.Context).Select();
				Assert.Equal(4, rows.Length);
				// The dictionary gives a schedule's description as its Code.
				Assert.Equal("Weekend", s.Context.Get<DictionaryRms>().Schedules[2].Code);

				// An empty description is refused, and so is the taken Weekend.
				e = bo.Init();
				Assert.Throws<ValidationException>(() => e.Update());
				e.Description = "Weekend";
				Assert.Throws<ValidationException>(() => e.Update());
			}
		}

		[Fact]
		public void NumberSeries_EditListAndLookup()
		{
			using (var s = TestStore.Create("INSERT INTO NumberSeries (Code, Name, Prefix, NoOfDigit, LastUsed) VALUES ('INV', 'Invoices', 'I', 6, 10), ('ORD', 'Orders', 'O', 5, 0)"))
			{
				// Listing and saving number series need an admin session. Both throw
				// PermissionException until Admin is called.
				Assert.Throws<PermissionException>(() => new boNumberSeriesList(s.Context).Select());
				var x = new boNumberSeriesList(s.Context).Init();
				x.Code = "X";
				Assert.Throws<PermissionException>(() => x.Update());
				s.Admin();
				var bo = new boNumberSeriesList(s.Context);
				var n = bo.Init();
				n.Code = "RET"; n.Name = "Returns"; n.LastUsed = 4;
				// The list object saves a new row through its own Update, which fills in id 3.
				bo.Update(n);
				Assert.Equal(3, n.ID);
				var lom = new lomNumberSeries(s.Context.Get<DictionaryRms>().NumberSeries);
				Assert.Equal(3, lom.Resolve("RET").ID);

				var ed = bo.Edit(1, borNumberSeriesEditMode.Full);
				ed.Inactive = true;
				ed.Update();
				var cp = bo.Copy(2, borNumberSeriesEditMode.Full);
				cp.Code = "ORD2";
				cp.Update();
				Assert.Equal(4, cp.ID);
				s.Exec("UPDATE NumberSeries SET LastUsed = 77 WHERE ID = 4");
				Assert.True(cp.Resync());
				Assert.Equal(77, cp.LastUsed);
				cp.Delete();

				// The lookup is built again so it sees the changes. Id 0 and an empty code resolve
				// to null, while the deleted id 4 and the inactive INV, by code or by id, throw
				// ValidationException.
				lom = new lomNumberSeries(s.Context.Get<DictionaryRms>().NumberSeries);
				Assert.Equal("Orders", lom.Resolve(2).Name);
				Assert.Null(lom.Resolve(0));
				Assert.Null(lom.Resolve(""));
				Assert.Throws<ValidationException>(() => lom.Resolve(4));
				Assert.Throws<ValidationException>(() => lom.Resolve("INV"));
				Assert.Throws<ValidationException>(() => lom.Resolve(1));

				// A missing code is refused on save, and a negative LastUsed is refused by the
				// setter. A code differing from INV only in case is also refused. The list still
				// holds three rows, 1 to 3.
				var bad = bo.Init();
				Assert.Throws<ValidationException>(() => bad.Update());
				Assert.Throws<ValidationException>(() => bad.LastUsed = -1);
				bad.Code = "inv";
				Assert.Throws<ValidationException>(() => bad.Update());
				Assert.Equal(3, bo.Select().Length);
			}
		}
	}
}
