using System;

using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
	/// <summary>
	/// Application data stored under a number (SysAppData), read and written through aoSysAppData.
	/// </summary>
	public class boSysAppData : boBaseObject<aoSysAppData>
	{
		public boSysAppData(IBusinessContext ctx)
			: base(ctx)
		{
		}

		/// <summary>The record stored under the number, or null when there is none.</summary>
		public recSysAppData Get(int number)
		{
			return (recSysAppData)BaseGet(ParamEncoder.EncodeKey(number));
		}

		public void Update(int number, recSysAppData rec)
		{
			if (rec == null) throw new ArgumentNullException("rec");
			BasePost(rec, ParamEncoder.EncodeKey(number), "U");
		}
	}

	/// <summary>
	/// Get gives the recSysAppData stored under the number that the key holds (null when none);
	/// Post stores the record under it.
	/// </summary>
	public class aoSysAppData : aoBase, IActionGet, IActionPost
	{
		public aoSysAppData(ISessionContext ctx)
			: base(ctx)
		{
		}

		public object Get(string key, string param)
		{
			return DataAccess<doSysAppData>().Get(DefaultScope, ParamEncoder.DecodeKey(key));
		}

		public object Post(object rec, string key, string param)
		{
			recSysAppData r = rec as recSysAppData;
			if (r == null) throw new ArgumentNullException("record");
			DataAccess<doSysAppData>().Update(DefaultScope, ParamEncoder.DecodeKey(key), r);
			return null;
		}
	}
}
