using MELDADEX.APP.BO;
using MELDADEX.RMS.DB;
using MELDADEX.RMS.Common;

namespace MELDADEX.RMS.BO
{
    /// <summary>
    /// Encapsulates a business object for the object borItem.
    /// </summary>
    public class boItem :
        boBaseRecord<borItemEdit, dorItem, aoItem>
    {
        /// <summary>
        /// a utility object to help work with the global context
        /// </summary>
        public readonly ContextHelper CH;

        /// <summary>
        /// ctor
        /// </summary>
        public boItem(IBusinessContext ctx)
            : base(ctx)
        {
            CH = new ContextHelper(Context);
        }

        /// <summary>
        /// Never returns null: when no record is found, an empty borItem built from the ID and mode
        /// is returned instead.
        /// </summary>
        public borItem GetSafe(int ID, borItemViewMode mode)
        {
            // distinct between an error condition and no record found
            borItem item = Get(ID, mode);

            // \ return if ok
            if (item != null)
                return item;

            // return an empty object
            return new borItem(this, ID, mode);
        }

        public borItem Get(int ID, borItemViewMode mode)
        {
            // \ validate itemCode
            doaItem doa = (doaItem)GetRecord(ParamEncoder.EncodeKey(ID), EncodeMode(mode));

            // \ check the results
            if ((doa == null) || (doa.REC == null))
                return null;

            // \ create the object
            return new borItem(this, doa, mode);
        }

        public borItem Get(string key, bool exact, borItemViewMode mode)
        {
            // \ validate item Code
            doaItem doa = (doaItem)GetRecord(ParamEncoder.EncodeKey(key, exact), EncodeMode(mode));

            // \ check the results
            if ((doa == null) || (doa.REC == null))
                return null;

            // \ create the object
            return new borItem(this, doa, mode);
        }

        /// <summary>
        /// create a new instance
        /// </summary>
        /// <returns></returns>
        public borItemEdit Init()
        {
            // \ create the object
            return new borItemEdit(this);
        }

        /// <summary>
        /// Loads the item for editing, then b.Copy() clears its keys; returns null when the source
        /// item does not exist.
        /// </summary>
        public borItemEdit Copy(int ID, borItemEditMode mode)
        {
            // to abstract away code errors
            borItemEdit b = Edit(ID, mode);

            // then clear the keys
            if (b != null)
                b.Copy();

            // and return
            return b;
        }

        /// <summary>
        /// Returns null when the record is missing, so Copy can also return null.
        /// </summary>
        public borItemEdit Edit(int ID, borItemEditMode mode)
        {
            // \ validate itemCode
            doaItem doa = (doaItem)GetRecord(ParamEncoder.EncodeKey(ID), EncodeMode(mode));

            // \ check the results
            if ((doa == null) || (doa.REC == null))
                return null;

            // \ create the object
            return new borItemEdit(this, doa, mode);
        }

        /// <summary>
        /// Fails if the base check fails or the record is gone; b is then left unchanged. Otherwise
        /// b is overwritten with a fresh fetch using its current ID and Mode.
        /// </summary>
        internal bool ResyncRecord(borItemEdit b)
        {
            // \ basic stuff
            if (!base.ValidateResync(b))
                return false;

            // \ re-fetch the record
            doaItem doa = (doaItem)GetRecord(ParamEncoder.EncodeKey(b.ID), EncodeMode(b.Mode));

            // \ validate
            if ((doa == null) || (doa.REC == null))
                return false;

            // \ override
            b.Load(doa);

            // \ return okay
            return true;
        }

        /// <summary>
        /// Gives borItemEdit access to the base save within the assembly.
        /// </summary>
        internal void InternalUpdate(borItemEdit b)
        {
            base.UpdateCore(b);
        }

        private string EncodeMode(borItemViewMode mode)
        {
            string ret = "V";

            if (mode == borItemViewMode.Full)
                ret += "F";

            return ret;
        }

        /// <summary>
        /// Edit modes encode as "E" or "EF", a different prefix from the view modes "V" and "VF".
        /// </summary>
        private string EncodeMode(borItemEditMode mode)
        {
            string ret = "E";

            if (mode == borItemEditMode.Full)
                ret += "F";

            return ret;
        }
    }
}
