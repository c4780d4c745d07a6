/*
 * Serves department rows through a select action. The query is cast to rrTableQuery and the key is
 * decoded to an integer before both go to doDepartment.Select.
 */
using MELDADEX.APP.BO;
using MELDADEX.APP.DB;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO {
	public class aoDepartment : aoBase, IActionSelect {
		
		public aoDepartment(ISessionContext ctx)
			:base(ctx) {
		}

		#region IActionSelect

		public object Select(object query, object rec, string key, string param) {
			return doDepartment.Select(DefaultScope, (rrTableQuery)query, ParamEncoder.DecodeKey(key), param);
		}

		#endregion
	}
}
