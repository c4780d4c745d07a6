/*
 * Tests the settings business objects for custom POS buttons, SMTP communication and the add-in
 * credential. Each test loads stored settings into a business object, changes properties whose
 * setters validate at once, then saves or posts. It then checks the database or a reopened
 * context. Button slots are kept as a semicolon list in SysAppData and as rows in CustomButtons,
 * and Post writes both in one transaction.
 */
using System;
using System.Collections.Generic;
using MELDADEX.APP.Common;
using MELDADEX.APP.Core;
using MELDADEX.APP.Core.Shared;
using MELDADEX.RMS.BO;
using Xunit;

namespace MELDADEX.RMS.Tests
{
	public class PosSettingsTests
	{
		/// <summary>
		/// Each add-in row's command is this prefix followed by an index. Rows with any other
		/// command are left alone by the add-in.
		/// </summary>
		private const string Cmd = "RRRMSAddIn.buttonNumber";

		private static TestStore ButtonStore()
		{
			// The slot list holds nine entries: slot 1 has button 7, slot 2 has button 8 and slot
			// 3 has the unknown 99. The rows with indexes 0 to 3 belong to the add-in, and the
			// last row does not.
			return TestStore.Create(
				"INSERT INTO SysAppData (ID, Text) VALUES (" + PosCustomButton.KEY + ", '7;8;99;0;0;0;0;0;0')",
				"INSERT INTO CustomButtons (Number, Command, Caption, Style) VALUES (1, '" + Cmd + "0', 'Admin', 7)",
				"INSERT INTO CustomButtons (Number, Command, Caption, Style) VALUES (2, '" + Cmd + "1', 'Alpha', 7)",
				"INSERT INTO CustomButtons (Number, Command, Caption, Style) VALUES (3, '" + Cmd + "2', 'Old', 7)",
				"INSERT INTO CustomButtons (Number, Command, Caption, Style) VALUES (4, '" + Cmd + "3', 'Gone', 7)",
				"INSERT INTO CustomButtons (Number, Command, Caption, Style) VALUES (5, 'Other', 'Keep', 1)");
		}

		/// <summary>
		/// The buttons the caller knows. Button 9 is used as the row that the failing-post test
		/// makes fail.
		/// </summary>
		private static List<RmsCustomButton> Buttons()
		{
			return new List<RmsCustomButton> {
				new RmsCustomButton { ID = 7, Title = "ALPHA" }, new RmsCustomButton { ID = 8, Title = "Beta" },
				new RmsCustomButton { ID = 9, Title = "Bad" } };
		}

		private static object Scalar(TestStore s, string sql)
		{
			return s.Context.Database.DefaultScope.Scalar(sql);
		}

		[Fact]
		public void CustomButtons_LoadChangePost()
		{
			using (TestStore s = ButtonStore())
			{
				boCustomButton bo = new boCustomButton(s.Context);
				// Load checks each slot against the known buttons. Button 7 loads without error,
				// button 8 is flagged, and the unknown 99 is cleared to 0 and flagged. The Admin
				// caption passed in turns on ButtonManager.
				bo.Load(Buttons(), "Admin", null);
				Assert.True(bo.ButtonManager);
				Assert.Equal(7, bo.ButtonNumber1);
				Assert.False(bo.ButtonError1);
				Assert.Equal(8, bo.ButtonNumber2);
				Assert.True(bo.ButtonError2);
				Assert.Equal(0, bo.ButtonNumber3);
				Assert.True(bo.ButtonError3);
				Assert.Equal(7, SettingsRmsPOS.Get(s.Context).CustomButton[1]);

				// Slot 4 takes button 7, which clears slot 1, so one button sits in at most one
				// slot.
				bo.ButtonNumber4 = 7;
				bo.ButtonNumber2 = 0;
				bo.ButtonManager = false;
				Assert.Equal(0, bo.ButtonNumber1);
				// After Post the list has button 7 in slot 4 only. Only the row for that slot and
				// the row with the other command remain, since the Admin row goes once
				// ButtonManager is off.
				bo.Post();

				Assert.Equal("0;0;0;7;0;0;0;0;0", Scalar(s, "SELECT Text FROM SysAppData WHERE ID = " + PosCustomButton.KEY));
				Assert.Equal(2L, Scalar(s, "SELECT COUNT(*) FROM CustomButtons"));
				Assert.Equal("ALPHA", Scalar(s, "SELECT Caption FROM CustomButtons WHERE Command = '" + Cmd + "4' AND Style = 7 AND Number = 6"));
				Assert.Equal("Keep", Scalar(s, "SELECT Caption FROM CustomButtons WHERE Command = 'Other'"));
				// A new SettingsRmsPOS reads the posted slot list.
				Assert.Equal(7, new SettingsRmsPOS(s.Context).CustomButton[4]);

				boCustomButton bo2 = new boCustomButton(s.Reopen());
				bo2.Load(Buttons(), "Admin", null);
				// Loading through a reopened context restores what was posted.
				Assert.False(bo2.ButtonManager);
				Assert.Equal(7, bo2.ButtonNumber4);
				Assert.False(bo2.ButtonError4);
			}
		}

