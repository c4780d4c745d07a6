/*
 * Handles suppliers: aoSupplier selects supplier rows through doSupplier and resolves a key to a
 * single supplier, and boSupplierList presents supplier rows as a list view built from the
 * tsSupplier table, with one borSupplierList per row.
 */
namespace MELDADEX.RMS.BO
{
    using System;
    using System.Data;
    using MELDADEX.APP.BO;
    using MELDADEX.APP.Common;
    using MELDADEX.APP.DB;
    using MELDADEX.RMS.Common;
    using MELDADEX.RMS.DB;

    public class aoSupplier : aoBase, IActionSelect, IActionGet
    {
        public aoSupplier(ISessionContext ctx) : base(ctx)
        {
        }

        public Object Select(Object query, Object rec, String key, String param)
        {
            return doSupplier.Select(DefaultScope, (rrTableQuery)query, ParamEncoder.DecodeKey(key), param);
        }

        public Object Get(String key, String param)
        {
            Int32 id;
            String code;
            Int32? match;
            dorSupplier rec;
            SqlDatabaseScope dbs = DefaultScope;

            // An ID key is decoded directly; otherwise mode 0 looks up the Code column exactly and
            // any other mode loosely.
            match = ParamEncoder.EvaluateKey(key, out code);

            if (!match.HasValue)
                id = ParamEncoder.DecodeKey(code);
            else
            {
                switch (match.Value)
                {
                    case 0:

                        id = Helper.FindRecordKeyExact(dbs, "Supplier", "ID", code, "Code");

                        break;

                    default:

                        id = Helper.FindRecordKeyLoose(dbs, "Supplier", "ID", code, "Code");

                        break;
                }
            }

            // An ID of 0 means no match, and a found ID whose record cannot be loaded also returns
            // null.
            if (id == 0)
                return null;

            rec = DataAccess<doSupplier>().Get(dbs, id);

            if (rec == null)
                return null;

            return new doaSupplier(rec);
        }
    }

    public class boSupplierList : boListView<borSupplierList, dorSupplierBase, aoSupplier>
    {
        public readonly ContextHelper CH = null;

        public boSupplierList(IBusinessContext ctx) : base(ctx)
        {
            CH = new ContextHelper(Context);
        }

        protected override rrTable GetTable()
        {
            return tsSupplier.Build(Context);
        }

        /// <summary>
        /// Each list row becomes a borSupplierList bound to this list.
        /// </summary>
        protected override borSupplierList CreateRec(dorSupplierBase dor)
        {
            return new borSupplierList(this, dor);
        }
    }
}
