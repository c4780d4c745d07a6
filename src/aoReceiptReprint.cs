/*
 * Resolves receipt reprint lookups. Select passes a table query on with its decoded key, and Get
 * turns an encoded ID or a code into an RRMPS_AccountHistory key and then loads that row. Both
 * calls pass the data layer a version flag taken from the stored descriptor.
 */
using MELDADEX.APP.DB;
using MELDADEX.APP.BO;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
  public class aoReceiptReprint : aoBase, IActionSelect, IActionGet
  {
	  int versionNumber
	  {
		  get
		  {
			  DescriptorRms descriptor = ((BusinessContext)Context).Storage.Read<DescriptorRms>();
					
					// A descriptor Number of 3 or more gives 1, and anything lower gives 0. For
					// example, 2 gives 0 and 5 gives 1.
					if (descriptor.Number >= 3)
						return 1;

					return 0;
		  }
	  }
	  public aoReceiptReprint(ISessionContext ctx)
	    : base(ctx)
	  {
	  }

	  public object Select(object query, object rec, string key, string param)
	  {
		    return doReceiptReprint.Select(DefaultScope, (rrTableQuery)query, 
		      ParamEncoder.DecodeKey(key), param,versionNumber);
	  }

	  public object Get(string key, string param)
	  {
		  SqlDatabaseScope scope = DefaultScope;

		    int actkey = 0;
		    string code = null;
		    // A null result means code holds an encoded ID. 0 asks for an exact match on code, and any
		    // other value asks for a loose one.
		    int? match = ParamEncoder.EvaluateKey(key, ref code);
		    if (match == null)
		      actkey = ParamEncoder.DecodeKey(code);
		    else if (match == 0)
		      actkey = Helper.FindRecordKeyExact(scope, "RRMPS_AccountHistory", "ID", code, "ID");
		    else
		      actkey = Helper.FindRecordKeyLoose(scope, "RRMPS_AccountHistory", "ID", code, "ID");

		    // A key of zero counts as not found, so the method returns null and makes no data
		    // read.
		    if (actkey == 0)
		      return null;

		    dorReceiptReprint dor = DataAccess<doReceiptReprint>().Get(scope, actkey,versionNumber);
		    return dor == null ? null : new doaReceiptReprint(dor);
	  }
  }
}
