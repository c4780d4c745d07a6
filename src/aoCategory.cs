/*
 * Serves category rows through a select action. The query is cast to rrTableQuery, so any other
 * type throws InvalidCastException, and the key is decoded to an integer. Both go to
 * doCategory.Select on the default scope.
 */
using MELDADEX.APP.Common;
using MELDADEX.APP.BO;
using MELDADEX.APP.DB;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO {
	public class aoCategory : aoBase, IActionSelect  {

		public aoCategory(MELDADEX.APP.BO.ISessionContext ctx)
			: base(ctx) {
		}

        #region IActionSelect

        public object Select(object query, object rec, string key, string param) {
            return doCategory.Select(DefaultScope, (rrTableQuery)query, ParamEncoder.DecodeKey(key), param);
        }

        #endregion
    }
}
