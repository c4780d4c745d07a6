/*
 * Presents one customer record as a read-only object, built by boCustomer.Get once it has filtered
 * out missing records. The constructor checks its arguments, keeps the owner and view mode, and
 * passes doa.REC to RecordInit. Every property afterwards reads REC, with name and address fields
 * going one level further through REC.DetailName and REC.Address. Two static Get methods fetch a
 * boCustomer from ObjectFactory for a context and forward to its matching Get.
 */
using System;
using MELDADEX.RMS.DB;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;

namespace MELDADEX.RMS.BO
{
    /// <summary>
    /// Define a customer object
    /// </summary>
    public class borCustomer : borBaseRO<dorCustomer>, borCustomerBase
    {
        // \ cached values
        private borCustomerViewMode viewMode;
        /// <summary>
        /// The boCustomer that created this object, kept alongside the view mode the record was
        /// fetched with.
        /// </summary>
        private boCustomer owner;

        // \ object ctor
        internal borCustomer(boCustomer parent, doaCustomer doa, borCustomerViewMode mode)
        {
            // \ verify params
            if (parent == null)
                throw new ArgumentNullException("parent");
            // A null doa and a doa without REC both throw with the parameter name "record".
            // boCustomer.Get checks these same two cases first and returns null, so these throws
            // are not reached through that path.
            if ((doa == null) || (doa.REC == null))
                throw new ArgumentNullException("record");

            // keep a reference
            owner = parent;
            viewMode = mode;

            // \ init the object
            RecordInit(doa.REC);
        }

        // \ ILookupable implementation
        public string LookupCode { get { return REC.AccountNumber; } }
        /// <summary>
        /// LookupName and Name both call REC.GetName(); LookupCode, Number and AccountNumber all
        /// return REC.AccountNumber.
        /// </summary>
        public string LookupName { get { return REC.GetName(); } }
        public string Number { get { return REC.AccountNumber; } }

        // \ borBaseRO implmentation
        public override int ID { get { return REC.ID; } }

        public int HQID { get { return REC.HQID; } }
        public DateTime LastUpdated { get { return REC.LastUpdated; } }

        // \ borCustomerBase Implementation
        public string AccountNumber { get { return REC.AccountNumber; } }
        public string Name { get { return REC.GetName(); } }
        /// <summary>
        /// Title, FirstName and LastName dereference REC.DetailName, so they throw
        /// NullReferenceException if the record has no DetailName; the address properties below
        /// behave the same way with REC.Address.
        /// </summary>
        public string Title { get { return REC.DetailName.Title; } }
        public string FirstName { get { return REC.DetailName.First; } }
        public string LastName { get { return REC.DetailName.Last; } }
        public IContactName DetailName { get { return REC.DetailName; } }
        /// <summary>
        /// FullName comes from DetailName.GetText(0) and is not derived from the GetName call
        /// behind Name.
        /// </summary>
        public string FullName { get { return REC.DetailName.GetText(0); } }
        public string Company { get { return REC.Company; } }
        public int AccountTypeID { get { return REC.AccountTypeID; } }
        public decimal CreditLimit { get { return REC.CreditLimit; } }
        public decimal AccountBalance { get { return REC.AccountBalance; } }
        /// <summary>
        /// These eight properties read through the Address property rather than REC directly, so
        /// changing what Address returns changes all of them.
        /// </summary>
        public string Address1 { get { return Address.Address1; } }
        public string Address2 { get { return Address.Address2; } }
        public string City { get { return Address.City; } }
        public string State { get { return Address.State; } }
        public string Zip { get { return Address.Zip; } }
        public string Country { get { return Address.Country; } }
        public string PhoneNumber { get { return Address.Phone; } }
        public string EMail { get { return Address.EMail; } }
        public IContactAddress Address { get { return REC.Address; } }

