/*
 * Exposes one inventory item as a read-only object whose properties pass the fields of a dorItem
 * record, held as REC, straight through to callers. Only the boItem parent can build one, through
 * the internal constructors, and both constructors require that parent. One constructor builds a
 * new record from a bare ID and the other wraps a record that is already loaded. Profit and
 * QuantityAvailable are the only values computed here rather than read from the record. The static
 * helpers at the end resolve a boItem through ObjectFactory and hand the lookup to it.
 */
using System;

using MELDADEX.APP.DB;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;

using MELDADEX.RMS.Common;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
    /// <summary> 
    /// Read-only business object for Items
    /// </summary>
    public class borItem: borBaseRO<dorItem>, borItemBase, ILookupable, IRecord
    {
        /// <summary>
        /// Both fields are filled by every constructor from its arguments, and parentObject is
        /// never null once construction succeeds.
        /// </summary>
        private borItemViewMode viewMode; private boItem parentObject;

        /// <summary>
        /// Builds a new record from an ID alone: the ID is stored only as text in ItemLookupCode
        /// (42 becomes "42"), and the record's numeric ID field is not assigned here.
        /// </summary>
        internal borItem(boItem parent, int ID, borItemViewMode mode) 
        {
            // A null parent throws before any field is set, so no half-built object escapes.
            if (parent == null) throw new ArgumentNullException("parent"); parentObject = parent; viewMode = mode;
            
            dorItem record = new dorItem(); 
            
            // The new record is marked Unchanged before it is handed to RecordInit.
            record.RecState = DataRecState.Unchanged; record.ItemLookupCode = ID.ToString();

            RecordInit(record);
        }

        /// <summary>
        /// Wraps the record carried by an existing doaItem instead of creating a new one.
        /// </summary>
        internal borItem(boItem parent, doaItem doa, borItemViewMode mode)
        {
            if (parent == null) throw new ArgumentNullException("parent");

            // A null doa and a doa with a null REC raise the same ArgumentNullException, and both
            // report the parameter name "record".
            if (doa == null || doa.REC == null) throw new ArgumentNullException("record");

            // Fields are assigned only after both null checks pass.
            parentObject = parent; viewMode = mode; RecordInit(doa.REC);
        }

        /// <summary>
        /// LookupCode and LookupName return the same values as ItemLookupCode and Description.
        /// </summary>
        public string LookupCode { get { return REC.ItemLookupCode; } }

        public string LookupName { get { return REC.Description; } }

        /// <summary>
        /// Overrides the base ID with the record's numeric ID.
        /// </summary>
        public override int ID { get { return REC.ID; } }

        public int HQID { get { return REC.HQID; } }

        public DateTime LastUpdated { get { return REC.LastUpdated; } }

        public string ItemLookupCode { get { return REC.ItemLookupCode; } }

        public string Description { get { return REC.Description; } }

        public string SubDescription1 { get { return REC.SubDescription1; } }

        public string SubDescription2 { get { return REC.SubDescription2; } }

        public string SubDescription3 { get { return REC.SubDescription3; } }

        public string BinLocation { get { return REC.BinLocation; } }

        public MELDADEX.APP.Core.Shared.Contracts.ItemType ItemType { get { return REC.ItemType; } }

        public bool Inactive { get { return REC.Inactive; } }

        public decimal Price { get { return REC.Price; } }

        public decimal Cost { get { return REC.Cost; } }

        /// <summary>
        /// Gross margin as a percentage of Price, not a markup on Cost. The value is computed in
        /// decimal and converted to double only after rounding. It is negative when Cost exceeds
        /// Price.
        /// </summary>
        public double Profit
        {
            get
            {
                // A zero Price returns 0.0 because decimal division by zero would throw
                // DivideByZeroException.
                if (REC.Price == decimal.Zero) return 0.0;
                // Example: Price 3 and Cost 1 give 2 / 3 * 100 = 66.666..., which rounds to
                // 66.667. Price 10 and Cost 7.5 give 25. Math.Round with three digits uses its
                // default midpoint rule, round half to even.
                return (double)(Math.Round((REC.Price - REC.Cost) / REC.Price * 100, 3));
            }
        }

        public double Quantity { get { return REC.Quantity; } }

        public double QuantityCommitted { get { return REC.QuantityCommitted; } }

        /// <summary>
        /// Computed on every read as Quantity minus QuantityCommitted. It goes below zero when
        /// commitments exceed stock: 5 on hand with 8 committed gives -3.
        /// </summary>
        public double QuantityAvailable { get { return REC.Quantity - REC.QuantityCommitted; } }

        public int DepartmentID { get { return REC.DepartmentID; } }

        public int CategoryID { get { return REC.CategoryID; } }

        public string ExtendedDescription { get { return REC.ExtendedDescription; } }

        public string UnitOfMeasure { get { return REC.UnitOfMeasure; } }

        public int MessageID { get { return REC.MessageID; } }

        public int SubCategoryID { get { return REC.SubCategoryID; } }

        public int SupplierID { get { return REC.SupplierID; } }

        public int TaxID { get { return REC.TaxID; } }

        public int QuantityDiscountID { get { return REC.QuantityDiscountID; } }

        /// <summary>
        /// PriceA, PriceB and PriceC are separate record fields, read independently of Price.
        /// </summary>
        public decimal PriceA { get { return REC.PriceA; } }

        public decimal PriceB { get { return REC.PriceB; } }

        public decimal PriceC { get { return REC.PriceC; } }

        public decimal PriceLowerBound { get { return REC.PriceLowerBound; } }

        public decimal PriceUpperBound { get { return REC.PriceUpperBound; } }

        public decimal MSRP { get { return REC.MSRP; } }

        public decimal BuydownPrice { get { return REC.BuydownPrice; } }

        public double BuydownQuantity { get { return REC.BuydownQuantity; } }

        public decimal LastCost { get { return REC.LastCost; } }

        public decimal ReplacementCost { get { return REC.ReplacementCost; } }

        public double ReorderPoint { get { return REC.ReorderPoint; } }

        public double RestockLevel { get { return REC.RestockLevel; } }

        public double Weight { get { return REC.Weight; } }

        public double TareWeight { get { return REC.TareWeight; } }

        public double TareWeightPercent { get { return REC.TareWeightPercent; } }

        public int TagAlongItem { get { return REC.TagAlongItem; } }

        public double TagAlongQuantity { get { return REC.TagAlongQuantity; } }

        public int ParentItem { get { return REC.ParentItem; } }

        public double ParentQuantity { get { return REC.ParentQuantity; } }

        public byte BarcodeFormat { get { return REC.BarcodeFormat; } }

        public ItemSaleType SaleType { get { return REC.SaleType; } }

        public decimal SalePrice { get { return REC.SalePrice; } }

        public DateTime? SaleStartDate { get { return REC.SaleStartDate; } }

        public DateTime? SaleEndDate { get { return REC.SaleEndDate; } }

        public int SaleScheduleID { get { return REC.SaleScheduleID; } }

        public ItemBlockSalesType BlockSalesType { get { return REC.BlockSalesType; } }

        public DateTime? BlockSalesBeforeDate { get { return REC.BlockSalesBeforeDate; } }

        public DateTime? BlockSalesAfterDate { get { return REC.BlockSalesAfterDate; } }

        public int BlockSalesScheduleID { get { return REC.BlockSalesScheduleID; } }

        public string BlockSalesReason { get { return REC.BlockSalesReason; } }

        public ItemCommissionMode CommissionMode { get { return REC.CommissionMode; } }

        public decimal CommissionAmount { get { return REC.CommissionAmount; } }

        public decimal CommissionMaximum { get { return REC.CommissionMaximum; } }

        /// <summary>
        /// Both commission percentages are returned as float, while money fields are decimal and
        /// quantities are double.
        /// </summary>
        public float CommissionPercentProfit { get { return REC.CommissionPercentProfit; } }

        public float CommissionPercentSale { get { return REC.CommissionPercentSale; } }

        public byte SerialNumberCount { get { return REC.SerialNumberCount; } }

        public bool Taxable { get { return REC.Taxable; } }
        
        public bool PriceMustBeEntered { get { return REC.PriceMustBeEntered; } }
        
        public bool QuantityEntryNotAllowed { get { return REC.QuantityEntryNotAllowed; } }
        
        public bool FoodStampable { get { return REC.FoodStampable; } }
        
        public bool ItemNotDiscountable { get { return REC.ItemNotDiscountable; } }
        
        public bool WebItem { get { return REC.WebItem; } }
        
        public bool DoNotOrder { get { return REC.DoNotOrder; } }
        
        public bool Consignment { get { return REC.Consignment; } }

        public string UsuallyShip { get { return REC.UsuallyShip; } }

        public string Notes { get { return REC.Notes; } }
        
        public string PictureName { get { return REC.PictureName; } }
        
        public DateTime DateCreated { get { return REC.DateCreated; } }
        
        /// <summary>
        /// LastSold, LastCounted and LastReceived are nullable, so callers must handle null before
        /// using the date.
        /// </summary>
        public DateTime? LastSold { get { return REC.LastSold; } }
        
        public DateTime? LastCounted { get { return REC.LastCounted; } }
        
        public DateTime? LastReceived { get { return REC.LastReceived; } }

        /// <summary>
        /// Static helpers. Each one resolves the boItem for the given context through ObjectFactory
        /// and passes the call on to it.
        /// </summary>
        public static borItem GetSafe(IBusinessContext ctx, int ID, borItemViewMode mode)
        { return ((boItem)ObjectFactory.GetObject(typeof(boItem), ctx)).GetSafe(ID, mode); }
        
        /// <summary>
        /// Each call asks ObjectFactory for a boItem for the given context and casts the result. If
        /// the factory returns an object of another type, the cast throws InvalidCastException.
        /// </summary>
        public static borItem Get(IBusinessContext ctx, int ID, borItemViewMode mode)
        { return ((boItem)ObjectFactory.GetObject(typeof(boItem), ctx)).Get(ID, mode); }

        /// <summary>
        /// Looks up by a string key, and the key, exact flag and view mode are passed to boItem
        /// unchanged.
        /// </summary>
        public static borItem Get(IBusinessContext ctx, string key, bool exact, borItemViewMode mode) 
        { return ((boItem)ObjectFactory.GetObject(typeof(boItem), ctx)).Get(key, exact, mode); }
    }
}
