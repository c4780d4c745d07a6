/*
 * Tests the cashier business objects, the desktop logon context and its access manager. Each test
 * builds a TestStore from seed inserts and drives it through the context or the bo/bor objects.
 * Results are checked against rows read straight from the store through Value, or against objects
 * read back. Handlers on the shared ApplicationSession are added and then removed in finally
 * blocks, and AppSettings.Regiter is static, so both outlive a single test.
 */
using System;
using System.Linq;
using System.Net;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.Core;
using MELDADEX.APP.Core.Shared;
using MELDADEX.APP.Core.Shared.Contracts;
using MELDADEX.APP.Core.Shared.Models;
using MELDADEX.RMS.BO;
using MELDADEX.RMS.BO.Rms.Setup;
using MELDADEX.RMS.DB;
using Xunit;
using EM = MELDADEX.RMS.BO.borCashiersEditMode;
using VM = MELDADEX.RMS.BO.borCashiersViewMode;

namespace MELDADEX.RMS.Tests
{
	public class CashiersTests
	{
		/// <summary>
		/// The tests take Ann as ID 1 and Bob as ID 2. They treat privileges 32768 as administrator
		/// rights and 256 or 0 as without, and they use the HQIDs 50 and 60 for the HQ mapping.
		/// </summary>
		private const string Ann = "INSERT INTO Cashier (Number, Name, Password, Privileges, HQID) VALUES ('100', 'Ann', 'pw', 32768, 50)";
		private const string Bob = "INSERT INTO Cashier (Number, Name, Password, Privileges, HQID) VALUES ('200', 'Bob', 'pw', 0, 60)";

		/// <summary>
		/// ServiceProvider caches one instance per type, so every call returns the same session.
		/// The logon and password tests rely on the context raising its events on this instance.
		/// </summary>
		private static ApplicationSession App => (ApplicationSession)ServiceProvider.Instance.GetObject(typeof(ApplicationSession));

		/// <summary>
		/// SQLite hands integers back as long, hence the expected 1L, 3L and 8L. Scalar turns
		/// DBNull into null.
		/// </summary>
		private static object Value(TestStore s, string sql, params object[] args)
		{
			return s.Context.Database.DefaultScope.Scalar(sql, args);
		}

		/// <summary>
		/// A fixed IUser with ID 8 that logs on directly, with no matching cashier row.
		/// </summary>
		private class User : IUser
		{
			public int ID => 8; public string Number => "U8"; public string Name => "User"; public string EmailAddress => null; public bool IsAdmin => false;
		}

		[Fact]
		public void MaintainCashiers()
		{
			using (TestStore s = TestStore.Create(Ann, Bob))
			{
				boCashiers bo = new boCashiers(s.Context);
				borCashiersEdit e = bo.Init();
				e.Number = "300"; e.Name = "Cy"; e.Password = "secret"; e.Privileges = 256;
				e.Update();
				// The stored password must differ from the plain text given.
				Assert.NotEqual("secret", Value(s, "SELECT Password FROM Cashier WHERE ID = @ID", "@ID", e.ID));
				borCashiers v = borCashiers.Get(s.Context, e.ID, VM.Full);
				Assert.Equal(e.ID, bo.Get("300", true, VM.Base).ID);
				// Get with true expects an exact number, so "3" finds nothing. borCashiers.Get
				// with false is expected to take "3" as a prefix of "300".
				Assert.Null(bo.Get("3", true, VM.Base));
				Assert.Equal(e.ID, borCashiers.Get(s.Context, "3", false, VM.Base).ID);

				borCashiersEdit ed = bo.Edit(e.ID, EM.Full);
				recCashiersUpdate rec = (recCashiersUpdate)ed.GetRecord();
				rec.Name = "Cyril"; rec.Privileges = 32768;
				ed.CopyRecord(rec);
				ed.Update();
				// Both the view and the edit object must report a successful resync after the edit
				// object saved the change.
				Assert.True(v.Resync() && e.Resync());
				Assert.Equal("Cyril", v.Name);
				// LocaleID is changed behind the objects, so the Get below must read fresh data.
				s.Exec("UPDATE Cashier SET LocaleID = '1033' WHERE ID = @ID", "@ID", e.ID);
				Assert.Equal("1033", borCashiers.Get(s.Context, e.ID, VM.Full).LocaleID);
				Assert.True(e.PrivilegesOptions.Administrator_Rights);

				// A copy starts unsaved with ID 0 and needs its own number, since a duplicate
				// number is refused.
				borCashiersEdit cp = bo.Copy(e.ID, EM.Full);
				Assert.Equal(0, cp.ID);
				cp.Number = "301";
				cp.Update();
				Assert.NotEqual(e.ID, cp.ID);
				Assert.Equal("Cyril", bo.Get("301", true, VM.Base).Name);

				borCashiersEdit n = bo.Init();
				n.CopyRecord(new recCashiersUpdate { Number = "400", Name = "Di", Password = "x", Telephone = "555" });
				n.Update();
				Assert.Equal("555", bo.Get(n.ID, VM.Base).Telephone);

				cp.Delete();
				Assert.Null(bo.Get(cp.ID, VM.Base));

				boCashiersList list = new boCashiersList(s.Context);
				// Cashier 301 was deleted just before, so the list holds the two seeded cashiers
				// plus 300 and 400, in number order.
				Assert.Equal(new[] { "100", "200", "300", "400" }, list.Select().Select(r => r.Number));
				s.Exec("UPDATE Cashier SET Name = 'Anna' WHERE Number = '100'");
				Assert.True(list.List[0].Resync() && list.List[0].Name == "Anna");
				// List[1] is Bob. Rows go 2 seeded, +300, +301, +400 = 5, then 301 and Bob deleted
				// = 3.
				list.List[1].Delete();
				Assert.Equal(3L, Value(s, "SELECT COUNT(*) FROM Cashier"));
			}
		}