		[Fact]
		public void CustomButtons_UnknownIdAndFailedPost()
		{
			using (TestStore s = ButtonStore())
			{
				// The trigger makes the insert of the Bad caption fail, so Post fails partway
				// through its writes.
				s.Exec("CREATE TRIGGER NoBad BEFORE INSERT ON CustomButtons WHEN NEW.Caption = 'Bad' BEGIN SELECT RAISE(ABORT, 'refused'); END");
				boCustomButton bo = new boCustomButton(s.Context);
				bo.Load(Buttons(), "Admin", null);
				// An id missing from the known buttons is refused at once by the setter.
				Assert.Throws<ValidationException>(() => bo.ButtonNumber5 = 42);
				bo.ButtonNumber1 = 8;
				bo.ButtonNumber5 = 9;
				Assert.ThrowsAny<Exception>(() => bo.Post());
				// One transaction: the rows stay as they were, and so does the slot data.
				Assert.Equal("Alpha", Scalar(s, "SELECT Caption FROM CustomButtons WHERE Command = '" + Cmd + "1'"));
				Assert.Equal(5L, Scalar(s, "SELECT COUNT(*) FROM CustomButtons"));
				Assert.Equal("7;8;99;0;0;0;0;0;0", Scalar(s, "SELECT Text FROM SysAppData WHERE ID = " + PosCustomButton.KEY));
				// Posted again, the rows whose writes were rolled back are written.
				s.Exec("DROP TRIGGER NoBad");
				bo.Post();
				Assert.Equal(4L, Scalar(s, "SELECT COUNT(*) FROM CustomButtons WHERE Caption IN ('Admin', 'Beta', 'Bad', 'Keep')"));
				Assert.Equal(4L, Scalar(s, "SELECT COUNT(*) FROM CustomButtons"));
			}
		}

		[Fact]
		public void Communication_LoadChangeSave()
		{
			using (TestStore s = TestStore.Create())
			{
				// Loading communication settings needs an admin session.
				Assert.Throws<PermissionException>(() => new boCommunication(s.Context).Load());
				s.Admin();
				boCommunication bo = new boCommunication(s.Context);
				bo.Load();
				// A user name is refused while authentication is not Authenticate. Saving the
				// untouched defaults then writes no SysAppData row.
				Assert.Throws<ValidationException>(() => bo.SmtpUser = "u");
				bo.Save();
				Assert.Equal(0L, Scalar(s, "SELECT COUNT(*) FROM SysAppData"));

				SmtpClientConnection before = SettingsRmsComs.Get(s.Context).Smtp;
				bo.SmtpServer = "mail.example.com";
				bo.SmtpPort = 587;
				bo.SmtpEMail = "shop@example.com";
				bo.SmtpAuthentication = SmtpAuthenticationMethod.Authenticate;
				bo.SmtpUser = "user";
				bo.SmtpPassword = "secret";
				bo.SmtpDomain = "dom";
				bo.RequireSecureConnection = true;
				bo.Save();
				// The password is not stored as plain text. Save puts a new SmtpClientConnection
				// into storage rather than changing the old one.
				Assert.DoesNotContain("secret", (string)Scalar(s, "SELECT Data FROM SysAppData WHERE ID = " + SmtpClientConnection.KEY));
				Assert.NotSame(before, s.Context.Storage.Get<SmtpClientConnection>());

				var ctx = s.Reopen();
				ctx._access.Logon(true);
				boCommunication bo2 = new boCommunication(ctx);
				bo2.Load();
				Assert.Equal("mail.example.com", bo2.SmtpServer);
				Assert.Equal(587, bo2.SmtpPort);
				Assert.Equal("shop@example.com", bo2.SmtpEMail);
				Assert.Equal(SmtpAuthenticationMethod.Authenticate, bo2.SmtpAuthentication);
				Assert.Equal("user|secret|dom", bo2.SmtpUser + "|" + bo2.SmtpPassword + "|" + bo2.SmtpDomain);
				Assert.True(bo2.RequireSecureConnection);
				// Switching to Anonymous clears the user and makes password and domain refuse
				// values.
				bo2.SmtpAuthentication = SmtpAuthenticationMethod.Anonymous;
				Assert.Null(bo2.SmtpUser);
				Assert.Throws<ValidationException>(() => bo2.SmtpPassword = "x");
				Assert.Throws<ValidationException>(() => bo2.SmtpDomain = "x");
			}
		}

