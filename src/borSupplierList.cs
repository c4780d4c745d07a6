/*
 * Represents one row of a supplier list as a read-only view over dorSupplierBase. It exposes the
 * same properties as borSupplier but never loads anything itself. Each row keeps the
 * boSupplierList that created it, and Resync hands the row back to that list.
 */
using System;

using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
    public class borSupplierList : borBaseRO<dorSupplierBase>, IRecordResync, borSupplierBase, ILookupable, IRecord {

        /// <summary>
        /// Requires a parent, because Resync goes through it. The record is not checked for null
        /// here.
        /// </summary>
        internal borSupplierList(boSupplierList parent, dorSupplierBase rec) {
            if (parent == null)
                throw new ArgumentNullException("parent");
            _parent = parent;
            RecordInit(rec);
        }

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

        /// <summary>
        /// LookupCode and LookupName return Code and Name, the same values as borSupplier.
        /// </summary>
        public string LookupCode {
            get { return REC.Code; }
        }

        public string LookupName {
            get { return REC.Name; }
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
        /// Each address getter reads REC.Address, so a row without an address throws
        /// NullReferenceException here.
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

        /// <summary>
        /// Delegates to the owning list, passing this row, and returns its result.
        /// </summary>
        public bool Resync() {
            return _parent.Resync(this);
        }

        private boSupplierList _parent;
    }
}
