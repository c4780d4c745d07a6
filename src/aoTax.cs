using MELDADEX.APP.DB;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.RMS.Common;
using DB = MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
	/// <summary>
	/// Application operator class
	/// Select() - Implementation of IActionSelect - </summary>
	/// <remarks>
	/// The select method takes a query descriptor and the key value arguments 
	/// and returns matching read-only data list.</remarks>
	public class aoTax : aoBase, IActionSelect
	{
		/// <summary>
		/// Class constructor</summary>
		public aoTax(ISessionContext ctx) : base(ctx)
		{
		}


		//  ------------------------------------------------------------
		/// <summary>
		/// Select - IActionSelect method</summary>
		/// <param name="query">Input select query/restrictions
		/// (typically rrTableQuery instance)</param>
		/// <param name="rec"></param>
		/// <param name="key">User interface object key</param>
		/// <param name="param">Binary encoded parameters</param>
		public object Select(object query, object rec, string key, string param)
		{
			// The key is decoded to an integer before the call. The query must be an rrTableQuery
			// or the cast throws.
			return DB.doTax.Select(DefaultScope,
				(rrTableQuery)query, ParamEncoder.DecodeKey(key), param);
		}

	}
}
