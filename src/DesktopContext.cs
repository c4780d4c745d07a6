/*
 * Holds the per-session RMS database context: the SQL connection, caches, dictionaries, schema and
 * command managers, and the access and proxy objects. The connection-string constructor detects
 * whether the database is an HQ or store database and records that, with the database version, in
 * storage. It also creates an access manager with no cashier. Logon checks the cashier's
 * credential, password reset flag and rights, then replaces the proxy and access manager with ones
 * bound to that cashier. It then writes a time card and raises session events. The cashier field
 * is shared by Logon, CashierDetails and PasswordResetFlag and holds whichever cashier was looked
 * up last.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using MELDADEX.APP.Common;
using MELDADEX.APP.Core.Shared;
using MELDADEX.APP.Core;
using MELDADEX.APP.BO;
using MELDADEX.APP.DB;
using MELDADEX.APP.Core.Shared.Models;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
	public class DesktopContext : BusinessContextBase, ISessionContext, IContextLogon
	{
		private const int TypeStore = 1;
		private const int TypeHQ = 2;
		private const string AreaName = "RMS";

		private DatabaseProxy _proxy;
		public ContextAccessManagerRms _access;
		private SqlDatabase _db;
		private ContextCacheManager _cache;
		private ContextDataManager _storage;
		private DictionaryManager _dict;
		private TableSchemaManager _tabs;
		private DataCommandManager _cmds;
		private MiniCache _user;
		private ContextDescriptor _desc;
		private bool StoreAdmin;

		public dorCashiers cashier;

		public DesktopContext()
		{
			// Only this flag is set here; every manager field stays null, so Proxy and Access
			// throw on a context built this way.
			StoreAdmin = true;
		}

		// identifies the store admin (client only) release
		public bool StartAsStoreAdmin
		{
			get { return StoreAdmin; }
		}

		public DesktopContext(string connectionString,
			bool skipTableCheck = false)
		{
			_db = new SqlDatabase(connectionString);
			var dbs = _db.DefaultScope;

			var rmsType = 0;
			// HQConfiguration is checked first, so a database holding both tables is treated as
			// HQ; with skipTableCheck the type stays 0 and the version stays empty.
			if (!skipTableCheck)
			{
				if (Helper.TableExists(dbs, "HQConfiguration"))
					rmsType = TypeHQ;
				else if (Helper.TableExists(dbs, "Configuration"))
					rmsType = TypeStore;
				else
					throw new Exception(ResAppText.Text("ERR_DATA_INVALID"));
			}

			var version = string.Empty;
			if (!skipTableCheck)
				version = RmsHelper.DatabaseVersion(dbs, rmsType == TypeHQ);

			_desc = new ContextDescriptor(rmsType, AreaName);
			_dict = new DictionaryManager(this);
			_tabs = new TableSchemaManager(this);
			_cache = new ContextCacheManager(this);
			_storage = new ContextDataManager(this);
			_cmds = new DataCommandManager();

			_user = MiniCacheManager.Create("UCACHE", 20, 10);

			// aoCustomer.Get reads this DescriptorRms back from storage on every customer fetch.
			_storage.Add(new DescriptorRms(rmsType == TypeHQ, version));

			_proxy = new DatabaseProxy(this);
			_access = new ContextAccessManagerRms(this);
			_appSession = ((ApplicationSession)ServiceProvider.Instance.GetObject(typeof(ApplicationSession)));
		}

		public IActionManager Proxy
		{
			get
			{
				if (_proxy == null)
					throw new Exception(ResAppText.Text("ERR_INVALID_CONTEX"));
				return _proxy;
			}
		}

		public ContextAccessManager Access
		{
			get
			{
				if (_access == null)
					throw new Exception(ResAppText.Text("ERR_INVALID_CONTEX"));
				return _access;
			}
		}

		public ContextDescriptor Descriptor { get{ return _desc; } }
		public SqlDatabase Database { get { return _db; } }

		public ContextCacheManager Cache { get { return _cache; } }
		public ContextDataManager Storage { get { return _storage; } }
		public DictionaryManager Dictionary { get{ return _dict; } }
		public TableSchemaManager TableSchema { get { return _tabs; } }
		public DataCommandManager DataCommand { get{ return _cmds; } }
		public IMiniCache UserCache { get{ return _user; } }

		public void Clear()
		{
			// An exception from any step silently skips the steps after it, so later managers may
			// keep their contents.
			try
			{
				_user.Flush();
				_cmds.Clear();
				_cache.Clear();
				_storage.Clear();
				_dict.Clear();
				_tabs.Clear();
			}
			catch
			{
			}
		}

		public bool LogonEnabled
		{
			get { return true; }
		}

		public bool PasswordResetFlag
		{
			get
			{
                // Before any cashier has been looked up, a reset is reported as required.
                if (cashier == null)
                    return true;
				return cashier.PasswordResetFlag;
			}
		}
		// get cashier details from database
		public List<string> CashierDetails(NetworkCredential credential)
		{
			try
			{
				cashier = doCashiers.Login(Database.DefaultScope,
				credential.UserName, credential.Password);

				if (cashier == null)
					throw new LoginFailedException(ResAppText.Text("ERR_LOGIN_USER"));

				// Callers read these six values by position: password change date, failed logon
				// attempts, number, password, inactive flag, ID.
				return new List<string>{
					Convert.ToString(cashier.PasswordChangedDate),
					Convert.ToString(cashier.FailedLogonAttempts),
					Convert.ToString(cashier.Number),
					Convert.ToString(cashier.Password),
					Convert.ToString(cashier.Inactive),
					Convert.ToString(cashier.ID)
				};
			}
			catch (Exception)
			{
				throw;
			}
		}
		public DataTable PasswordconfigDetails()
		{
			return doCashiers.PasswordconfigDetails(this.Database.ConnectionString);
		}

		public void updateFailedLogonAttemptsAfterLockOutPeriod()
		{
			doCashiers.updateFailedLogonAttemptsAfterLockOutPeriod(this.Database.ConnectionString);
		}

		public void updateCashier (string NUMBER, string Password, bool updateFailedLogonAttempts, int intFailedLogonAttempts)
		{
			// With the flag false, the password and reset flag are saved and the change is
			// broadcast; with it true, only the failed attempt count is written.
			if (!updateFailedLogonAttempts)
			{
                doCashiers.updatePasswordResetFlag(NUMBER, Password, this.Database.ConnectionString);
				UpdateGlobalCashierPassword(NUMBER, Password);
                
				return;
			}
             doCashiers.updateFailedLogonAttempts(NUMBER, this.Database.ConnectionString, intFailedLogonAttempts);
		}

		public void UpdateGlobalCashierPassword(string NUMBER, string Password)
		{            
			//local variables
			recCashiers rec = null; 
			// The cashier is found with the given number and password, so if Login matches nothing
			// no event is raised.
			dorCashiers stored = doCashiers.Login(Database.DefaultScope,NUMBER,Password);
			if (stored != null)
			{
				rec = new recCashiers();
                rec.ID = stored.ID;
                rec.HQID = stored.HQID;
				rec.LastUpdated = DateTime.Now;
				rec.Number = stored.Number;
				rec.StoreID = stored.StoreID;
				rec.Name = stored.Name;
				rec.FloorLimit = stored.FloorLimit;
				rec.ReturnLimit = stored.ReturnLimit;
				rec.CashDrawerNumber = stored.CashDrawerNumber;
				rec.SecurityLevel = stored.SecurityLevel;
				rec.Privileges = stored.Privileges;
				// An empty password is kept empty rather than encrypted.
				rec.Password = string.IsNullOrEmpty(Password) ? string.Empty : Cryptographer.Encrypt(Password);
				rec.EmailAddress = stored.EmailAddress;
				rec.FailedLogonAttempts = stored.FailedLogonAttempts;
				rec.MaxOverShortAmount = stored.MaxOverShortAmount;
				rec.MaxOverShortPercent = stored.MaxOverShortPercent;
				rec.OverShortLimitType = stored.OverShortLimitType;
				rec.Telephone = stored.Telephone;
				rec.PasswordResetFlag = stored.PasswordResetFlag;
				rec.Inactive = stored.Inactive;
				// Both timestamps use the current local time, since the password has just changed.
				rec.PasswordChangedDate = DateTime.Now;
				rec.POSTaskpad = stored.POSTaskpad;
				rec.TaskpadName = stored.TaskpadName;
				_appSession.RaiseEvent_onCashierEditedAfter(rec);
			}
		}
        ApplicationSession _appSession;
		public void Logon(NetworkCredential credential)
		{
			if (credential == null)
				throw new ArgumentNullException("credential");

			cashier = doCashiers.Login(Database.DefaultScope,
			credential.UserName, credential.Password);

			if (cashier == null)
				throw new PermissionException(ResAppText.Text("ERR_LOGIN_USER-"));

			// The store ID comes from the application configuration, replacing whatever the lookup
			// returned.
			cashier.StoreID = ApplicationSession.Configuration.StoreID;

			// Passing requires either both passwords empty or the stored password equal to the
			// given one exactly, case included.
			if (!(string.IsNullOrEmpty(credential.Password) && string.IsNullOrEmpty(cashier.Password) ? true : cashier.Password.Equals(credential.Password, StringComparison.Ordinal)))
				throw new MessageException(ResAppText.Text("ERR_LOGIN_USER"));

			//This message would be displayed, if password expired flag is true for a cashier.
			if (cashier.PasswordResetFlag)
				throw new ValidationException(ResAppText.Text("MSG_CASHIER_PASSRESETFLAG"));
			// The new access manager logs the cashier on in its constructor and loads the edit
			// object whose privileges are checked next.
			_proxy = new DatabaseProxy(this);

			_access = new ContextAccessManagerRms(cashier, this);
			
			// Logon is refused only when ManagerRoleID is 0 and the cashier has neither manager
			// nor administrator rights.
			if (_access.ManagerRoleID == 0 && (!_access._Cashier.PrivilegesOptions.Manager_Rights &&
				(!_access._Cashier.PrivilegesOptions.Administrator_Rights)))
			{
				throw new PermissionException(
					ResAppText.Text("MSG_MANAGERPERMISSION"));
			}
			// The profile recorded on the time card is Administrator for manager or administrator
			// rights or one specific ManagerRoleID value, and Cashier otherwise.
			string LoginType;
			if (_access._Cashier.PrivilegesOptions.Manager_Rights ||
				_access._Cashier.PrivilegesOptions.Administrator_Rights ||
				(_access.ManagerRoleID == -91933321))
				LoginType = "Administrator";
			else
				LoginType = "Cashier";

			DateTime timeIn = DateTime.Now;
			// The returned ID and the same timeIn go into the event model, so listeners see the
			// time card as stored.
			int timecardId = doCashiers.SaveTimeCard(Database.ConnectionString, cashier, LoginType, AppSettings.Regiter.Number, timeIn);

			TimeCardModel model = new TimeCardModel()
			{
				RegisterID = Helper.FindRecordKeyExact(this.Database.ConnectionString, "Register", "ID", MELDADEX.APP.Core.Shared.AppSettings.Regiter.Number.ToString(), "Number"), 
				CashierID = cashier.ID, 
                StoreID = ApplicationSession.Configuration.StoreID,
                ID = timecardId,
				CashierProfile = LoginType, 
				TimeIn = timeIn
			};
			_appSession.RaiseEvent_onTimeCardAddedAfter(model);
		}

		public bool LoggedIn
		{
			// Also true right after the connection-string constructor, which creates both objects.
			get { return _proxy != null && _access != null; }
		}

		ContextApplicationManager IBusinessContextBase.Application
		{
			get { return Application; }
		}
	}
}
