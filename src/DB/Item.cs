using System;
using System.Data;
using System.Linq;
using MELDADEX.APP.DB;
using MELDADEX.APP.Core.Shared.Contracts;
using MELDADEX.RMS.Common;

namespace MELDADEX.RMS.DB
{
	/// <summary>When the sale price applies: never, always, or between the sale dates (or the sale schedule).</summary>
	public enum ItemSaleType
	{
		None = 0,
		Always = 1,
		DateRange = 2
	}

	/// <summary>When sales of the item are blocked: never, always, or before/after the block dates (or the schedule).</summary>
	public enum ItemBlockSalesType
	{
		None = 0,
		Always = 1,
		DateRange = 2
	}

	/// <summary>How the commission of a sale of the item is reckoned.</summary>
	public enum ItemCommissionMode
	{
		Default = 0,
		None = 1,
		FixedAmount = 2,
		PercentOfSale = 3,
		PercentOfProfit = 4
	}

	/// <summary>An item row as the item list shows it.</summary>
	public class dorItemBase : dorBase
	{
		public int ID { get; set; }
		public int HQID { get; set; }
		public DateTime LastUpdated { get; set; }
		public string ItemLookupCode { get; set; }
		public string Description { get; set; }
		public string SubDescription1 { get; set; }
		public string SubDescription2 { get; set; }
		public string SubDescription3 { get; set; }
		public string BinLocation { get; set; }
		public ItemType ItemType { get; set; }
		public bool Inactive { get; set; }
		/// <summary>The version-3 column (data level 1) that holds the opposite of Inactive.</summary>
		public bool Active { get { return !Inactive; } set { Inactive = !value; } }
		public decimal Price { get; set; }
		public decimal Cost { get; set; }
		public double Quantity { get; set; }
		public double QuantityCommitted { get; set; }
		public int DepartmentID { get; set; }
		public int CategoryID { get; set; }
	}

	/// <summary>The whole item row; the *Code members are read from the linked rows and never written.</summary>
	public class dorItem : dorItemBase
	{
		public string ExtendedDescription { get; set; }
		public string UnitOfMeasure { get; set; }
		public int MessageID { get; set; }
		public string MessageCode { get; set; }
		public int SubCategoryID { get; set; }
		public int SupplierID { get; set; }
		public string SupplierCode { get; set; }
		public int TaxID { get; set; }
		public int QuantityDiscountID { get; set; }
		public decimal PriceA { get; set; }
		public decimal PriceB { get; set; }
		public decimal PriceC { get; set; }
		public decimal PriceLowerBound { get; set; }
		public decimal PriceUpperBound { get; set; }
		public decimal MSRP { get; set; }
		public decimal BuydownPrice { get; set; }
		public double BuydownQuantity { get; set; }
		public decimal LastCost { get; set; }
		public decimal ReplacementCost { get; set; }
		public double ReorderPoint { get; set; }
		public double RestockLevel { get; set; }
		public double Weight { get; set; }
		public double TareWeight { get; set; }
		public double TareWeightPercent { get; set; }
		public int TagAlongItem { get; set; }
		public string TagAlongCode { get; set; }
		public double TagAlongQuantity { get; set; }
		public int ParentItem { get; set; }
		public string ParentCode { get; set; }
		public double ParentQuantity { get; set; }
		public byte BarcodeFormat { get; set; }
		public ItemSaleType SaleType { get; set; }
		public decimal SalePrice { get; set; }
		public DateTime? SaleStartDate { get; set; }
		public DateTime? SaleEndDate { get; set; }
		public int SaleScheduleID { get; set; }
		public ItemBlockSalesType BlockSalesType { get; set; }
		public DateTime? BlockSalesBeforeDate { get; set; }
		public DateTime? BlockSalesAfterDate { get; set; }
		public int BlockSalesScheduleID { get; set; }
		public string BlockSalesReason { get; set; }
		public ItemCommissionMode CommissionMode { get; set; }
		public decimal CommissionAmount { get; set; }
		public decimal CommissionMaximum { get; set; }
		public float CommissionPercentProfit { get; set; }
		public float CommissionPercentSale { get; set; }
		public byte SerialNumberCount { get; set; }
		public bool Taxable { get; set; }
		public bool PriceMustBeEntered { get; set; }
		public bool QuantityEntryNotAllowed { get; set; }
		public bool FoodStampable { get; set; }
		public bool ItemNotDiscountable { get; set; }
		public bool WebItem { get; set; }
		public bool DoNotOrder { get; set; }
		public bool Consignment { get; set; }
		public string UsuallyShip { get; set; }
		public string Notes { get; set; }
		public string PictureName { get; set; }
		public DateTime DateCreated { get; set; }
		public DateTime? LastSold { get; set; }
		public DateTime? LastCounted { get; set; }
		public DateTime? LastReceived { get; set; }
	}

	public class doaItem
	{
		public dorItem REC;

