/*
 * Holds an item for editing on behalf of a boItem parent; it is either created as a new taxable
 * record in the Added state or loaded from a fetched doaItem. ObjectSynch and ObjectExtract move
 * the record in and out as doaItem wrappers, and Update and Resync hand the object back to the
 * parent to save or reload.
 */
namespace MELDADEX.RMS.BO
{
    using System;
    using MELDADEX.RMS.Common;
    using MELDADEX.RMS.DB;
    using MELDADEX.APP.DB;
    using MELDADEX.APP.BO;
    using MELDADEX.APP.Common;
    using MELDADEX.APP.Core.Shared.Contracts;

    public class borItemEdit : borItemEditBase
    {
        private borItemEditMode _mode = borItemEditMode.Full;
        private boItem _parent = null;

        internal borItemEdit(boItem parent)
        {
            if (parent == null)
                throw new ArgumentNullException("parent");
            _parent = parent;
            _mode = borItemEditMode.Full;
            RecordInit(new dorItem()
            {
                RecState = DataRecState.Added,
                Taxable = true
            });
        }

        internal borItemEdit(boItem parent, doaItem doa, borItemEditMode mode)
        {
            if (parent == null)
                throw new ArgumentNullException("parent");
            if (doa == null || doa.REC == null)
                throw new ArgumentNullException("record");
            _parent = parent;
            _mode = mode;
            Load(doa);
        }

        internal void Load(doaItem doa)
        {
            RecordInit(doa.REC);
        }

        protected override void ObjectSynch(object dat, string key)
        {
            // Incoming data is converted to doaItem, and its record replaces the current one.
            RecordInit(dat.ObjectToClass<doaItem>().REC);
        }

        protected override object ObjectExtract(string key)
        {
            // The RecordPack output is wrapped back into a doaItem for sending.
            return new doaItem(RecordPack());
        }

        /// <summary>
        /// Turns the loaded item into a new one: changes are reset to Added, the ID is cleared to 0
        /// and the lookup code is emptied, so the copy carries neither the identity nor the code of
        /// its source.
        /// </summary>
        internal void Copy()
        {
            REC.ResetChanges(DataRecState.Added);
            REC.ID = 0;
            REC.ItemLookupCode = String.Empty;
        }

        protected override ContextHelper CH => _parent.CH;
        public boItem Parent => _parent;
        public borItemEditMode Mode => _mode;

        public override Boolean HasChanges()
        {
            return base.HasChanges();
        }

        protected override Boolean EnableFieldChange => true;
        public void Update() => _parent.InternalUpdate(this);
        public Boolean Resync() => _parent.ResyncRecord(this);
        public static borItemEdit Edit(IBusinessContext ctx, Int32 ID, borItemEditMode mode) => ((boItem)ObjectFactory.GetObject(typeof(boItem), ctx)).Edit(ID, mode);
    }
}
