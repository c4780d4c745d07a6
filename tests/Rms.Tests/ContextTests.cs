/*
 * Checks how a desktop context classifies the database it opens, and how the builder and the
 * service context start on one. Each test opens a context on a throwaway database, either a
 * TestStore or a file from NewConnectionString. It then asserts the descriptor, the DescriptorRms
 * read from storage, or the exception raised.
 */
using System;
using System.IO;
using System.Security.Principal;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.Core;
using MELDADEX.APP.DB;
using MELDADEX.RMS.BO;
using Xunit;

namespace MELDADEX.RMS.Tests
{
	public class ContextTests
	{
		/// <summary>
		/// Each call makes a new file in the temp folder, so no two tests share a database. The
		/// setup script runs through a database that is disposed before the bare connection string
		/// is returned, so the context under test opens the file on its own.
		/// </summary>
		private static string NewConnectionString(string sql)
		{
			string file = Path.Combine(Path.GetTempPath(), "rms-" + Guid.NewGuid().ToString("N") + ".db");
			using (SqlDatabase db = new SqlDatabase("Data Source=" + file)) db.DefaultScope.Execute(sql);
			return "Data Source=" + file;
		}

		[Fact]
		public void OpenStoreHeadquartersOrInvalidDatabase()
		{
			using (TestStore s = TestStore.Create())
			{
				Assert.Equal(1, s.Context.Descriptor.ID);
				DescriptorRms rms = s.Context.Storage.Read<DescriptorRms>();
				Assert.Equal(2, rms.Number);
				Assert.False(rms.IsHQ);
			}

			// A database holding only an HQConfiguration table is expected to open as
			// headquarters, with descriptor ID 2 and IsHQ set. The store database from TestStore
			// gives ID 1 instead.
			DesktopContext hq = new DesktopContext(NewConnectionString("CREATE TABLE HQConfiguration (ID INTEGER PRIMARY KEY, DatabaseVersion TEXT); INSERT INTO HQConfiguration VALUES (1, '2.0.0.5');"));
			Assert.Equal(2, hq.Descriptor.ID);
			Assert.True(hq.Storage.Read<DescriptorRms>().IsHQ);

			// A database with neither configuration table is refused by the constructor, and the
			// message is the invalid-data text.
			Exception ex = Assert.Throws<Exception>(() => new DesktopContext(NewConnectionString("CREATE TABLE Other (ID INTEGER);")));
			Assert.Equal(ResAppText.Text("ERR_DATA_INVALID"), ex.Message);
		}

		[Fact]
		public void BuildChecksDatabaseRegistersModuleAndEndsInLicenceRefusal()
		{
			using (TestStore s = TestStore.Create())
			{
				// Build registers the inventory area and the module before the licence check
				// throws, so both are present after the exception. In the second case a database
				// version above the supported one fails earlier and leaves Modules empty.
				Assert.Throws<LicenseException>(() => new ContextBuilder().Build(s.Context));
				Assert.Contains(BasicAccessToken.Inventory, s.Context.Access.Areas);
				Assert.Contains(ContextBuilder.GetDescriptor(), s.Context.Application.Modules);
			}

			using (TestStore s = TestStore.Create("UPDATE Configuration SET DatabaseVersion = '9.1.0.0'"))
			{
				Exception ex = Assert.Throws<Exception>(() => new ContextBuilder().Build(s.Context));
				Assert.Contains("9", ex.Message);
				Assert.Empty(s.Context.Application.Modules);
			}
		}

		[Fact]
		public void ServiceContextOpensLoggedInSession()
		{
			using (TestStore s = TestStore.Create())
			{
				ServiceContext service = new ServiceContext(s.ConnectionString);
				Assert.NotNull(service.Context.Proxy);
				Assert.True(service.Context.Access.IsLogged);
				Assert.Same(service.Storage, service.Context.Storage);
				Assert.Equal(2, service.Context.Storage.Read<DescriptorRms>().Number);
				Assert.Equal(1, service.Descriptor.ID);
				// The session from the service context is already logged in and shares its
				// storage. GetContext with a plain generic identity is expected to throw
				// ArgumentNullException.
				Assert.Throws<ArgumentNullException>(() => service.GetContext(new GenericIdentity("clerk"), "token"));
			}
		}
	}
}
