/*
 * Handles account types across three layers. aoAccountType runs the data actions: it selects a
 * list, gets one record by encoded ID or by an exact or loose description match, and posts an
 * update or delete inside a transaction. boAccountType turns IDs and keys into encoded requests
 * with a view or edit mode code, then wraps the results. borAccountType is the read-only view of
 * one record. A new record must carry a non-blank description that passes the uniqueness test on
 * the AccountType table before it is saved.
 */
using System;


using MELDADEX.APP.Core;
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;
using MELDADEX.APP.BO;
using MELDADEX.RMS.DB;
using MELDADEX.RMS.Common;
using MELDADEX.RMS.BO;


namespace MELDADEX.RMS.BO
{
    public class aoAccountType : aoBase, IActionSelect, IActionGet, IActionPost
    {
        public aoAccountType(ISessionContext ctx) : base(ctx)
        { 
        }

        public object Select(object query, object rec, string key, string param)
        {
            // The key arrives encoded and is decoded to an integer before the list query runs. The
            // query object must be an rrTableQuery, or the cast throws.
            return doAccountTypeList.Get(DefaultScope, (rrTableQuery)query,
                ParamEncoder.DecodeKey(key), param);
        }

        public object Get(string key, string param)
        {
            int id = 0;
            string code;
            int? match;
            dorAccountType rec;

            SqlDatabaseScope dbs = DefaultScope;

            // A null result means the key is an encoded ID. 0 means an exact match on Description,
            // and a positive value means a loose match. Negative values leave id at 0, so the
            // method returns null.
            match = ParamEncoder.EvaluateKey(key, out code);
            if (!match.HasValue)
                id = ParamEncoder.DecodeKey(code);
            else if (match == 0)
                id = Helper.FindRecordKeyExact(dbs, tsAccountType.Get, "ID", code, "Description");
            else if (match > 0)
                id = Helper.FindRecordKeyLoose(dbs, tsAccountType.Get, "ID", code, "Description");

            if (id == 0)
                return null;

            rec = DataAccess<doAccountType>().Get(dbs, id);

            if (rec == null)
                return null;

            return new doaAccountType(rec);
        }

        public object Post(object rec, string key, string param)
        {
            if (rec == null)
                throw new ArgumentNullException("record");

            doaAccountType doa = null;
            SqlDatabaseScope dbs = BeginTran();

            try
            {
                // A null or empty key means save. Any non-empty key means delete the record passed
                // in, and then the method returns null.
                if (string.IsNullOrEmpty(key))
                    doa = Update(dbs, (doaAccountType)rec);
                else
                    Delete(dbs, (dorAccountTypeBase)rec);

                // Commit is reached only if the update or delete did not throw. The scope is
                // disposed either way.
                dbs.Commit();
            }
            finally
            {
                if (dbs != null) dbs.Dispose();
            }

            return doa;
        }

        internal doaAccountType Update(SqlDatabaseScope dbs, doaAccountType doa)
        {
            dorAccountType rec;

            if (doa == null || doa.REC == null)
                throw new ArgumentNullException("record");

            rec = doa.REC;

            // new record validation

            if (rec.RecState == DataRecState.Added)
            {
                // Records in any state other than Added skip this blank check.
                if (string.IsNullOrEmpty(rec.Description))
                {
                    if (string.IsNullOrEmpty(rec.Description))
                        throw new ValidationException(ResAppText.ValueNotBlank(rhAccountType.Field.Description));
                }
                // Setting param 1 marks the record for the uniqueness test below, so every new
                // record gets tested.
                rec.SetParam(1);
            }

            // validate

            if (rec.GetParam(1))
            {
                // Checks the Description column of the AccountType table for this value, passing
                // the record's ID. Records without param 1 set skip this query.
                Helper.TestUniqueCode(dbs, "AccountType", "Description", rhAccountType.Field.Description, rec.Description, rec.ID);
            }

            // This saves through DataAccess Update, so it also covers records that already exist.
            DataAccess<doAccountType>().Update(dbs, doa);

            return doa;
        }

        private void Delete(SqlDatabaseScope dbs, dorAccountTypeBase rec)
        {
            DataAccess<doAccountType>().Delete(dbs, rec);
        }
    }

