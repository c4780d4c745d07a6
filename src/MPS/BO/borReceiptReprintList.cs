/*
 * Wraps one receipt reprint row for the list in boReceiptReprintList and exposes its columns as
 * properties that read from the underlying record. The signature, device, amount, customer and
 * receipt-copy properties also write straight into that record. Resync hands the row back to the
 * owning list to be refreshed.
 */
using System;

using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.MPS.BO
{
    public class borReceiptReprintList : borBaseRO<dorReceiptReprintBase>, IRecordResync, borReceiptReprintBase, IRecord
    {
        private boReceiptReprintList _parent;

        /// <summary>
        /// Internal, so only code in this assembly, such as the list's CreateRec, creates rows. The
        /// parent is checked before RecordInit, so a row never exists without an owner to resync
        /// through.
        /// </summary>
        internal borReceiptReprintList(boReceiptReprintList parent, dorReceiptReprintBase rec) : base()
        {
            if (parent == null) throw new ArgumentNullException("parent");
            _parent = parent;
            RecordInit(rec);
        }

        public override int ID
        {
            get { return REC.ID; }
        }

        /// <summary>
        /// For searching, the lookup pair shows the account number as the code and the first name
        /// as the name. LookupName and FirstName therefore return the same value.
        /// </summary>
        public string LookupCode
        {
            get { return REC.AccountNumber; }
        }

        public string LookupName
        {
            get { return REC.FirstName; }
        }

        public string AccountNumber
        {
            get { return REC.AccountNumber; }
        }

        public int TransactionNumber
        {
            get { return REC.TransactionNumber; }
        }

        public short TranCode
        {
            get { return REC.TranCode; }
        }

        public short TranType
        {
            get { return REC.TranType; }
        }

        public string TransactionType
        {
            get { return REC.TransactionType; }
        }

        public string TransactionMode
        {
            get { return REC.TransactionMode; }
        }

        public string ReceiptText
        {
            get { return REC.ReceiptText; }
        }

        public DateTime LastUpdated
        {
            get { return REC.LastUpdated; }
        }

        public string OPOSName
        {
            get { return REC.OPOSName; }
            // From here down the properties also have setters. They change only the in-memory
            // record, and nothing in this class saves it.
            set
            {
                REC.OPOSName = value;
            }
        }

        public byte[] SignatureData
        {
            get { return REC.SignatureData; }
            set
            {
                REC.SignatureData = value;
            }
        }

        public int TokenID
        {
            get { return REC.TokenID; }
            set
            {
                REC.TokenID = value;
            }
        }

        public short DeviceType
        {
            get { return REC.DeviceType; }
            set
            {
                REC.DeviceType = value;
            }
        }

        public string SignExist
        {
            get { return REC.SignExist; }
            set
            {
                REC.SignExist = value;
            }
        }

        public decimal Amount
        {
            get { return REC.Amount; }
            set
            {
                REC.Amount = value;
            }
        }

        public decimal TipAmount
        {
            get { return REC.TipAmount; }
            set
            {
                REC.TipAmount = value;
            }
        }

        public decimal CashBack
        {
            get { return REC.CashBack; }
            set
            {
                REC.CashBack = value;
            }
        }

        public string FirstName
        {
            get { return REC.FirstName; }
            set
            {
                REC.FirstName = value;
            }
        }

        public string LastName
        {
            get { return REC.LastName; }
            set
            {
                REC.LastName = value;
            }
        }

        public string Customer
        {
            get { return REC.Customer; }
            set
            {
                REC.Customer = value;
            }
        }

        /// <summary>
        /// The bytes are returned and stored exactly as given; this class does no conversion on
        /// them.
        /// </summary>
        public byte[] Receiptcompressed
        {
            get { return REC.Receiptcompressed; }
            set
            {
                REC.Receiptcompressed = value;
            }
        }

        public string ReceiptCopyType
        {
            get { return REC.ReceiptCopyType; }
            set
            {
                REC.ReceiptCopyType = value;
            }
        }

        /// <summary>
        /// Calls the Resync that boReceiptReprintList inherits from its list-view base, passing
        /// this row. The bool it returns is passed through unchanged.
        /// </summary>
        public bool Resync()
        {
            return _parent.Resync(this);
        }
    }
}
