using MELDADEX.APP.DB;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.RMS.Common;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
	/************************************************************************
	*                                                                       *
	*                  CUSTOM BUSINESS IMPLEMENTATION CLASS                 *
	*                               boToken                                 *
	*                                                                       *
	************************************************************************/
	/// <summary>The business class is used to operate on a single 
	/// borToken instance.</summary>
	/// <seealso cref="borToken"/>
	public class boToken : boBaseRecord<aoTokenList>
	{
		/// <summary>Context helper instance</summary>
		public readonly ContextHelper CH;

		/// <summary>Class constructor</summary>
		public boToken(IBusinessContext ctx) : base(ctx) { CH = new ContextHelper(Context); }

		/// <param name="ID">Record ID</param>
		public borToken Get(int ID, borTokenViewMode mode)
		{
			// The view mode is passed as "V" or "VF" next to the encoded ID, so the operator can
			// tell a plain read from a full read.
			var doa = (doaTokenList)GetRecord(ParamEncoder.EncodeKey(ID), EncodeMode(mode));
			// A missing record gives null rather than an exception, so callers must check the
			// result.
			if (doa == null || doa.REC == null)
				return null;
			return new borToken(this, doa, mode);
		}


		/// <param name="key">User interface key</param>
		/// <param name="exact">Indicates that key matching is to be exact</param>
		public borToken Get(string key, bool exact, borTokenViewMode mode)
		{
			var doa = (doaTokenList)GetRecord(ParamEncoder.EncodeKey(key, exact), EncodeMode(mode));
			if (doa == null || doa.REC == null)
				return null;
			return new borToken(this, doa, mode);
		}


		/// <summary>
		/// Encode mode
		/// </summary>
		private string EncodeMode(borTokenViewMode mode)
		{
			// Any mode other than Full yields "V"; Full yields "VF".
			var param = "V";
			if (borTokenViewMode.Full == mode)
				param += "F";
			return param;
		}
	}
}
