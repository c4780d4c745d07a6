/*
 * Provides item class access in two forms: boItemClass fetches one class by ID or by code and
 * wraps it as a borItemClass, while boItemClassList shows classes as a list view of
 * borItemClassList rows. Both fetches call GetRecord with an encoded key and a view parameter
 * built from the view mode, and a missing record gives null. Static Get helpers on borItemClass
 * obtain a boItemClass for a context from ObjectFactory before fetching.
 */
namespace MELDADEX.RMS.BO
{
    using System;
    using MELDADEX.APP.BO;
    using MELDADEX.APP.Common;
    using MELDADEX.APP.DB;
    using MELDADEX.APP.Core.Shared.Contracts;
    using MELDADEX.RMS.Common;
    using MELDADEX.RMS.DB;

    public class boItemClass : boBaseRecord<aoItemClass>
    {
        public readonly ContextHelper CH = null;

        public boItemClass(IBusinessContext ctx) : base(ctx)
        {
            CH = new ContextHelper(Context);
        }

        public borItemClass Get(Int32 ID, borItemClassViewMode mode)
        {
            // The ID is encoded into a key string; a null wrapper, or one without a record, means
            // nothing was found.
            doaItemClass doa = (doaItemClass)GetRecord(ParamEncoder.EncodeKey(ID), ViewParam(mode));

            if (doa == null || doa.REC == null)
                return null;
            return new borItemClass(this, doa, mode);
        }

        public borItemClass Get(String key, Boolean exact, borItemClassViewMode mode)
        {
            // exact is encoded into the key with the code and chooses whether the code must match
            // fully.
            doaItemClass doa = (doaItemClass)GetRecord(ParamEncoder.EncodeKey(key, exact), ViewParam(mode));

            if (doa == null || doa.REC == null)
                return null;
            return new borItemClass(this, doa, mode);
        }

        /// <summary>
        /// Base mode sends "V" and Component mode "VC"; any mode other than Component also gives
        /// "V".
        /// </summary>
        private String ViewParam(borItemClassViewMode mode)
        {
            String p = "V";

            switch (mode)
            {
                case borItemClassViewMode.Component:

                    p += "C";

                    break;
            }
            return p;
        }
    }

    public class borItemClass : borBaseRO<dorItemClass>, borItemClassBase
    {
        private borItemClassViewMode _mode = borItemClassViewMode.Base;
        private boItemClass _parent = null;

        internal borItemClass(boItemClass parent, doaItemClass doa, borItemClassViewMode mode)
        {
            if (parent == null)
                throw new ArgumentNullException("parent");
            // Both the wrapper and its record are required; only the wrapper's REC is kept.
            if (doa == null || doa.REC == null)
                throw new ArgumentNullException("record");
            _parent = parent;
            _mode = mode;
            RecordInit(doa.REC);
        }

        /// <summary>
        /// The lookup code and name map to the item lookup code and the description.
        /// </summary>
        public String LookupCode => REC.ItemLookupCode;
        public String LookupName => REC.Description;
        public override Int32 ID => REC.ID;
        public Int32 HQID => REC.HQID;
        public String ItemLookupCode => REC.ItemLookupCode;
        public String Description => REC.Description;
        public ItemClassType ClassType => REC.ClassType;
        public Byte Dimensions => REC.Dimensions;
        public String Title1 => REC.Title1;
        public String Title2 => REC.Title2;
        public String Title3 => REC.Title3;

        /// <summary>
        /// Each static Get fetches a boItemClass for the context from ObjectFactory and forwards to
        /// its instance Get.
        /// </summary>
        public static borItemClass Get(IBusinessContext ctx, Int32 ID, borItemClassViewMode mode) => ((boItemClass)ObjectFactory.GetObject(typeof(boItemClass), ctx)).Get(ID, mode);
        public static borItemClass Get(IBusinessContext ctx, String key, Boolean exact, borItemClassViewMode mode) => ((boItemClass)ObjectFactory.GetObject(typeof(boItemClass), ctx)).Get(key, exact, mode);
    }

    public class boItemClassList : boListView<borItemClassList, dorItemClassBase, aoItemClass>
    {
        public readonly ContextHelper CH = null;

        public boItemClassList(IBusinessContext ctx) : base(ctx)
        {
            CH = new ContextHelper(Context);
        }

        protected override rrTable GetTable()
        {
            // The column layout comes from tsItemClass for this context.
            return tsItemClass.Build(Context);
        }

        protected override borItemClassList CreateRec(dorItemClassBase dor)
        {
            return new borItemClassList(this, dor);
        }
    }

    /// <summary>
    /// Row of the item class list, with the same fields as borItemClass plus Resync through its
    /// parent list.
    /// </summary>
    public class borItemClassList : borBaseRO<dorItemClassBase>, IRecordResync, borItemClassBase
    {
        private boItemClassList _parent = null;

        internal borItemClassList(boItemClassList parent, dorItemClassBase rec)
        {
            if (parent == null)
                throw new ArgumentNullException("parent");
            _parent = parent;
            RecordInit(rec);
        }

        public String LookupCode => REC.ItemLookupCode;
        public String LookupName => REC.Description;
        public override Int32 ID => REC.ID;
        public Int32 HQID => REC.HQID;
        public String ItemLookupCode => REC.ItemLookupCode;
        public String Description => REC.Description;
        public ItemClassType ClassType => REC.ClassType;
        public Byte Dimensions => REC.Dimensions;
        public String Title1 => REC.Title1;
        public String Title2 => REC.Title2;
        public String Title3 => REC.Title3;
        public Boolean Resync() => _parent.Resync(this);
    }
}
