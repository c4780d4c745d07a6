/*
 * Serves item requests: Select passes a table query to doItem, Get turns a key into an item ID and
 * wraps the loaded record, and Post saves a posted record inside a transaction. A key is either a
 * numeric ID or a code looked up in the item lookup codes and then in the aliases, exactly or
 * loosely. Before an update, Validate checks that the code is unique and links the item to its
 * supplier when the record's parameters ask for it.
 */
namespace MELDADEX.RMS.BO
{
    using System;
    using MELDADEX.RMS.DB;
    using MELDADEX.RMS.Common;
    using MELDADEX.APP.DB;
    using MELDADEX.APP.BO;

    public class aoItem : aoBase, IActionSelect, IActionGet, IActionPost
    {
        private const Int32 ParamValidateCode = 1;
        private const Int32 ParamLinkSupplier = 2;

        public aoItem(ISessionContext ctx) : base(ctx)
        {
        }

        public Object Select(Object query, Object rec, String key, String param)
        {
            return doItem.Select(DefaultScope, (rrTableQuery)query, ParamEncoder.DecodeKey(key), param, DataLevel);
        }

        public Object Get(String key, String param)
        {
            Int32 id;
            String code;
            Int32? match;
            dorItem rec;
            SqlDatabaseScope dbs = DefaultScope;

            // When no match mode comes back, code is decoded as a numeric ID; otherwise mode 0
            // looks up exactly and any other mode loosely.
            match = ParamEncoder.EvaluateKey(key, out code);

            if (!match.HasValue)
                id = ParamEncoder.DecodeKey(code);
            else
            {
                switch (match.Value)
                {
                    case 0:

                        id = Helper.FindRecordKeyExact(dbs, "Item", "ID", code, "ItemLookupCode");

                        // An ID of 0 means the lookup code did not match, so the alias table is
                        // searched next and its ItemID column is returned.
                        if (id == 0)
                            id = Helper.FindRecordKeyExact(dbs, "Alias", "ItemID", code, "Alias");

                        break;

                    default:

                        id = Helper.FindRecordKeyLoose(dbs, "Item", "ID", code, "ItemLookupCode");

                        if (id == 0)
                            id = Helper.FindRecordKeyLoose(dbs, "Alias", "ItemID", code, "Alias");

                        break;
                }
            }

            if (id == 0)
                return null;

            rec = DataAccess<doItem>().Get(dbs, id, DataLevel);

            if (rec == null)
                return null;

            return new doaItem(rec);
        }

        public Object Post(Object rec, String key, String param)
        {
            doaItem doa = null;
            SqlDatabaseScope dbs;

            if (rec == null)
                throw new ArgumentNullException("record");

            // Both branches share one transaction, which is committed only after the branch
            // returns without throwing.
            using (dbs = BeginTran())
            {
                // An empty key means a full record update that returns the saved wrapper; a
                // non-empty key expects a dorItemBase, and Post then returns null.
                if (String.IsNullOrEmpty(key))
                {
                    doa = UpdateRecord(dbs, (doaItem)rec);
                }
                else
                    UpdateBase(dbs, (dorItemBase)rec);
                dbs.Commit();
            }
            return doa;
        }

        private void UpdateBase(SqlDatabaseScope scope, dorItemBase record)
        {
            if (record == null)
                throw new ArgumentNullException("record");
        }

        private doaItem UpdateRecord(SqlDatabaseScope scope, doaItem record)
        {
            if (record == null || record.REC == null)
                throw new ArgumentNullException("record");

            // Validation runs first in the same scope, so its uniqueness checks and any supplier
            // link insert happen before the item row is updated.
            Validate(scope, record.REC);
            DataAccess<doItem>().Update(scope, record.REC, DateTime.Now, false, true, DataLevel);
            return record;
        }

        private void Validate(SqlDatabaseScope scope, dorItem record)
        {
            String fieldName;
            dorSupplierList slrec = null;

            if (record == null)
                throw new ArgumentNullException("record");

            if (record.GetParam(ParamValidateCode))
            {
                fieldName = MELDADEX.RMS.Common.rhItem.Field.ItemLookupCode;

                // The code must be unique among items other than this one, since its own ID is
                // excluded, and among item classes and aliases, where no ID is excluded.
                Helper.TestUniqueCode(scope, "Item", "ItemLookupCode", fieldName, record.ItemLookupCode, record.ID);
                Helper.TestUniqueCode(scope, "ItemClass", "ItemLookupCode", fieldName, record.ItemLookupCode, 0);
                Helper.TestUniqueCode(scope, "Alias", "Alias", fieldName, record.ItemLookupCode, 0);
            }

            // A supplier link row for this item and supplier is inserted only when none exists
            // yet; a SupplierID of 0 skips the step.
            if (record.GetParam(ParamLinkSupplier) && record.SupplierID != 0)
            {
                slrec = DataAccess<doSupplierList>().Get(scope, record.ID, record.SupplierID);

                if (slrec == null)
                {
                    slrec = new dorSupplierList
                    {
                        ItemID = record.ID,
                        SupplierID = record.SupplierID
                    };
                    DataAccess<doSupplierList>().Insert(scope, slrec);
                }
            }
        }

        /// <summary>
        /// Entry point for callers that already hold a scope; unlike UpdateRecord it passes their
        /// test and concurrency flags through.
        /// </summary>
        public void Update(SqlDatabaseScope scope, dorItem dor, Boolean test, Boolean concurrency)
        {
            this.Validate(scope, dor);
            DataAccess<doItem>().Update(scope, dor, DateTime.Now, test, concurrency, DataLevel);
        }

        /// <summary>
        /// Descriptor numbers below 3 give data level 0 and all others give 1; for example 2 gives
        /// 0 and 3 gives 1.
        /// </summary>
        private Int32 DataLevel => ((BusinessContext)Context).Storage.Read<DescriptorRms>().Number < 3 ? 0 : 1;
    }
}
