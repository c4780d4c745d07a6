/*
 * Serves cashier login data as select and post actions. Select passes the decoded key and a flag
 * for DescriptorRms.Number being at least 3 to doLoginCashier.Select. Post keeps the cashier's
 * login alias inside one transaction.
 */
using System;
using System.Linq;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;
using MELDADEX.RMS.Common;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
	public class aoLoginCashier : aoBase, IActionSelect, IActionPost
	{
		public aoLoginCashier(ISessionContext ctx)
			: base(ctx)
		{
		}

		#region Cashier Action Methods

		public object Select(object query, object rec, string key, string param)
		{
			return doLoginCashier.Select(DefaultScope, (rrTableQuery)query,
				ParamEncoder.DecodeKey(key),
				Context.Storage.Read<DescriptorRms>().Number >= 3);
		}

		public object Post(object rec, string key, string param)
		{
			if (rec == null) throw new ArgumentNullException("record");

			dorLoginCashier dor = (dorLoginCashier)rec;

			using (SqlDatabaseScope scope = BeginTran())
			{
				// maintaining login alisas for the operator

				recLoginAlias alias = new recLoginAlias();
				alias.Type = 1;
				alias.ID = dor.ID;
				alias.SID = null;
				alias.LoginID = dor.LoginID;
				// A LoginID of 0 deletes the alias; any other value inserts one with type 1 and no
				// SID.
				if (alias.LoginID == 0) DataAccess<doLoginAlias>().Delete(scope, alias);
				else DataAccess<doLoginAlias>().Insert(scope, alias);

				scope.Commit();
			}

			// This runs only after the commit, so it is skipped if the transaction throws.
			dor.AcceptChanges();
			return dor;
		}

		#endregion
	}
}
