/*
 * Serves quantity discount rows through a select action. The query must be an rrTableQuery, and
 * the key is decoded to an integer before doQuantityDiscount.Select runs on the default scope. The
 * loQuantityDiscount lookup list reads its rows through this action.
 */
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO {
    public class aoQuantityDiscount : aoBase, IActionSelect {
        
        public aoQuantityDiscount(MELDADEX.APP.BO.ISessionContext ctx)
            :base(ctx) {
        }

        #region IActionSelect

        public object Select(object query, object rec, string key, string param) {
            return doQuantityDiscount.Select(DefaultScope, (rrTableQuery)query, ParamEncoder.DecodeKey(key), param);
        }

        #endregion
    }
}