		public doaItem(dorItem rec)
		{
			REC = rec;
		}
	}

	/// <summary>
	/// Item reads and writes. Data level 0 is the version-2 table (column Inactive); level 1 is the
	/// version-3 one, where the column is Active and holds the opposite.
	/// </summary>
	public class doItem
	{
		private static readonly string[] NotWritten = { "ID", "Active", "Inactive", "MessageCode", "SupplierCode", "TagAlongCode", "ParentCode" };

		/// <summary>The columns of the record type T, with the active flag of the data level.</summary>
		private static string[] Columns(Type t, int dataLevel)
		{
			return t.GetProperties().Where(p => p.DeclaringType != typeof(dorBase) && !NotWritten.Contains(p.Name)).Select(p => p.Name)
				.Concat(new[] { dataLevel == 0 ? "Inactive" : "Active" }).ToArray();
		}

		/// <summary>The item rows (or the one of a non-zero id), ordered by ID.</summary>
		public static dolRecord<dorItemBase> Select(SqlDatabaseScope scope, rrTableQuery query, int id, string param, int dataLevel)
		{
			string columns = "ID, " + string.Join(", ", Columns(typeof(dorItemBase), dataLevel).Select(c => "[" + c + "]"));
			return KeyedSelect.Rows<dorItemBase>(scope, columns, "Item", "ID", id);
		}

		/// <summary>The item with the lookup codes of its supplier, message, tag-along and parent item; null when none has the ID.</summary>
		public dorItem Get(SqlDatabaseScope scope, int id, int dataLevel)
		{
			return scope.LoadOne<dorItem>("SELECT i.*, s.Code AS SupplierCode, m.Title AS MessageCode, t.ItemLookupCode AS TagAlongCode, p.ItemLookupCode AS ParentCode"
				+ " FROM Item i LEFT JOIN Supplier s ON s.ID = i.SupplierID LEFT JOIN ItemMessage m ON m.ID = i.MessageID"
				+ " LEFT JOIN Item t ON t.ID = i.TagAlongItem LEFT JOIN Item p ON p.ID = i.ParentItem WHERE i.ID = @ID", "@ID", id);
		}

		/// <summary>
		/// Inserts a new record (giving it its ID and creation date) or writes a changed one, stamped
		/// with now. With concurrency, a record whose row has been changed (or deleted) since it was
		/// read is refused with DBConcurrencyException. With test, the checks run and nothing is written.
		/// </summary>
		public void Update(SqlDatabaseScope scope, dorItem rec, DateTime now, bool test, bool concurrency, int dataLevel)
		{
			bool isNew = rec.RecState == DataRecState.Added;
			if (concurrency && !isNew)
			{
				DataTable t = scope.Fill("SELECT LastUpdated FROM Item WHERE ID = @ID", "@ID", rec.ID);
				if (t.Rows.Count == 0 || (DateTime)RecordMapper.Convert(t.Rows[0][0], typeof(DateTime)) != rec.LastUpdated)
					throw new DBConcurrencyException("The item has been changed since it was read.");
			}
			if (test)
				return;
			rec.LastUpdated = now;
			if (isNew)
			{
				rec.DateCreated = now;
				// A new item (also a copy of one) starts with no stock and no stock history.
				rec.Quantity = rec.QuantityCommitted = 0;
				rec.LastSold = rec.LastCounted = rec.LastReceived = null;
				rec.ID = scope.Insert("Item", rec, Columns(typeof(dorItem), dataLevel));
				// aoItem validates (and links the supplier) before the write, when a new item has
				// no ID yet: its link row, written as item 0 in this transaction, gets the new ID.
				scope.Execute("UPDATE SupplierList SET ItemID = @ID WHERE ItemID = 0", "@ID", rec.ID);
			}
			else
				scope.Update("Item", "ID", rec, Columns(typeof(dorItem), dataLevel));
			rec.AcceptChanges();
		}
	}

	/// <summary>The Item columns that the item list shows (the active flag is added by tsItem for the version).</summary>
	public static class tsItemBase
	{
		public static rrTable Build()
		{
			return new rrTable("Item", rhItem.TableName)
				.AddColumn(new rrTableColumn("ID", rhSysRecord.Field.ID, rrTableColumnType.Int))
				.AddColumn(new rrTableColumn("ItemLookupCode", rhItem.Field.ItemLookupCode, rrTableColumnType.String))
				.AddColumn(new rrTableColumn("Description", rhItem.Field.Description, rrTableColumnType.String))
				.AddColumn(new rrTableColumn("Price", rhItem.Field.Price, rrTableColumnType.Money))
				.AddColumn(new rrTableColumn("Cost", rhItem.Field.Cost, rrTableColumnType.Money))
				.AddColumn(new rrTableColumn("Quantity", rhItem.Field.Quantity, rrTableColumnType.Number));
		}
	}
}
