/*
 * Serves customer lookups to the action layer: Select passes a UI table query and decoded key to
 * the customer data object, and Get resolves a key to a customer and wraps it.
 */
using System.Data;
using System.Linq;
using MELDADEX.APP.BO;
using MELDADEX.APP.DB;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
	public class aoCustomer : aoBase, IActionSelect, IActionGet
	{
		public aoCustomer(ISessionContext ctx)
			: base(ctx)
		{
		}

		#region IActionSelect Members

		public object Select(object query, object rec, string key, string param)
		{
			return doCustomer.Select(
				DefaultScope,
				(rrTableQuery)query, //UI command
				key.DecodeKey(),
				param);
		}

		#endregion

		#region IActionGet Members

		public object Get(string key, string param)
		{
			dynamic customerIDorUID;
			string code;
			// A null match means the key is an encoded ID or sync GUID; 0 means an exact
			// AccountNumber match; any other value means a loose match.
			int? match = ParamEncoder.EvaluateKey(key, out code);
			if (match == null)
				customerIDorUID = code.DecodeKeyIDOrSyncGuid();
			else if (match == 0)
				customerIDorUID = Helper.FindRecordKeyExact(
					DefaultScope, "Customer", 
					"ID", code, "AccountNumber");
			else
				customerIDorUID = Helper.FindRecordKeyLoose(
					DefaultScope, "Customer",
					"ID", code, "AccountNumber");

			// A resolved ID of 0 means no customer was found, so null is returned without a data
			// read.
			if (customerIDorUID is int && (int)customerIDorUID == 0)
				return (null);

			dorCustomer rec = DataAccess<doCustomer>().Get(DefaultScope, customerIDorUID,
				Context.Storage.Read<DescriptorRms>().Number);
			return rec == null ? null : new doaCustomer(rec);
		}

		public static dorCustomer Get(SessionContext ctx,
			SqlDatabaseScope dbs, int ID)
		{
			// Static form for callers that already hold a scope and numeric ID; it reads the same
			// DescriptorRms Number as Get.
			return ctx.DataAccess<doCustomer>().Get(
				dbs, ID,
				ctx.Storage.Read<DescriptorRms>().Number);
		}

		#endregion
	}
}
