using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
    /// <summary>
    /// Data action for item messages. It handles list selection and single-record fetch by ID or by
    /// Title.
    /// </summary>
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
            int rid;
            string s = null;
            // EvaluateKey splits the key. Null means s holds an encoded ID, 0 means an exact Title
            // match, and any other value a loose Title match.
            int? i = ParamEncoder.EvaluateKey(key, ref s);
            if (i == null)
                rid = ParamEncoder.DecodeKey(s);
            else if (i == 0)
                rid = Helper.FindRecordKeyExact(DefaultScope, "ItemMessage", "ID", s, "Title");
            else
                rid = Helper.FindRecordKeyLoose(DefaultScope, "ItemMessage", "ID", s, "Title");
            // Zero means no match, so null is returned without reading the record.
            if (rid == 0)
                return null;
            return DataAccess<doItemMessage>().Get(DefaultScope, rid);
        }

        #endregion

    }
}
