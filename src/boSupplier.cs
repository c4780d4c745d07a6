/*
 * Loads a single supplier and exposes it as a read-only record. boSupplier encodes an ID, or a key
 * with an exact-match flag, and calls GetRecord with a view-mode key. It then wraps the returned
 * doaSupplier in borSupplier, which reads every field from the wrapped record. The static helpers
 * on borSupplier get a boSupplier from ObjectFactory and forward to it.
 */
using System;

using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
    public class boSupplier : boBaseRecord<aoSupplier> {

        #region string Utils

        public readonly ContextHelper CH;

        public boSupplier(IBusinessContext ctx)
            : base(ctx) {
            CH = new ContextHelper(Context);

        }

        #endregion

        #region Query methods

        public borSupplier Get(int ID, borSupplierViewMode mode) {
            // Returns null, rather than throwing, when either the container or its record is
            // missing.
            doaSupplier doa = (doaSupplier)GetRecord(ParamEncoder.EncodeKey(ID), ViewModeKey(mode));
            if (doa == null || doa.REC == null)
                return null;
            return new borSupplier(this, doa, mode);
        }

        public borSupplier Get(string key, bool exact, borSupplierViewMode mode) {
            // The key and the exact flag are encoded together into one parameter. The null
            // handling matches the ID overload.
            doaSupplier doa = (doaSupplier)GetRecord(ParamEncoder.EncodeKey(key, exact), ViewModeKey(mode));
            if (doa == null || doa.REC == null)
                return null;
            return new borSupplier(this, doa, mode);
        }

        #endregion

        /// <summary>
        /// Full mode gives "VF" and every other mode gives "V". This string is the second argument
        /// that both Get overloads pass to GetRecord.
        /// </summary>
        private string ViewModeKey(borSupplierViewMode vm) {
            string s = "V";
            if (vm == borSupplierViewMode.Full)
                s += "F";
            return s;
        }
    }

    public class borSupplier : borBaseRO<dorSupplier>, borSupplierBase, ILookupable, IRecord {

        #region Init

        /// <summary>
        /// Rejects a null parent and a container without a record. Only the inner record is kept
        /// through RecordInit, not the container itself.
        /// </summary>
        internal borSupplier(boSupplier parent, doaSupplier doa, borSupplierViewMode mode) {
            if (parent == null)
                throw new ArgumentNullException("parent");
            if (doa == null || doa.REC == null)
                throw new ArgumentNullException("record");

            _parent = parent;
            _viewMode = mode;
            RecordInit(doa.REC);
        }

        #endregion

        #region ILookupable

        /// <summary>
        /// LookupCode and LookupName return the supplier's Code and Name.
        /// </summary>
        public string LookupCode {
            get { return REC.Code; }
        }

        public string LookupName {
            get { return REC.Name; }
        }

        #endregion

        #region Properties

        override public int ID {
            get { return REC.ID; }
        }

        public int HQID {
            get { return REC.HQID; }
        }

        public DateTime LastUpdated {
            get { return REC.LastUpdated; }
        }

        public string Code {
            get { return REC.Code; }
        }

        public string Name {
            get { return REC.Name; }
        }

        public string Contact {
            get { return REC.Contact; }
        }

        public int CurrencyID {
            get { return REC.CurrencyID; }
        }

        /// <summary>
        /// Each address getter reads REC.Address, so a record whose Address is null makes these
        /// getters throw NullReferenceException.
        /// </summary>
        public string Address1 {
            get { return Address.Address1; }
        }

        public string Address2 {
            get { return Address.Address2; }
        }

        public string City {
            get { return Address.City; }
        }

        public string State {
            get { return Address.State; }
        }

        public string Zip {
            get { return Address.Zip; }
        }

        public string Country {
            get { return Address.Country; }
        }

        public string PhoneNumber {
            get { return Address.Phone; }
        }

        public string EMail {
            get { return Address.EMail; }
        }

        public recAddress Address {
            get { return REC.Address; }
        }

        #endregion

        #region Get

        public static borSupplier Get(IBusinessContext ctx, int ID, borSupplierViewMode mode) {
            // The as cast gives null if the factory returns another type, and the next line would
            // then throw NullReferenceException.
            boSupplier bo = ObjectFactory.GetObject(typeof(boSupplier), ctx) as boSupplier;
            return bo.Get(ID, mode);
        }

        /// <summary>
        /// Like the ID overload, but the key and exact flag are passed on to boSupplier.Get.
        /// </summary>
        public static borSupplier Get(IBusinessContext ctx, string key, bool exact, borSupplierViewMode mode) {
            boSupplier bo = ObjectFactory.GetObject(typeof(boSupplier), ctx) as boSupplier;
            return bo.Get(key, exact, mode);
        }

        #endregion

        /// <summary>
        /// Both are set once by the constructor.
        /// </summary>
        boSupplier _parent = null;
        borSupplierViewMode _viewMode;
    }
}
