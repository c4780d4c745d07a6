/*
 * Edits, lists and views account type records. borAccountTypeEdit holds one dorAccountType: a new
 * one starts in the Added state in Full mode, and an existing one comes from a doaAccountType. Its
 * setters write the record and register each change under a group number and field name.
 * CopyRecord fills it from a recAccountTypeUpdate, and Update, Delete and Resync hand the object
 * to its boAccountType parent. boAccountTypeList builds its table from tsAccountType and wraps
 * each row as a borAccountTypeList, a read-only view that deletes or resyncs itself through the
 * list.
 */
using System;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
    public class borAccountTypeEdit : borBase<dorAccountType>, IRecordDelete, borAccountTypeBase
    {
        borAccountTypeEditMode _mode;
        boAccountType _parent;
        /// <summary>
        /// Creates a blank record marked Added, which is the state CopyRecord checks to choose the
        /// new-record path. Such objects always get Full mode.
        /// </summary>
        internal borAccountTypeEdit(boAccountType parent)
        {
            if (parent == null)
                throw new ArgumentNullException("parent");

            _parent = parent;
            _mode = borAccountTypeEditMode.Full;
            Init();

            dorAccountType rec = new dorAccountType();
            rec.RecState = DataRecState.Added;
            this.RecordInit(rec);
        }
        internal borAccountTypeEdit(boAccountType parent, doaAccountType doa, borAccountTypeEditMode mode)
        {
            if (parent == null)
                throw new ArgumentNullException("parent");
            if (doa == null || doa.REC == null)
                throw new ArgumentNullException("record");
            _parent = parent;
            _mode = mode;
            Init();

            RecordInit(doa);
        }
        private void Init()
        {
        }

        internal void RecordInit(doaAccountType doa)
        {
            this.RecordInit(doa.REC);
        }
        /// <summary>
        /// Replaces the held record with the one in the incoming data, after converting that data
        /// to a doaAccountType. ObjectExtract works the other way, wrapping RecordPack's result in
        /// a new doaAccountType.
        /// </summary>
        protected override void ObjectSynch(object dat, string key)
        {
            doaAccountType doa = ConvertExt.ObjectToClass<doaAccountType>(dat);
            this.RecordInit(doa.REC);
        }
        protected override object ObjectExtract(string key)
        {
            return new doaAccountType(RecordPack());
        }
        /// <summary>
        /// Turns the loaded record into a new one: its changes are reset to the Added state and its
        /// ID is cleared to 0, matching a blank record from the parameterless constructor.
        /// </summary>
        internal void Duplicate()
        {
            REC.ResetChanges(DataRecState.Added);
            REC.ID = 0;
        }
        #region Record access 

        public borAccountTypeEditMode Mode
        {
            get { return _mode; }
        }
        internal boAccountType Parent
        {
            get { return _parent; }
        }
        public override bool HasChanges()
        {
            return base.HasChanges();
        }

        protected override void RecordBuild()
        {
        }

        public override int ID
        {
            get { return REC.ID; }
        }
        /// <summary>
        /// Description registers its change under group 1, most other setters register under group
        /// 0, and GracePeriod registers by name only.
        /// </summary>
        public String Description
        {
            get { return REC.Description; }
            set
            {
                REC.Description = value;
                RegisterChange(1, "Description");
            }
        }
        public Int32 DateDueType
        {
            get { return REC.DateDueType; }
            set
            {
                REC.DateDueType = value;
                RegisterChange(0, "DateDueType");
            }
        }
        public Int32 GracePeriod
        {
            get { return REC.GracePeriod; }
            set
            {
                REC.GracePeriod = value;
                RegisterChange("GracePeriod");
            }
        }
        public Decimal MinimumFinanceCharge
        {
            get { return REC.MinimumFinanceCharge; }
            set
            {
                REC.MinimumFinanceCharge = value;
                RegisterChange(0, "MinimumFinanceCharge");
            }
        }
        public Decimal AnnualInterestRate
        {
            get { return REC.AnnualInterestRate; }
            set
            {
                REC.AnnualInterestRate = value;
                RegisterChange(0, "AnnualInterestRate");
            }
        }
        public Int32 ApplyFinanceChargesOnFinanceCharges
        {
            get { return REC.ApplyFinanceChargesOnFinanceCharges; }
            set
            {
                REC.ApplyFinanceChargesOnFinanceCharges = value;
                RegisterChange(0, "ApplyFinanceChargesOnFinanceCharges");
            }
        }
        public Decimal MinimumPayment
        {
            get { return REC.MinimumPayment; }
            set
            {
                REC.MinimumPayment = value;
                RegisterChange(0, "MinimumPayment");
            }
        }
        public String Code
        {
            get { return REC.Code; }
            set
            {
                REC.Code = value;
                RegisterChange(0, "Code");
            }
        }
        /// <summary>
        /// HQID has no setter; only CopyRecord on a new record writes it, straight into REC.
        /// </summary>
        public Int32 HQID
        {
            get { return REC.HQID; }
            
        }
        protected override bool EnableFieldChange
        {
            get
            {
                return true;
            }
        }
        
        protected override void RecordBeforeUpdate()
        {
           
        }
        /// <summary>
        /// Update, Delete and Resync all pass this object to the parent boAccountType, which does
        /// the work.
        /// </summary>
        public void Update()
        {
            Parent.Update(this);
        }
        public void Delete()
        {
            Parent.Delete(this);
        }
        public bool Resync()
        {
            return Parent.Resync(this);
        }
        #endregion

        #region Extended Operations

        public IAccountTypeRecord GetRecord()
        {
            return REC.GetRecord();
        }

        /// <summary>
        /// The record state picks the path: an Added record takes every value, while an existing
        /// one takes only the values that differ.
        /// </summary>
        public void CopyRecord(recAccountTypeUpdate rec)
        {
            if (rec == null)
                throw new ArgumentNullException("rec");

            if (REC.RecState == DataRecState.Added)
            {
                CopyRecordToNew(rec);
            }
            else
            {
                CopyRecordToExisting(rec);
            }
        }

        /// <summary>
        /// Each field is set through its property only when it differs, so an unchanged value
        /// registers no change. Example: if only Code differs, just the Code setter runs and one
        /// change is registered. HQID is not copied on this path.
        /// </summary>
        private void CopyRecordToExisting(recAccountTypeUpdate rec)
        {
            if(this.Description != rec.Description)
                this.Description = rec.Description;

            if(this.DateDueType != rec.DateDueType)
                this.DateDueType = rec.DateDueType;

            if(this.GracePeriod != rec.GracePeriod)
                this.GracePeriod = rec.GracePeriod; 

            if(this.MinimumFinanceCharge != rec.MinimumFinanceCharge)
                this.MinimumFinanceCharge = rec.MinimumFinanceCharge;

            if(this.AnnualInterestRate != rec.AnnualInterestRate)
                this.AnnualInterestRate = rec.AnnualInterestRate; 

            if(this.ApplyFinanceChargesOnFinanceCharges != rec.ApplyFinanceChargesOnFinanceCharges)
                this.ApplyFinanceChargesOnFinanceCharges = rec.ApplyFinanceChargesOnFinanceCharges; 

            if(this.MinimumPayment != rec.MinimumPayment)
                this.MinimumPayment = rec.MinimumPayment; 

            if(this.Code != rec.Code)
                this.Code = rec.Code; 
        }

        /// <summary>
        /// Description goes through its setter only when it is non-empty, so a null or empty value
        /// leaves it untouched. The other values, HQID included, are written straight into REC and
        /// skip the setters, so the single RegisterChange(null) at the end is the only change
        /// registration they get.
        /// </summary>
        private void CopyRecordToNew(recAccountTypeUpdate rec)
        {
            if (string.IsNullOrEmpty(rec.Description) == false)
                this.Description = rec.Description;

            REC.DateDueType = rec.DateDueType; 

            REC.GracePeriod = rec.GracePeriod; 
            REC.MinimumFinanceCharge = rec.MinimumFinanceCharge;
            REC.AnnualInterestRate = rec.AnnualInterestRate; 
            REC.ApplyFinanceChargesOnFinanceCharges = rec.ApplyFinanceChargesOnFinanceCharges;
            REC.MinimumPayment = rec.MinimumPayment;
            REC.Code = rec.Code;
            REC.HQID = rec.HQID; 
            
            RegisterChange(null); 

        }


        #endregion

        #region Analytics

        /// <summary>
        /// Gets a boAccountType for the context from ObjectFactory and returns its Edit result for
        /// the ID and mode, which may be null.
        /// </summary>
        public static borAccountTypeEdit Edit(IBusinessContext ctx, Int32 ID, borAccountTypeEditMode mode)
        {
            return ((boAccountType)ObjectFactory.GetObject(typeof(boAccountType), ctx)).Edit(ID, mode);
        }
        #endregion
    }

    public class boAccountTypeList : boListView<borAccountTypeList, dorAccountTypeBase, aoAccountType>
    {
        public readonly ContextHelper CH;

        public boAccountTypeList(IBusinessContext ctx)
            : base(ctx)
        {
            CH = new ContextHelper(Context);
        }

        /// <summary>
        /// Allows every access type.
        /// </summary>
        public override bool AccessOK(AccessTokenType access)
        {
            return true; 
        }
        /// <summary>
        /// The list's column layout comes from tsAccountType for the current context. CreateRec
        /// wraps each loaded row so it can delete or resync itself through this list.
        /// </summary>
        protected override rrTable GetTable()
        {
            return tsAccountType.Build(Context); 
        }
        protected override borAccountTypeList CreateRec(dorAccountTypeBase dor)
        {
            return new borAccountTypeList(this, dor);
        }        
    }
    /// <summary>
    /// Read-only view whose properties read straight from the row it was built with.
    /// </summary>
    public class borAccountTypeView : borBaseRO<dorAccountTypeBase>, borAccountTypeBase
    {
        internal borAccountTypeView(dorAccountTypeBase rec)
        {
            RecordInit(rec);
        }
        public override int ID
        {
            get { return REC.ID; }
        }
        #region Rec Access
        public String Description
        {
            get { return REC.Description; }
        }
        public Int32 DateDueType
        {
            get { return REC.DateDueType; }
        }
        public Int32 GracePeriod
        {
            get { return REC.GracePeriod; }
        }
        public Decimal MinimumFinanceCharge
        {
            get { return REC.MinimumFinanceCharge; }
        }
        public Decimal AnnualInterestRate
        {
            get { return REC.AnnualInterestRate; }
        }
        public Int32 ApplyFinanceChargesOnFinanceCharges
        {
            get { return REC.ApplyFinanceChargesOnFinanceCharges; }
        }
        public Decimal MinimumPayment
        {
            get { return REC.MinimumPayment; }
        }
        public String Code
        {
            get { return REC.Code; }
        }
        public int HQID
        {
            get { return REC.HQID; }
        }
        #endregion
    }
    /// <summary>
    /// A list row: Delete and Resync pass the row to the boAccountTypeList it came from, and the
    /// constructor requires that list to be non-null.
    /// </summary>
    public class borAccountTypeList : borAccountTypeView, IRecordDelete, IRecordResync
    {
        boAccountTypeList _parent;
        internal borAccountTypeList(boAccountTypeList parent, dorAccountTypeBase rec)
            : base(rec)
        {
            if (parent == null)
                throw new ArgumentNullException("parent");
            _parent = parent;
        }
        public void Delete()
        {
            _parent.Delete(this);
        }
        public bool Resync()
        {
            return _parent.Resync(this);
        }
    }
}