		[Fact]
		public void CashierRulesRefuseBlankAndDuplicateValues()
		{
			// The final count of 1 shows that none of the refused updates wrote a row.
			using (TestStore s = TestStore.Create(Ann))
			{
				boCashiers bo = new boCashiers(s.Context);
				borCashiersEdit n = bo.Init();
				n.Name = "New";
				Assert.Throws<ValidationException>(() => n.Update());
				n.Number = null;
				Assert.Throws<ValidationException>(() => n.Update());
				n.Number = "100";
				Assert.Throws<ValidationException>(() => n.Update());
				// The copy keeps Ann's number 100, so saving it must be refused.
				Assert.Throws<ValidationException>(() => bo.Copy(1, EM.Full).Update());
				borCashiersEdit ed = bo.Edit(1, EM.Base);
				ed.CopyRecord(new recCashiersUpdate { Number = "100" });
				Assert.Throws<ValidationException>(() => ed.Update());
				// Names that are only spaces are refused as well as null ones.
				ed.Name = "  ";
				Assert.Throws<ValidationException>(() => ed.Update());
				ed.Name = null;
				Assert.Throws<ValidationException>(() => ed.Update());
				Assert.Equal(1L, Value(s, "SELECT COUNT(*) FROM Cashier"));
			}
		}

		[Fact]
		public void LogonWritesTimeCardAndRefusesMistakes()
		{
			// The register row has ID 7 and Number 3. Cashier 300 has its password reset flag set.
			using (TestStore s = TestStore.Create(Ann, Bob, "INSERT INTO Register (ID, Number) VALUES (7, 3)",
				"INSERT INTO Cashier (Number, Name, Password, PasswordResetFlag, Privileges) VALUES ('300', 'Cy', 'pw', 1, 256)"))
			{
				DesktopContext ctx = s.Context;
				// Each kind of mistake has its own exception: an unknown number, a wrong password,
				// a pending password reset, and Bob, whose privileges are 0.
				Assert.Throws<PermissionException>(() => ctx.Logon(new NetworkCredential("999", "pw")));
				Assert.Throws<MessageException>(() => ctx.Logon(new NetworkCredential("100", "bad")));
				Assert.Equal(ResAppText.Text("MSG_CASHIER_PASSRESETFLAG"),
					Assert.Throws<ValidationException>(() => ctx.Logon(new NetworkCredential("300", "pw"))).Message);
				Assert.Throws<PermissionException>(() => ctx.Logon(new NetworkCredential("200", "pw")));

				// This must equal the seeded register's Number, so that the time card records
				// RegisterID 7.
				AppSettings.Regiter.Number = 3;
				TimeCardModel card = null;
				// The filter ignores cards raised for any other cashier profile or register.
				Action<TimeCardModel> h = m => { if (m.CashierProfile == "Administrator" && m.RegisterID == 7) card = m; };
				App.onTimeCardAddedAfter += h;
				// The handler is removed even on failure, because the session instance is shared
				// by every test.
				try { ctx.Logon(new NetworkCredential("100", "pw")); }
				finally { App.onTimeCardAddedAfter -= h; }
				Assert.True(ctx.LoggedIn);
				Assert.Equal("Ann", ctx.Access.UserName);
				Assert.Equal(1, card.CashierID);
				// The event model's ID must name a TimeCard row with the same register, cashier
				// and profile.
				Assert.Equal(7L, Value(s, "SELECT RegisterID FROM TimeCard WHERE ID = @ID AND CashierID = 1 AND CashierProfile = 'Administrator'", "@ID", card.ID));
			}
		}

