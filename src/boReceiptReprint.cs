/*
 * Loads single receipt reprint records read-only, by numeric ID or by key code. It sends "V", or
 * "VF" in Full mode, and offers no edit path.
 */
using System.Xml.Serialization;
using MELDADEX.APP.Common;
using MELDADEX.APP.BO;
using MELDADEX.APP.DB;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
  public class boReceiptReprint : boBaseRecord<aoReceiptReprint>
  {
		public readonly ContextHelper CH;
	  public boReceiptReprint(IBusinessContext ctx)
	    : base(ctx)
	  {
		  CH = new ContextHelper(Context);
	  }

	  public borReceiptReprint Get(int ID, borReceiptReprintViewMode mode)
	  {
		  doaReceiptReprint doa = (doaReceiptReprint)GetRecord(
		    ParamEncoder.EncodeKey(ID), 
		    EncodeMode(mode));

		    // Returns null when no data object or no REC comes back.
		    return (doa == null || doa.REC == null) ? null :
		      new borReceiptReprint(this, doa, mode);
	  }

	  public borReceiptReprint Get(string key, bool exact, borReceiptReprintViewMode mode)
	  {
		  // The exact flag travels inside the encoded key, not as a separate parameter.
		  doaReceiptReprint doa = (doaReceiptReprint)GetRecord(
		    ParamEncoder.EncodeKey(key, exact), 
		    EncodeMode(mode));

		    return (doa == null || doa.REC == null) ? null :
		      new borReceiptReprint(this, doa, mode);
	  }

	  /// <summary>
	  /// The mode param is "V", with "F" appended in Full mode, giving "VF".
	  /// </summary>
	  private string EncodeMode(borReceiptReprintViewMode mode)
	  {
		  string param = "V";
		  
		  if (mode == borReceiptReprintViewMode.Full)
		    param += "F";

		  return param;
	  }
  }
}
