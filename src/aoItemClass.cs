/*
 * Serves item class requests: Select forwards a table query to doItemClass, and Get turns a key
 * into a record ID and returns the loaded class wrapped in doaItemClass, or null.
 */
namespace MELDADEX.RMS.BO
{
    using System;
    using MELDADEX.RMS.DB;
    using MELDADEX.RMS.Common;
    using MELDADEX.APP.DB;
    using MELDADEX.APP.BO;
    using MELDADEX.APP.Common;
    using MELDADEX.APP.Core.Shared.Contracts;

    public class aoItemClass : aoBase, IActionSelect, IActionGet
    {
        public aoItemClass(ISessionContext ctx) : base(ctx)
        {
        }

        public Object Select(Object query, Object rec, String key, String param)
        {
            return doItemClass.Select(DefaultScope, (rrTableQuery)query, ParamEncoder.DecodeKey(key), param);
        }

        public Object Get(String key, String param)
        {
            Int32 id;
            String code;
            Int32? match;
            dorItemClass rec;
            SqlDatabaseScope dbs = DefaultScope;

            match = ParamEncoder.EvaluateKey(key, out code);

            // Keys without a match mode are numeric IDs; mode 0 matches the lookup code exactly
            // and any other mode loosely, and unlike item lookups no alias table is searched.
            if (!match.HasValue)
                id = ParamEncoder.DecodeKey(code);
            else
            {
                switch (match.Value)
                {
                    case 0:

                        id = Helper.FindRecordKeyExact(dbs, "ItemClass", "ID", code, "ItemLookupCode");

                        break;

                    default:

                        id = Helper.FindRecordKeyLoose(dbs, "ItemClass", "ID", code, "ItemLookupCode");

                        break;
                }
            }

            // An ID of 0 means no class matched.
            if (id == 0)
                return null;

            rec = DataAccess<doItemClass>().Get(dbs, id);

            if (rec == null)
                return null;

            return new doaItemClass(rec);
        }
    }
}
