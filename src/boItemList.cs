/*
 * Shows items as a read-only list view: boItemList takes its table definition from tsItem and
 * wraps each dorItemBase row in a borItemList, which exposes the row's fields and can ask the list
 * to resync it.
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

    public class boItemList : boListView<borItemList, dorItemBase, aoItem>
    {
        public readonly ContextHelper CH = null;

        public boItemList(IBusinessContext ctx) : base(ctx)
        {
            CH = new ContextHelper(Context);
        }

        protected override rrTable GetTable()
        {
            return tsItem.Build(Context);
        }

        protected override borItemList CreateRec(dorItemBase dor)
        {
            return new borItemList(this, dor);
        }
    }

    public class borItemList : borBaseRO<dorItemBase>, IRecordResync, borItemBase
    {
        private boItemList _parent = null;

        internal borItemList(boItemList parent, dorItemBase rec)
        {
            // A parent is required since Resync goes through it.
            if (parent == null)
                throw new ArgumentNullException("parent");
            _parent = parent;
            RecordInit(rec);
        }

        /// <summary>
        /// The lookup code and name are the item lookup code and description, as for item classes.
        /// </summary>
        public String LookupCode => REC.ItemLookupCode;
        public String LookupName => REC.Description;
        public override Int32 ID => REC.ID;
        public Int32 HQID => REC.HQID;
        public DateTime LastUpdated => REC.LastUpdated;
        public String ItemLookupCode => REC.ItemLookupCode;
        public String Description => REC.Description;
        public String SubDescription1 => REC.SubDescription1;
        public String SubDescription2 => REC.SubDescription2;
        public String SubDescription3 => REC.SubDescription3;
        public String BinLocation => REC.BinLocation;
        public ItemType ItemType => REC.ItemType;
        public Boolean Inactive => REC.Inactive;
        public Decimal Price => REC.Price;
        public Decimal Cost => REC.Cost;
        /// <summary>
        /// Quantity minus the committed quantity; for example 10 with 3 committed gives 7.
        /// </summary>
        public Double Quantity => REC.Quantity - REC.QuantityCommitted;
        public Int32 DepartmentID => REC.DepartmentID;
        public Int32 CategoryID => REC.CategoryID;
        /// <summary>
        /// The result comes from the parent list's Resync.
        /// </summary>
        public Boolean Resync() => _parent.Resync(this);
    }
}