		[Fact]
		public void SmtpClientConnection_ReadsAppSettings()
		{
			using (TestStore s = TestStore.Create())
			{
				// SMTPConfiguration is static state shared across tests, so the finally block
				// restores it.
				AppSettings.SmtpSettings saved = AppSettings.SMTPConfiguration;
				try
				{
					AppSettings.SMTPConfiguration = new AppSettings.SmtpSettings { SmtpHost = "", SmtpPort = 25 };
					SmtpClientConnection c = SettingsRmsComs.Get(s.Context).Smtp;
					Assert.False(c.IsValid);
					// Validate reports the first field that fails: the empty host first, then port
					// 0.
					Assert.Equal("SMTP Server Name", Assert.Throws<ValidationException>(() => c.Validate()).Message);

					AppSettings.SMTPConfiguration = new AppSettings.SmtpSettings { SmtpHost = "mail", SmtpPort = 0 };
					// Load reads the application settings again into the same object.
					c.Load();
					Assert.False(c.IsValid);
					Assert.Equal("SMTP Server Port", Assert.Throws<ValidationException>(() => c.Validate()).Message);

					AppSettings.SMTPConfiguration = new AppSettings.SmtpSettings { SmtpHost = "mail", SmtpPort = 25,
						EmailFrom = "a@b.c", Password = "pw", SmtpAuth = (int)SmtpAuthenticationMethod.Authenticate };
					c.Load();
					Assert.True(c.IsValid);
					c.Validate();
					Assert.Equal(SmtpAuthenticationMethod.Authenticate, c.Authentication);
					// With authentication on, the credential's user name is taken from EmailFrom.
					Assert.Equal("a@b.c", c.Credential.UserName);
				}
				finally
				{
					AppSettings.SMTPConfiguration = saved;
				}
			}
		}

		[Fact]
		public void POSAddInCredential_SaveAndLoad()
		{
			using (TestStore s = TestStore.Create())
			{
				boPOS2009AddIn bo = new boPOS2009AddIn(s.Context);
				bo.Load();
				// Saving an empty credential writes no row and leaves the user null.
				bo.Save();
				Assert.Equal(0L, Scalar(s, "SELECT COUNT(*) FROM SysAppData"));
				Assert.Null(bo.CredentialUser);

				bo.CredentialUser = "posuser";
				bo.CredentialPassword = "pospass";
				bo.Save();
				// Neither the user nor the password appears as plain text in the stored data, yet
				// a reopened context reads both back.
				string data = (string)Scalar(s, "SELECT Data FROM SysAppData WHERE ID = " + datPOSAddInCredential.KEY);
				Assert.DoesNotContain("posuser", data);
				Assert.DoesNotContain("pospass", data);
				boPOS2009AddIn bo2 = new boPOS2009AddIn(s.Reopen());
				bo2.Load();
				Assert.Equal("posuser", bo2.CredentialUser);
				Assert.Equal("pospass", bo2.CredentialPassword);

				bo2.CredentialUser = "";
				// Saving with an empty user leaves no data under the key, and a later load gives a
				// null user and password.
				bo2.Save();
				Assert.Null(Scalar(s, "SELECT Data FROM SysAppData WHERE ID = " + datPOSAddInCredential.KEY));
				boPOS2009AddIn bo3 = new boPOS2009AddIn(s.Reopen());
				bo3.Load();
				Assert.Null(bo3.CredentialUser);
				Assert.Null(bo3.CredentialPassword);
			}
		}
	}
}
