/*
 * Serves tender rows through a select action. The query is cast to rrTableQuery and the key is
 * decoded to an integer before both go to doTender.Select on the default scope.
 */
using MELDADEX.APP.BO;
using MELDADEX.APP.DB;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO {
    public class aoTender : aoBase, IActionSelect {

        public aoTender(MELDADEX.APP.BO.ISessionContext ctx)
            : base(ctx) {
        }

        #region IActionSelect

        public object Select(object query, object rec, string key, string param) {
            return doTender.Select(DefaultScope, (rrTableQuery)query, ParamEncoder.DecodeKey(key), param);
        }

        #endregion
    }
}