		[Fact]
		public void PasswordRulesAndLockout()
		{
			// The seed configures a minimum length of 8, an uppercase count of 1 and a lockout
			// period of 30.
			using (TestStore s = TestStore.Create(Ann, Bob,
				"INSERT INTO PasswordConfiguration (PasswordLength, Uppercase, LockOutPeriod) VALUES (8, 1, 30)"))
			{
				DesktopContext ctx = s.Context;
				// CashierDetails gives an array whose index 3 is the stored password text and
				// whose index 1 is the failed attempt count as text.
				Assert.Equal("pw", ctx.CashierDetails(new NetworkCredential("200", "pw"))[3]);
				Assert.Throws<LoginFailedException>(() => ctx.CashierDetails(new NetworkCredential("9", "")));
				Assert.Equal(8L, ctx.PasswordconfigDetails().Rows[0]["PasswordLength"]);

				ICashier edited = null;
				Action<ICashier> h = c => { if (c.Name == "Bob") edited = c; };
				App.onCashierEditedAfter += h;
				// Every flag is set first, so the false PasswordResetFlag below proves that
				// updateCashier cleared it.
				s.Exec("UPDATE Cashier SET PasswordResetFlag = 1");
				try { ctx.updateCashier("200", "New-pass1", false, 0); }
				finally { App.onCashierEditedAfter -= h; }
				// The event carries the new password encrypted with the default Cryptographer
				// secret.
				Assert.Equal("New-pass1", Cryptographer.Decrypt(edited.Password));
				Assert.Equal("New-pass1", ctx.CashierDetails(new NetworkCredential("200", ""))[3]);
				Assert.False(ctx.PasswordResetFlag);

				// The last arguments set failed attempts: 3 for Ann and 2 for Bob.
				ctx.updateCashier("100", null, true, 3);
				ctx.updateCashier("200", null, true, 2);
				// Only Bob's LastUpdated is moved far back, past the 30 lockout period. The reset
				// then zeroes Bob's count and leaves Ann's at 3.
				s.Exec("UPDATE Cashier SET LastUpdated = '2000-01-01 00:00:00' WHERE Number = '200'");
				ctx.updateFailedLogonAttemptsAfterLockOutPeriod();
				Assert.Equal("3", ctx.CashierDetails(new NetworkCredential("100", ""))[1]);
				Assert.Equal("0", ctx.CashierDetails(new NetworkCredential("200", ""))[1]);

				boCashiers bo = new boCashiers(ctx);
				// These checks are expected to return true when a word breaks a rule. "short" has
				// 5 characters, under 8, so true. "abc1" has 1 digit, under 2, so true. "aB" and
				// "a-b" each meet a count of 1, so false.
				Assert.True(bo.Check_PasswordLength("short", 8));
				Assert.False(bo.Check_Uppercase("aB", 1));
				Assert.True(bo.Check_Digit("abc1", 2));
				Assert.False(bo.Check_SpecialCharatcter("a-b", 1));
				// The result is 1 while Ann holds 32768 and 0 once every cashier has only 256.
				Assert.Equal(1, bo.Edit(1, EM.Base).checkUserHaveAdminRights(s.ConnectionString));
				s.Exec("UPDATE Cashier SET Privileges = 256");
				Assert.Equal(0, bo.Edit(1, EM.Base).checkUserHaveAdminRights(s.ConnectionString));
			}
		}

