/*
 * Resolves token list lookups the same way as the receipt reprint action, but against
 * PSAUTHTRANSACTION. Select passes the query and decoded key on, and Get turns a key or code into
 * a record key before wrapping the loaded row.
 */
using MELDADEX.APP.DB;
using MELDADEX.APP.BO;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
		public class aoTokenList : aoBase, IActionSelect, IActionGet
		{
		  public aoTokenList(ISessionContext ctx)
			: base(ctx)
		  {
		  }

		  public object Select(object query, object rec, string key, string param)
		  {
				return doTokenList.Select(DefaultScope, (rrTableQuery)query, 
					ParamEncoder.DecodeKey(key), param);
		  }

		  public object Get(string key, string param)
		  {
		  SqlDatabaseScope scope = DefaultScope;

			int actkey = 0;
			string code = null;
			// A null result means code is an encoded ID. 0 means an exact match and any other value a
			// loose match.
			int? match = ParamEncoder.EvaluateKey(key, ref code);
			if (match == null)
			  actkey = ParamEncoder.DecodeKey(code);
			else if (match == 0)
			  actkey = Helper.FindRecordKeyExact(scope, "PSAUTHTRANSACTION", "ID", code, "RECID");
			else
			  actkey = Helper.FindRecordKeyLoose(scope, "PSAUTHTRANSACTION", "ID", code, "RECID");

			// A zero key returns null before any data read.
			if (actkey == 0)
			  return null;

			dorTokenList dor = DataAccess<doTokenList>().Get(scope, actkey);
			return dor == null ? null : new doaTokenList(dor);
		  }
		}
}
