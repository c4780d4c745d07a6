/*
 * Serves item tax rows through a select action. The query must be an rrTableQuery, and the key is
 * decoded to an integer ID before doItemTax.Select runs on the default scope.
 */
using MELDADEX.APP.BO;
using MELDADEX.APP.DB;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO {
	public class aoItemTax : aoBase, IActionSelect  {

		public aoItemTax(MELDADEX.APP.BO.ISessionContext ctx)
			: base(ctx) {
		}

        #region IActionSelect

        public object Select(object query, object rec, string key, string param) {
            return doItemTax.Select(DefaultScope, (rrTableQuery)query, ParamEncoder.DecodeKey(key), param);
        }

        #endregion
    }
}
