using MELDADEX.APP.DB;

namespace MELDADEX.RMS.DB
{
	/// <summary>A link row between an item and one of its suppliers.</summary>
	public class dorSupplierList : dorBase
	{
		public int ID { get; set; }
		public int ItemID { get; set; }
		public int SupplierID { get; set; }
	}

	public class doSupplierList
	{
		/// <summary>The link row of the item and the supplier, else null.</summary>
		public dorSupplierList Get(SqlDatabaseScope scope, int itemID, int supplierID)
		{
			return scope.LoadOne<dorSupplierList>("SELECT * FROM SupplierList WHERE ItemID = @ItemID AND SupplierID = @SupplierID",
				"@ItemID", itemID, "@SupplierID", supplierID);
		}

		/// <summary>Inserts the link row and gives it its new ID.</summary>
		public void Insert(SqlDatabaseScope scope, dorSupplierList rec)
		{
			rec.ID = scope.Insert("SupplierList", rec, "ItemID", "SupplierID");
			rec.AcceptChanges();
		}
	}
}
