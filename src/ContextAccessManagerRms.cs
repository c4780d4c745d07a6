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

		private borCashiersEdit _Cashiers;
		public borCashiersEdit _Cashier
		{
			get
			{
				return _Cashiers;
			}
			set
			{
				_Cashiers = value;
			}
		}

		private readonly boCashiers _objboCashiers;

		private dorCashiers _cashier_;
		private dorCashiers __cashier
		{
			get { return _cashier_; }
			set { _cashier_ = value; }
		}
		public ContextAccessManagerRms(dorCashiers cashier, IBusinessContext ctx)
			: base(ctx)
		{
			__cashier = cashier;
			_objboCashiers = new boCashiers(ctx);
            _Cashier = _objboCashiers.Edit(__cashier.ID, borCashiersEditMode.Full);

            var id = cashier.ID;
            var number = cashier.Number;
            var name = cashier.Name;
            var email = cashier.EmailAddress;
            var isAdmin = _Cashier.PrivilegesOptions.Administrator_Rights || _Cashier.PrivilegesOptions.Manager_Rights;

            Logon(id, number, name, email, isAdmin);
        }

		internal void Logon(MELDADEX.APP.Core.Shared.Contracts.IUser user, NetworkCredential credential)
		{
			if (user == null)
				throw new ArgumentNullException("user");

			_credential = credential;

            var id = user.ID;
            var number = user.Number;
            var name = user.Name;
            var email = user.EmailAddress;
            var isAdmin = user.IsAdmin;

            Logon(id, number, name, email, isAdmin);
		}

		internal void Logon(NetworkCredential credential)
		{
			dorCashiers cashier = doCashiers.Login(((IDatabaseContext)Context).Database.DefaultScope, credential.UserName, credential.Password);
			if (cashier == null || (cashier.Password ?? "") != (credential.Password ?? ""))
				throw new PermissionException(ResAppText.Text("ERR_LOGIN_USER"));
			_credential = credential;
			CashierPrivileges rights = new CashierPrivileges { Privileges = cashier.Privileges };
			Logon(cashier.ID, cashier.Number, cashier.Name, cashier.EmailAddress, rights.Administrator_Rights || rights.Manager_Rights);
		}

		//Admin Login
		internal void Logon(bool hqAdmin)
		{
			_credential = null;
            
            var id = 0;
            var number = String.Empty;
            var name = String.Empty;
            var email = String.Empty;
            var isAdmin = hqAdmin;

            Logon(id, number, name, email, isAdmin);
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