        public CustomerPriceLevel PriceLevel { get { return REC.PriceLevel; } }
        public float CurrentDiscount { get { return REC.CurrentDiscount; } }
        public int PrimaryShipToID { get { return REC.PrimaryShipToID; } }
        public int ShippingServiceID { get { return REC.ShippingServiceID; } }

        public int CashierID { get { return REC.CashierID; } }
        public int SalesRepID { get { return REC.SalesRepID; } }
        public bool GlobalCustomer { get { return REC.GlobalCustomer; } }
        public bool AssessFinanceCharges { get { return REC.AssessFinanceCharges; } }
        public bool LimitPurchase { get { return REC.LimitPurchase; } }
        public bool LayawayCustomer { get { return REC.LayawayCustomer; } }
        public bool Employee { get { return REC.Employee; } }
        public bool TaxExempt { get { return REC.TaxExempt; } }
        public string TaxNumber { get { return REC.TaxNumber; } }
        public string Notes { get { return REC.Notes; } }
        public DateTime AccountOpened { get { return REC.AccountOpened; } }
        public decimal LastClosingBalance { get { return REC.LastClosingBalance; } }
        public decimal TotalSales { get { return REC.TotalSales; } }
        public decimal TotalSavings { get { return REC.TotalSavings; } }
        public int TotalVisits { get { return REC.TotalVisits; } }
        /// <summary>
        /// These dates are nullable and REC's value passes through unchanged, so callers must
        /// handle null.
        /// </summary>
        public DateTime? LastVisit { get { return REC.LastVisit; } }
        public DateTime? LastStartingDate { get { return REC.LastStartingDate; } }
        public DateTime? LastClosingDate { get { return REC.LastClosingDate; } }

        // \ borCustomerBase Implementation - custom fields
        public string CustomText1 { get { return REC.CustomText1; } }
        public string CustomText2 { get { return REC.CustomText2; } }
        public string CustomText3 { get { return REC.CustomText3; } }
        public string CustomText4 { get { return REC.CustomText4; } }
        public string CustomText5 { get { return REC.CustomText5; } }
        /// <summary>
        /// Custom numbers are exposed as double, while the money fields above use decimal.
        /// </summary>
        public double CustomNumber1 { get { return REC.CustomNumber1; } }
        public double CustomNumber2 { get { return REC.CustomNumber2; } }
        public double CustomNumber3 { get { return REC.CustomNumber3; } }
        public double CustomNumber4 { get { return REC.CustomNumber4; } }
        public double CustomNumber5 { get { return REC.CustomNumber5; } }
        public DateTime? CustomDate1 { get { return REC.CustomDate1; } }
        public DateTime? CustomDate2 { get { return REC.CustomDate2; } }
        public DateTime? CustomDate3 { get { return REC.CustomDate3; } }
        public DateTime? CustomDate4 { get { return REC.CustomDate4; } }
        public DateTime? CustomDate5 { get { return REC.CustomDate5; } }

        // \ borCustomerBase Implementation - Audit fields
        public int StoreID { get { return REC.StoreID; } }
        public Guid SyncGuid { get { return REC.SyncGuid; } }
        public int AutoID { get { return REC.AutoID; } }

        // \ static constructors for use by quick searches
        public static borCustomer Get(IBusinessContext ctx, dynamic ID, borCustomerViewMode mode)
        {
            // Each call asks ObjectFactory for a boCustomer bound to ctx and casts the result.
            // Because ID is dynamic, the instance Get overload and its key encoding are picked at
            // runtime from ID's actual type. A null from Get, meaning no record was found, is
            // returned as is.
            return ((boCustomer)ObjectFactory.GetObject(typeof(boCustomer), ctx)).Get(ID, mode);
        }

        /// <summary>
        /// key and exact are forwarded unchanged, so exact means the same here as in
        /// boCustomer.Get.
        /// </summary>
        public static borCustomer Get(IBusinessContext ctx, string key, bool exact, borCustomerViewMode mode)
        {
            return ((boCustomer)ObjectFactory.GetObject(typeof(boCustomer), ctx)).Get(key, exact, mode);
        }
    }
}
