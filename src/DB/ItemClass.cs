/*
 * Reads ItemClass rows. Select hands KeyedSelect every column of all rows, or of the row whose ID
 * matches a non-zero id, ordered by ID. Get loads the full row of one ID, and tsItemClassBase
 * defines the item-class list view. No method here writes a row.
 */
using MELDADEX.APP.Core.Shared.Contracts;
using MELDADEX.APP.DB;
using MELDADEX.RMS.Common;

namespace MELDADEX.RMS.DB
{
	public class dorItemClassBase : dorBase
	{
		public int ID { get; set; }
		public int HQID { get; set; }
		public string ItemLookupCode { get; set; }
		public string Description { get; set; }
		public ItemClassType ClassType { get; set; }
		public byte Dimensions { get; set; }
		public string Title1 { get; set; }
		public string Title2 { get; set; }
		public string Title3 { get; set; }
	}

	/// <summary>
	/// Adds no members, so the full record and the list row carry the same columns; Get and Select
	/// differ only in the type they fill.
	/// </summary>
	public class dorItemClass : dorItemClassBase
	{
	}

	public class doaItemClass
	{
		public dorItemClass REC;

		public doaItemClass(dorItemClass rec)
		{
			REC = rec;
		}
	}

	public class doItemClass
	{
		public static dolRecord<dorItemClassBase> Select(SqlDatabaseScope scope, rrTableQuery query, int id, string param)
		{
			return KeyedSelect.Rows<dorItemClassBase>(scope, "*", "ItemClass", "ID", id);
		}

		public dorItemClass Get(SqlDatabaseScope scope, int id)
		{
			return scope.LoadOne<dorItemClass>("SELECT * FROM ItemClass WHERE ID = @ID", "@ID", id);
		}
	}

	public static class tsItemClassBase
	{
		public static rrTable Build()
		{
			// The list leaves out HQID and the three titles, and ClassType and Dimensions show as
			// plain integers.
			return new rrTable("ItemClass", rhItemClass.TableName)
				.AddColumn(new rrTableColumn("ID", rhSysRecord.Field.ID, rrTableColumnType.Int))
				.AddColumn(new rrTableColumn("ItemLookupCode", rhItemClass.Field.ItemLookupCode, rrTableColumnType.String))
				.AddColumn(new rrTableColumn("Description", rhItemClass.Field.Description, rrTableColumnType.String))
				.AddColumn(new rrTableColumn("ClassType", rhItemClass.Field.ClassType, rrTableColumnType.Int))
				.AddColumn(new rrTableColumn("Dimensions", rhItemClass.Field.Dimensions, rrTableColumnType.Int));
		}
	}
}
