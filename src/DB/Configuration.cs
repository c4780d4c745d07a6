using System.Data;
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;

namespace MELDADEX.RMS.DB
{
	/// <summary>How an item's cost is updated when stock is received.</summary>
	public enum CostUpdateMethodEnum
	{
		WeightedAverage = 0,
		LastCost = 1
	}

	/// <summary>The tax system the store works under.</summary>
	public enum TaxSystemEnum
	{
		SalesTax = 0,
		VAT = 1
	}

	public class recCompanyInformation
	{
		public string Name { get; set; }
		public string VATRegNumber { get; set; }
		public string VATDetailID { get; set; }
		public IContactAddress Address { get; set; }
	}

	public class recStoreConfiguration
	{
		public int StoreID { get; set; }
		public CostUpdateMethodEnum CostUpdateMethod { get; set; }
		public TaxSystemEnum TaxSystem { get; set; }
	}

	/// <summary>Reads the company and store settings from the row of the Configuration table.</summary>
	public static class doConfiguration
	{
		public static recStoreConfiguration GetStoreConfiguration(SqlDatabaseScope scope)
		{
			return scope.LoadOne<recStoreConfiguration>("SELECT StoreID, CostUpdateMethod, TaxSystem FROM Configuration ORDER BY ID LIMIT 1");
		}

		public static recCompanyInformation GetCompanyInformation(SqlDatabaseScope scope)
		{
			DataTable t = scope.Fill("SELECT CompanyName AS Name, VATRegNumber, VATDetailID, Address1, Address2, City, State, Zip, Country, Phone, EMail FROM Configuration ORDER BY ID LIMIT 1");
			if (t.Rows.Count == 0) return null;
			recCompanyInformation rec = RecordMapper.Load(t.Rows[0], new recCompanyInformation());
			rec.Address = RecordMapper.Load(t.Rows[0], new recAddress());
			return rec;
		}
	}
}