		[Fact]
		public void ManagerRightsCountCashiersWithoutManagerRole()
		{
			// Role 1, code ALL, gives full access and serves as a store manager role below.
			using (TestStore s = TestStore.Create(Ann, Bob, "INSERT INTO Role (ID, Code, FullAccess) VALUES (1, 'ALL', 1)"))
			{
				boCashiers bo = new boCashiers(s.Context);
				Func<int, bool> valid = id => bo.CheckValidManagerRights(s.Context, bo.Edit(id, EM.Full));
				// Here Ann alone has privileges: checking Ann fails and checking Bob passes. Once
				// Bob gets 256, Ann passes too.
				Assert.False(valid(1));
				Assert.True(valid(2));
				s.Exec("UPDATE Cashier SET Privileges = 256 WHERE ID = 2");
				Assert.True(valid(1));
				s.Exec("UPDATE Cashier SET Privileges = 0");
				Assert.False(valid(1));
				borCashiersEdit ed = bo.Edit(1, EM.Full);
				// An unknown manager code is refused on save. ALL, the seeded role, makes the
				// check pass again until StoreManagerID is cleared.
				ed.StoreManagerCode = "NONE";
				Assert.Throws<ValidationException>(() => ed.Update());
				ed.StoreManagerCode = "ALL";
				ed.Update();
				Assert.True(bo.CheckValidManagerRights(s.Context, ed));
				ed.StoreManagerID = 0;
				ed.Update();
				Assert.False(bo.CheckValidManagerRights(s.Context, ed));
			}
		}

		[Fact]
		public void AccessManagerLogonsAndCashierLookup()
		{
			using (TestStore s = TestStore.Create(Ann, Bob))
			{
				// The context's access manager is used directly, without going through the
				// context's Logon.
				ContextAccessManagerRms access = s.Context._access;
				NetworkCredential cred = new NetworkCredential("U8", "old");
				access.Logon(new User(), cred);
				Assert.Equal("User", access.UserName);
				Assert.True(access.IsDirect);
				// The change must reach the credential object that was passed at logon.
				access.ChangePassword("old", "new");
				Assert.Equal("new", cred.Password);
				// The access manager refuses a wrong password with PermissionException, where the
				// context's Logon gives MessageException.
				Assert.Throws<PermissionException>(() => access.Logon(new NetworkCredential("100", "bad")));
				access.Logon(new NetworkCredential("200", "pw"));
				Assert.True(access.UserID == 2 && !access.IsAdmin);
				access.Logon(true);
				Assert.True(access.IsAdmin);
				Assert.Equal(ResAppText.Text("ERR_INVALID_USER"), Assert.Throws<ValidationException>(() => access.ChangePassword("a", "b")).Message);
				Assert.Equal("Bob", new ContextAccessManagerRms(doCashiers.Login(s.Context.Database.DefaultScope, "200", null), s.Context)._Cashier.Name);

				loCashier lo = new loCashier(s.Context);
				lo.Load();
				Assert.Equal("Ann", lo[1].Name);
				// Bob (ID 2) maps to HQID 60, and HQID 50 maps back to Ann (ID 1).
				Assert.Equal(60, lo.StoreToHQ(2));
				Assert.Equal(1, lo.HQToStore(50));
			}
		}

		[Fact]
		public void LoginAliasesListAndRemove()
		{
			// Ann (ID 1) has alias 55. The inactive cashier 300 must not appear, so the list holds
			// only Ann and Bob.
			using (TestStore s = TestStore.Create(Ann, Bob, "INSERT INTO LoginAlias (Type, ID, LoginID) VALUES (1, 1, 55)",
				"INSERT INTO Cashier (Number, Name, Inactive) VALUES ('300', 'Gone', 1)"))
			{
				boLoginCashierList list = new boLoginCashierList(s.Context);
				borLoginCashier[] rows = list.Select();
				Assert.Equal(new[] { 55, 0 }, rows.Select(r => r.LoginID));
				// Bob has no alias, so setting one is refused and leaves the row without changes.
				Assert.Throws<ValidationException>(() => rows[1].LoginID = 9);
				Assert.False(rows[1].HasChanges());
				// Setting the alias to 0 and saving must delete its LoginAlias row.
				rows[0].LoginID = 0;
				rows[0].Update();
				Assert.Equal(0L, Value(s, "SELECT COUNT(*) FROM LoginAlias"));
			}
		}
	}
}
