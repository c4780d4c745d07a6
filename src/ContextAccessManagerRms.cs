/*
 * Tracks who is logged on to an RMS business context and whether that logon came with a network
 * credential. Each Logon overload works out a user ID, number, name, email and admin flag, then
 * passes them to the base Logon. The flag is true when the cashier holds administrator or manager
 * rights. The stored credential is the shared state: IsDirect reports whether one is held, and
 * ChangePassword writes only into it.
 */
using System;
using System.Net;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.Core;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
	public class ContextAccessManagerRms : ContextAccessManagerDesktop
	{
		private const int ROLE_ADMIN = 0;

		private NetworkCredential _credential;

		public ContextAccessManagerRms(IBusinessContext ctx)
			: base(ctx)
		{
		}

		private borCashiersEdit _cashierEdit;
		public borCashiersEdit _Cashier
		{
			get
			{
				return _cashierEdit;
			}
			set
			{
				_cashierEdit = value;
			}
		}

		private readonly boCashiers _cashiers;

		private dorCashiers _cashierRecord;
		private dorCashiers CashierRecord
		{
			get { return _cashierRecord; }
			set { _cashierRecord = value; }
		}
		public ContextAccessManagerRms(dorCashiers cashier, IBusinessContext ctx)
			: base(ctx)
		{
			// The cashier record has to be set before the lookup below, which reads its ID; the
			// full-mode edit object supplies the PrivilegesOptions used for the admin flag.
			CashierRecord = cashier;
			_cashiers = new boCashiers(ctx);
            _Cashier = _cashiers.Edit(CashierRecord.ID, borCashiersEditMode.Full);

            Logon(cashier.ID, cashier.Number, cashier.Name, cashier.EmailAddress, _Cashier.PrivilegesOptions.Administrator_Rights || _Cashier.PrivilegesOptions.Manager_Rights);
        }

		internal void Logon(MELDADEX.APP.Core.Shared.Contracts.IUser user, NetworkCredential credential)
		{
			if (user == null)
				throw new ArgumentNullException("user");

			_credential = credential;

            Logon(user.ID, user.Number, user.Name, user.EmailAddress, user.IsAdmin);
		}

		internal void Logon(NetworkCredential credential)
		{
			dorCashiers cashier = doCashiers.Login(((IDatabaseContext)Context).Database.DefaultScope, credential.UserName, credential.Password);
			// A null password on either side counts as empty, so a cashier with no password
			// accepts an empty credential password.
			if (cashier == null || (cashier.Password ?? "") != (credential.Password ?? ""))
				throw new PermissionException(ResAppText.Text("ERR_LOGIN_USER"));
			_credential = credential;
			CashierPrivileges rights = new CashierPrivileges { Privileges = cashier.Privileges };
			Logon(cashier.ID, cashier.Number, cashier.Name, cashier.EmailAddress, rights.Administrator_Rights || rights.Manager_Rights);
		}

		//Admin Login
		internal void Logon(bool hqAdmin)
		{
			// With the credential cleared, IsDirect is false and ChangePassword throws for this
			// logon.
			_credential = null;
            
            Logon(0, String.Empty, String.Empty, String.Empty, hqAdmin);
        }

		public override bool IsDirect
		{
			get { return _credential != null; }
		}

		public override void ChangePassword(string oldPassword, string newPassword)
		{
			if (_credential != null)
			{
				_credential.Password = newPassword;
				return;
			}

			throw new ValidationException(ResAppText.Text("ERR_INVALID_USER"));
		}
	}
}
