/*
 * Defines item message records in two forms that share one read-only base. boItemMessageList
 * describes a blank ItemMessage table and wraps each row in borItemMessageList, which can resync
 * through its list. boItemMessage loads one message by encoded ID or key and wraps it in
 * borItemMessage. borItemMessage's static helpers get a boItemMessage from ObjectFactory and
 * forward to it.
 */
using System;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
    public abstract class borItemMessageBase : borBaseRO<dorItemMessage>,ILookupable, IRecord {

        override public int ID {
            get { return REC.ID; }
        }

        /// <summary>
        /// For lookups, Title serves as the code and the message text as the name.
        /// </summary>
        public string LookupCode {
            get { return REC.Title; }
        }

        public string LookupName {
            get { return REC.Message; }
        }

        public int HQID {
            get { return REC.HQID; }
        }

        public string Title {
            get { return REC.Title; }
        }

        public string Message {
            get { return REC.Message; }
        }

        public short AgeLimit {
            get { return REC.AgeLimit; }
        }
    }

    public class boItemMessageList : boListView<borItemMessageList, dorItemMessage, aoItemMessage> {

        #region string Utils

        public readonly ContextHelper CH;

        public boItemMessageList(IBusinessContext ctx)
            : base(ctx) {
            CH = new ContextHelper(Context);
        }

        #endregion

        /// <summary>
        /// Describes the table behind the list. It passes the ItemMessage name, the table name from
        /// rhItemMessage, and the ID and Title column names.
        /// </summary>
        protected override MELDADEX.APP.DB.rrTable GetTable() {
            return
                MELDADEX.APP.DB.TableSchema.Blank(
                    "ItemMessage",
                    MELDADEX.RMS.Common.rhItemMessage.TableName,
                    "ID",
                    "Title");
        }

        /// <summary>
        /// Wraps each row with this list as its parent, which Resync relies on.
        /// </summary>
        protected override borItemMessageList CreateRec(dorItemMessage dor) {
            return new borItemMessageList(this, dor);
        }
    }

    public class borItemMessageList : borItemMessageBase, IRecordResync {

        /// <summary>
        /// Checks only the parent; the record is passed to RecordInit without a null test.
        /// </summary>
        internal borItemMessageList(boItemMessageList parent, dorItemMessage rec) {
            if (parent == null)
                throw new ArgumentNullException("parent");
            _parent = parent;
            RecordInit(rec);
        }

        /// <summary>
        /// Hands this row to its list and returns the list's result.
        /// </summary>
        public bool Resync() {
            return _parent.Resync(this);
        }

        private boItemMessageList _parent;
    }

    public class boItemMessage : boBaseRecord<aoItemMessage> {

        #region string Utils

        public readonly ContextHelper CH;

        public boItemMessage(IBusinessContext ctx)
            : base(ctx) {
            CH = new ContextHelper(Context);
        }
        #endregion

        public borItemMessage Get(int ID) {
            // The ID is encoded into a key. No view-mode argument is passed, and a missing record
            // gives null.
            dorItemMessage dor = (dorItemMessage)GetRecord(ParamEncoder.EncodeKey(ID), null);
            return (dor == null) ? null : new borItemMessage(this, dor);
        }

        public borItemMessage Get(string key, bool exact) {
            // The key and the exact flag are encoded together, and a missing record also gives
            // null.
            dorItemMessage dor = (dorItemMessage)GetRecord(ParamEncoder.EncodeKey(key, exact), null);
            return (dor == null) ? null : new borItemMessage(this, dor);
        }
    }

    public class borItemMessage : borItemMessageBase {

        /// <summary>
        /// Unlike the list row, this constructor rejects a null record as well as a null parent.
        /// </summary>
        internal borItemMessage(boItemMessage parent, dorItemMessage dor) {
            if (parent == null)
                throw new ArgumentNullException("parent");
            if (dor == null)
                throw new ArgumentNullException("record");
            _parent = parent;
            RecordInit(dor);
        }

        public static borItemMessage Get(IBusinessContext ctx, int ID) {
            // The as cast gives null if the factory returns another type, which makes the next
            // call throw NullReferenceException.
            boItemMessage bo = ObjectFactory.GetObject(typeof(boItemMessage), ctx) as boItemMessage;
            return bo.Get(ID);
        }

        public static borItemMessage Get(IBusinessContext ctx, string key, bool exact) {
            boItemMessage bo = ObjectFactory.GetObject(typeof(boItemMessage), ctx) as boItemMessage;
            return bo.Get(key, exact);
        }

        private boItemMessage _parent;
    }
}