    public class boAccountType : boBaseRecord<borAccountTypeEdit,
            dorAccountType, aoAccountType>
    {
        public readonly ContextHelper CH;

        public boAccountType(IBusinessContext ctx) : base(ctx)
        {
            CH = new ContextHelper(Context);
        }

        // AccessOK

        public override bool AccessOK(AccessTokenType access)
        {
            return true;
        }

        // recordset iteration

        public borAccountType Get(int ID, borAccountTypeViewMode mode)
        {
            // The ID is encoded into a key and the mode into a code string, and both go to the
            // base class's GetRecord. For example, a Full view mode encodes as VF.
            return Get((doaAccountType)GetRecord(ParamEncoder.EncodeKey(ID), EncodeMode(mode)), mode);
        }

        public borAccountType Get(string key, bool exact, borAccountTypeViewMode mode)
        {
            // The exact flag is encoded into the key together with the text.
            return Get((doaAccountType)GetRecord(ParamEncoder.EncodeKey(key, exact), EncodeMode(mode)), mode);
        }

        /// <summary>
        /// A null fetch result, or a wrapper without a record, yields null instead of an exception,
        /// so callers must check the result.
        /// </summary>
        internal borAccountType Get(doaAccountType doa, borAccountTypeViewMode viewMode)
        {
            if (doa == null)
                return null;

            if (doa.REC == null)
                return null;

            return new borAccountType(this, doa, viewMode);
        }

        // business object implementation = edit mode

        public borAccountTypeEdit Init()
        {
            return new borAccountTypeEdit(this);
        }

        /// <summary>
        /// Loads the record in edit mode and calls Duplicate on it. Returns null when the ID is not
        /// found.
        /// </summary>
        public borAccountTypeEdit Copy(int ID, borAccountTypeEditMode mode)
        {
            borAccountTypeEdit bor = Edit(ID, mode);
            if (bor == null)
                return bor;

            bor.Duplicate();

            return bor;
        }

        public borAccountTypeEdit Edit(int ID, borAccountTypeEditMode mode)
        {
            doaAccountType doa = (doaAccountType)GetRecord(ParamEncoder.EncodeKey(ID), EncodeMode(mode));

            if (doa == null)
                return null;

            if (doa.REC == null)
                return null;

            return new borAccountTypeEdit(this, doa, mode);
        }

        // IRecordResync interface

        internal bool Resync(borAccountType rec)
        {
            // Re-reads with the same mode the view was created in, then reloads the same object in
            // place through DoaInit. False means the record could no longer be fetched.
            doaAccountType doa = (doaAccountType)GetRecord(ParamEncoder.EncodeKey(rec.ID), EncodeMode(rec.ViewMode));

            if (doa == null)
                return false;

            if (doa.REC == null)
                return false;

            rec.DoaInit(doa);

            return true;
        }

        // IRecordResync interface

        internal bool Resync(borAccountTypeEdit rec)
        {
            // Edit objects must first pass ValidateResync from the base class. When that fails,
            // nothing is fetched and false is returned.
            if (!ValidateResync(rec))
                return false;

            doaAccountType doa = (doaAccountType)GetRecord(ParamEncoder.EncodeKey(rec.ID), EncodeMode(rec.Mode));

            if (doa == null)
                return false;

            if (doa.REC == null)
                return false;

            rec.RecordInit(doa);

            return true;
        }

        // data layer support - IEditBase

        internal void Update(borAccountTypeEdit bor)
        {
            UpdateCore(bor);
        }

        internal void Delete(borAccountTypeEdit bor)
        {
            DeleteCore(bor);
        }

        internal doaAccountType Extract(borAccountTypeEdit bor)
        {
            return (doaAccountType)ExtractCore(bor, true, null);
        }

        /// <summary>
        /// A view mode encodes as V for any mode except Full and as VF for Full. The edit overload
        /// below gives E and EF in the same way.
        /// </summary>
        private string EncodeMode(borAccountTypeViewMode mode)
        {
            string code = "V";

            if (mode != borAccountTypeViewMode.Full)
                return code;

            return code + "F";
        }

        private string EncodeMode(borAccountTypeEditMode mode)
        {
            string code = "E";

            if (mode != borAccountTypeEditMode.Full)
                return code;

            return code + "F";
        }
    }

    public class borAccountType : borBaseRO<dorAccountType>, borAccountTypeBase
    {
        private boAccountType _parent;
        private borAccountTypeViewMode _mode;

        /// <summary>
        /// Both a parent and a wrapper that holds a record are required. The parent is kept for
        /// Resync, and the mode is kept so Resync fetches with the same view.
        /// </summary>
        internal borAccountType(boAccountType parent, doaAccountType doa, borAccountTypeViewMode mode)
            : base()
        {
            if (parent == null)
                throw new ArgumentNullException("parent");

            if (doa == null || doa.REC == null)
                throw new ArgumentNullException("record");

            _parent = parent;
            _mode = mode;
            DoaInit(doa);
        }

        /// <summary>
        /// Called by the constructor and by boAccountType.Resync, so a resync replaces the record
        /// this object reads from.
        /// </summary>
        internal void DoaInit(doaAccountType doa)
        {
            RecordInit(doa.REC);
        }

        internal borAccountTypeViewMode ViewMode
        {
            get { return _mode; }
        }

        // public interface

        public override int ID
        {
            get { return REC.ID; }
        }

        public string Description
        {
            get { return REC.Description; }
        }

        public int DateDueType
        {
            get { return REC.DateDueType; }
        }

        public int GracePeriod
        {
            get { return REC.GracePeriod; }
        }

        public decimal MinimumFinanceCharge
        {
            get { return REC.MinimumFinanceCharge; }
        }

        public decimal AnnualInterestRate
        {
            get { return REC.AnnualInterestRate; }
        }

        public int ApplyFinanceChargesOnFinanceCharges
        {
            get { return REC.ApplyFinanceChargesOnFinanceCharges; }
        }

        public decimal MinimumPayment
        {
            get { return REC.MinimumPayment; }
        }

        public string Code
        {
            get { return REC.Code; }
        }

        public int HQID
        {
            get { return REC.HQID; }
        }

        // IRecordResync interface

        public bool Resync()
        {
            return _parent.Resync(this);
        }

        // business object interface

        public IAccountTypeRecord GetRecord()
        {
            return REC.GetRecord();
        }

        public static borAccountType Get(IBusinessContext ctx, int ID, borAccountTypeViewMode mode)
        {
            // Gets the boAccountType for this context from ObjectFactory and forwards the call.
            // The cast assumes the factory returns that type.
            boAccountType bo = (boAccountType)ObjectFactory.GetObject(typeof(boAccountType), ctx);
            return bo.Get(ID, mode);
        }

        public static borAccountType Get(IBusinessContext ctx, string key, bool exact, borAccountTypeViewMode mode)
        {
            boAccountType bo = (boAccountType)ObjectFactory.GetObject(typeof(boAccountType), ctx);
            return bo.Get(key, exact, mode);
        }
    }
}
