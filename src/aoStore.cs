using MELDADEX.APP.DB;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.RMS.Common;
using RMS = MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
	using RMS = MELDADEX.RMS.DB;
	//  ----------------------------------------------------------------
	/// <summary>
	/// Application operator class
	/// Select() - Implementation of IActionSelect - </summary>
	/// <remarks>
	/// The select method takes a query descriptor and the key value arguments 
	/// and returns matching read-only data list.</remarks>
	public class aoStore : aoBase, IActionSelect
	{
		/// <summary>
		/// Class constructor</summary>
		public aoStore(ISessionContext ctx) : base(ctx)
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
			// The context must be a BusinessContext or the cast throws.
			BusinessContext ctx = (BusinessContext)Context;
			var desc = ctx.Storage.Read<DescriptorRms>();
			// When the stored descriptor's Number is 3 or more, Select returns null instead of a
			// list.
			if (desc.Number >= 3)
				return null;
			return RMS.doStore.Select(DefaultScope,
				(rrTableQuery)query, ParamEncoder.DecodeKey(key), param);
		}

	}
}
