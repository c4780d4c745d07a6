/*
 * Serves item messages through two actions. Select passes a table query and a decoded key to
 * doItemMessage.Select. Get first turns its key into a record ID, either by decoding it or by
 * searching the Title column, and then loads that single record.
 */
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
    public class aoItemMessage : aoBase, IActionSelect, IActionGet {

        public aoItemMessage(MELDADEX.APP.BO.ISessionContext ctx)
            : base(ctx) {
        }

        #region IActionSelect

        public object Select(object query, object rec, string key, string param) {
            return doItemMessage.Select(DefaultScope, (rrTableQuery)query, ParamEncoder.DecodeKey(key), param);
        }

        #endregion

        #region IActionGet

        public object Get(string key, string param) {
            // Stays unset until one of the three branches below fills it.
            int id;
            string code = null;
            // EvaluateKey splits the key. Null means code holds an encoded ID, 0 means an exact Title
            // match, and any other value a loose Title match.
            int? match = ParamEncoder.EvaluateKey(key, ref code);
            if (match == null)
                id = ParamEncoder.DecodeKey(code);
            else if (match == 0)
                id = Helper.FindRecordKeyExact(DefaultScope, "ItemMessage", "ID", code, "Title");
            else
                id = Helper.FindRecordKeyLoose(DefaultScope, "ItemMessage", "ID", code, "Title");
            // An ID of 0 means nothing was found or decoded. The method then returns null without
            // calling the data layer, so callers must handle a null result.
            if (id == 0)
                return null;
            return DataAccess<doItemMessage>().Get(DefaultScope, id);
        }

        #endregion

    }
}
