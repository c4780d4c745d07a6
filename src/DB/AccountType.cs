/*
 * Reads and writes rows of the AccountType table. Lists load dorAccountTypeBase rows through
 * doAccountTypeList, and doAccountType.Get loads a single dorAccountType by ID. To save a record,
 * the caller wraps it in doaAccountType and passes it to doAccountType.Update, which inserts or
 * updates it according to its RecState. GetRecord copies a record's values into a separate
 * recAccountTypeUpdate, and tsAccountTypeBase describes the two columns a list displays.
 */
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;
using MELDADEX.RMS.Common;

namespace MELDADEX.RMS.DB
{
	/// <summary>A row of AccountType as lists and lookups read it.</summary>
	public class dorAccountTypeBase : dorBase
	{
		public int ID { get; set; }
		public int HQID { get; set; }
		public string Code { get; set; } = "";
		public string Description { get; set; } = "";
		public int DateDueType { get; set; }
		public int GracePeriod { get; set; }
		public decimal MinimumFinanceCharge { get; set; }
		public decimal AnnualInterestRate { get; set; }
		public int ApplyFinanceChargesOnFinanceCharges { get; set; }
		public decimal MinimumPayment { get; set; }
		/// <summary>Not stored: only a lazy lookup record of an unknown ID is inactive.</summary>
		public bool Inactive { get; set; }
	}

	public class dorAccountType : dorAccountTypeBase
	{
		public IAccountTypeRecord GetRecord()
		{
			// A new object is built on each call, so changing the returned values leaves this
			// record unchanged.
			return new recAccountTypeUpdate
			{
				ID = ID, HQID = HQID, Code = Code, Description = Description, DateDueType = DateDueType, GracePeriod = GracePeriod,
				MinimumFinanceCharge = MinimumFinanceCharge, AnnualInterestRate = AnnualInterestRate,
				ApplyFinanceChargesOnFinanceCharges = ApplyFinanceChargesOnFinanceCharges, MinimumPayment = MinimumPayment
			};
		}
	}

	public class doaAccountType
	{
		public dorAccountType REC;

		public doaAccountType(dorAccountType rec)
		{
			REC = rec;
		}
	}

	public interface IAccountTypeRecord : IRecord
	{
		int HQID { get; }
		string Code { get; }
		string Description { get; }
		int DateDueType { get; }
		int GracePeriod { get; }
		decimal MinimumFinanceCharge { get; }
		decimal AnnualInterestRate { get; }
		int ApplyFinanceChargesOnFinanceCharges { get; }
		decimal MinimumPayment { get; }
	}

	/// <summary>The values of an account type, as GetRecord gives them and CopyRecord takes them.</summary>
	public class recAccountTypeUpdate : IAccountTypeRecord
	{
		public int ID { get; set; }
		public int HQID { get; set; }
		public string Code { get; set; } = "";
		public string Description { get; set; } = "";
		public int DateDueType { get; set; }
		public int GracePeriod { get; set; }
		public decimal MinimumFinanceCharge { get; set; }
		public decimal AnnualInterestRate { get; set; }
		public int ApplyFinanceChargesOnFinanceCharges { get; set; }
		public decimal MinimumPayment { get; set; }
	}

	public class doAccountType
	{
		/// <summary>
		/// ID is not listed, so inserts and updates never write it. The database assigns it, and
		/// Update takes it from Insert's return value.
		/// </summary>
		private static readonly string[] Columns = { "HQID", "Code", "Description", "DateDueType", "GracePeriod", "MinimumFinanceCharge",
			"AnnualInterestRate", "ApplyFinanceChargesOnFinanceCharges", "MinimumPayment" };

		public dorAccountType Get(SqlDatabaseScope scope, int id)
		{
			return scope.LoadOne<dorAccountType>("SELECT * FROM AccountType WHERE ID = @ID", "@ID", id);
		}

		/// <summary>Inserts a new record (setting its ID) or updates the stored one.</summary>
		public void Update(SqlDatabaseScope scope, doaAccountType doa)
		{
			dorAccountType dor = doa.REC;
			// Only a record in the Added state is inserted. Any other state is written as an
			// update matched on ID.
			if (dor.RecState == DataRecState.Added)
				dor.ID = scope.Insert("AccountType", dor, Columns);
			else
				scope.Update("AccountType", "ID", dor, Columns);
			// This runs only after the write has returned. If Insert or Update throws, the record
			// keeps its state, so retrying an Added record inserts it again.
			dor.AcceptChanges();
		}

		public void Delete(SqlDatabaseScope scope, dorAccountTypeBase dor)
		{
			scope.Execute("DELETE FROM AccountType WHERE ID = @ID", "@ID", dor.ID);
		}
	}

	public static class doAccountTypeList
	{
		public static dolRecord<dorAccountTypeBase> Get(SqlDatabaseScope scope, rrTableQuery query, int id, string param)
		{
			return KeyedSelect.Rows<dorAccountTypeBase>(scope, "*", "AccountType", "ID", id);
		}
	}

	public static class tsAccountTypeBase
	{
		public static rrTable Build()
		{
			// The first argument is the database table and the second is the title users see. Each
			// column likewise pairs a column name with a title, and Code uses the shared lookup
			// title.
			return new rrTable("AccountType", rhAccountType.TableName)
				.AddColumn(new rrTableColumn("Code", rhSysLookup.Field.Code, rrTableColumnType.String))
				.AddColumn(new rrTableColumn("Description", rhAccountType.Field.Description, rrTableColumnType.String));
		}
	}
}
