/*
 * Defines supplier records and helpers that the list views share. dorAddressBase exposes its
 * address columns as properties backed by one recAddress. KeyedSelect builds the SELECT that the
 * Select methods of the item, lookup, schedule and other tables call. doSupplier reads Supplier
 * rows through it or, in Get, one row by ID.
 */
using System;
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;
using MELDADEX.RMS.Common;

namespace MELDADEX.RMS.DB
{
	/// <summary>A record whose address columns (Address1 ... EMail) fill its Address.</summary>
	public abstract class dorAddressBase : dorBase
	{
		/// <summary>
		/// Created with the record and never replaced, so Address and the column properties stay in
		/// step: setting City changes Address.City.
		/// </summary>
		private readonly recAddress _address = new recAddress();

		public recAddress Address { get { return _address; } }
		public string Address1 { get { return _address.Address1; } set { _address.Address1 = value; } }
		public string Address2 { get { return _address.Address2; } set { _address.Address2 = value; } }
		public string City { get { return _address.City; } set { _address.City = value; } }
		public string State { get { return _address.State; } set { _address.State = value; } }
		public string Zip { get { return _address.Zip; } set { _address.Zip = value; } }
		public string Country { get { return _address.Country; } set { _address.Country = value; } }
		/// <summary>
		/// The PhoneNumber column fills the Phone member of the address.
		/// </summary>
		public string PhoneNumber { get { return _address.Phone; } set { _address.Phone = value; } }
		public string EMail { get { return _address.EMail; } set { _address.EMail = value; } }
	}

	/// <summary>Selects of the list views: every row, or the one whose key column holds a non-zero id.</summary>
	internal static class KeyedSelect
	{
		/// <summary>Rows ordered by ID.</summary>
		internal static dolRecord<T> Rows<T>(SqlDatabaseScope scope, string columns, string table, string keyColumn, int id) where T : new()
		{
			// Always sends @ID, even when id is 0 and the WHERE is left out. For Supplier with id
			// 0 this gives SELECT * FROM [Supplier] ORDER BY ID; with id 12 it adds WHERE [ID] =
			// @ID. The table must have an ID column whatever keyColumn is, since the order is
			// always by ID. The columns text goes in unbracketed, so callers bracket names
			// themselves.
			string sql = string.Format("SELECT {0} FROM [{1}]{2} ORDER BY ID", columns, table, id != 0 ? " WHERE [" + keyColumn + "] = @ID" : "");
			return new dolRecord<T>(scope.Load<T>(sql, "@ID", id));
		}
	}

	public class dorSupplierBase : dorAddressBase
	{
		public int ID { get; set; }
		public int HQID { get; set; }
		public DateTime LastUpdated { get; set; }
		public string Code { get; set; }
		public string Name { get; set; }
		public string Contact { get; set; }
		public int CurrencyID { get; set; }
	}

	public class dorSupplier : dorSupplierBase
	{
	}

	public class doaSupplier
	{
		public dorSupplier REC;

		public doaSupplier(dorSupplier rec)
		{
			REC = rec;
		}
	}

	public class doSupplier
	{
		public static dolRecord<dorSupplierBase> Select(SqlDatabaseScope scope, rrTableQuery query, int id, string param)
		{
			return KeyedSelect.Rows<dorSupplierBase>(scope, "*", "Supplier", "ID", id);
		}

		public dorSupplier Get(SqlDatabaseScope scope, int id)
		{
			return scope.LoadOne<dorSupplier>("SELECT * FROM Supplier WHERE ID = @ID", "@ID", id);
		}
	}

	public static class tsSupplierBase
	{
		public static rrTable Build()
		{
			return new rrTable("Supplier", rhSupplier.TableName)
				.AddColumn(new rrTableColumn("ID", rhSysRecord.Field.ID, rrTableColumnType.Int))
				.AddColumn(new rrTableColumn("Code", rhSupplier.Field.Code, rrTableColumnType.String))
				.AddColumn(new rrTableColumn("Name", rhSupplier.Field.Name, rrTableColumnType.String))
				.AddColumn(new rrTableColumn("Contact", rhSupplier.Field.Contact, rrTableColumnType.String))
				.AddColumn(new rrTableColumn("City", rhSupplier.Field.City, rrTableColumnType.String))
				.AddColumn(new rrTableColumn("PhoneNumber", rhSupplier.Field.PhoneNumber, rrTableColumnType.String));
		}
	}
}
