/*
 * Presents customer rows as a read-only list view: boCustomerList takes the table definition from
 * tsCustomer and wraps each dorCustomerBase row in a borCustomerList, which exposes the row's
 * fields as properties. Name parts come from the record's DetailName, and address and contact
 * fields read through the record's Address. Resync hands the row back to its parent list to
 * refresh.
 */
namespace MELDADEX.RMS.BO
{
    using System;
    using MELDADEX.APP.Core.Shared.Contracts;
    using MELDADEX.APP.Common;
    using MELDADEX.APP.DB;
    using MELDADEX.APP.BO;
    using MELDADEX.RMS.Common;
    using MELDADEX.RMS.DB;

    public class boCustomerList : boListView<borCustomerList, dorCustomerBase, aoCustomer>
    {
        /// <summary>
        /// Context helper built once in the constructor from the base class's Context.
        /// </summary>
        public readonly ContextHelper CH = null;

        public boCustomerList(IBusinessContext ctx) : base(ctx)
        {
            CH = new ContextHelper(Context);
        }

        protected override rrTable GetTable()
        {
            return tsCustomer.Build(Context);
        }

        protected override borCustomerList CreateRec(dorCustomerBase dor)
        {
            return new borCustomerList(this, dor);
        }
    }

    public class borCustomerList : borBaseRO<dorCustomerBase>, IRecordResync, borCustomerBase
    {
        private boCustomerList _parent = null;

        internal borCustomerList(boCustomerList parent, dorCustomerBase rec)
        {
            // A parent is required because Resync delegates to it.
            if (parent == null)
                throw new ArgumentNullException("parent");
            _parent = parent;
            RecordInit(rec);
        }

        public Guid SyncGuid => REC.SyncGuid;
        public Int32 AutoID => REC.AutoID;
        public override Int32 ID => REC.ID;
        public DateTime LastUpdated => REC.LastUpdated;
        /// <summary>
        /// The account number serves as the lookup code, and GetName supplies both LookupName and
        /// Name.
        /// </summary>
        public String LookupCode => REC.AccountNumber;
        public String LookupName => REC.GetName();
        public String AccountNumber => REC.AccountNumber;
        public String Name => REC.GetName();
        public String Title => REC.DetailName.Title;
        public String FirstName => REC.DetailName.First;
        public String LastName => REC.DetailName.Last;
        public String Company => REC.Company;
        public Int32 AccountTypeID => REC.AccountTypeID;
        public Decimal CreditLimit => REC.CreditLimit;
        public Decimal AccountBalance => REC.AccountBalance;
        public Boolean GlobalCustomer => REC.GlobalCustomer;
        /// <summary>
        /// The address and contact fields all read through Address, which is the record's own
        /// address object.
        /// </summary>
        public String Address1 => Address.Address1;
        public String Address2 => Address.Address2;
        public String City => Address.City;
        public String State => Address.State;
        public String Zip => Address.Zip;
        public String Country => Address.Country;
        public String PhoneNumber => Address.Phone;
        public String EMail => Address.EMail;
        public IContactAddress Address => REC.Address;
        public Int32 StoreID => REC.StoreID;
        /// <summary>
        /// The five custom text, number and date slots are passed straight through from the record;
        /// the dates may be null.
        /// </summary>
        public String CustomText1 => REC.CustomText1;
        public String CustomText2 => REC.CustomText2;
        public String CustomText3 => REC.CustomText3;
        public String CustomText4 => REC.CustomText4;
        public String CustomText5 => REC.CustomText5;
        public Double CustomNumber1 => REC.CustomNumber1;
        public Double CustomNumber2 => REC.CustomNumber2;
        public Double CustomNumber3 => REC.CustomNumber3;
        public Double CustomNumber4 => REC.CustomNumber4;
        public Double CustomNumber5 => REC.CustomNumber5;
        public DateTime? CustomDate1 => REC.CustomDate1;
        public DateTime? CustomDate2 => REC.CustomDate2;
        public DateTime? CustomDate3 => REC.CustomDate3;
        public DateTime? CustomDate4 => REC.CustomDate4;
        public DateTime? CustomDate5 => REC.CustomDate5;
        /// <summary>
        /// Asks the parent list to refresh this row; the Boolean result comes from the parent.
        /// </summary>
        public Boolean Resync() => _parent.Resync(this);
    }
}
