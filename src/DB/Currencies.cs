/*
 * Reads and writes rows of the Currency table. Lists load dorCurrenciesBase rows through
 * doCurrenciesList, and doCurrencies.Get loads one dorCurrencies by ID. To save a record, the
 * caller wraps it in doaCurrencies and passes it to doCurrencies.Update, which inserts or updates
 * it according to its RecState. GetRecord copies the values into a separate recCurrenciesUpdate.
 * tsCurrenciesBase describes the three columns a list displays.
 */
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;
using MELDADEX.RMS.Common;

namespace MELDADEX.RMS.DB
{
	/// <summary>A row of Currency as the list reads it; the Str members are the rates as text.</summary>
	public class dorCurrenciesBase : dorBase
	{
		public int ID { get; set; }
		public int HQID { get; set; }
		public string Code { get; set; } = "";
		public string Description { get; set; } = "";
		public double ExchangeRate { get; set; }
		public double ConversionRate { get; set; }
		public int LocaleID { get; set; }
		/// <summary>
		/// double.ToString with no format uses the current culture, so a rate of 1.25 reads "1.25"
		/// or "1,25" depending on the machine's settings.
		/// </summary>
		public string ExchangeRateStr { get { return ExchangeRate.ToString(); } }
		public string ConversionRateStr { get { return ConversionRate.ToString(); } }
	}

	public class dorCurrencies : dorCurrenciesBase
	{
		public ICurrenciesRecord GetRecord()
		{
			return new recCurrenciesUpdate
			{
				ID = ID, HQID = HQID, Code = Code, Description = Description, ExchangeRate = ExchangeRate,
				ConversionRate = ConversionRate, LocaleID = LocaleID
			};
		}
	}

	public class doaCurrencies
	{
		public dorCurrencies REC;

		public doaCurrencies(dorCurrencies rec)
		{
			REC = rec;
		}
	}

	public interface ICurrenciesRecord : IRecord
	{
		int HQID { get; }
		string Code { get; }
		string Description { get; }
		double ExchangeRate { get; }
		double ConversionRate { get; }
		int LocaleID { get; }
	}

	/// <summary>The values of a currency, as GetRecord gives them and CopyRecord takes them.</summary>
	public class recCurrenciesUpdate : ICurrenciesRecord
	{
		public int ID { get; set; }
		public int HQID { get; set; }
		public string Code { get; set; } = "";
		public string Description { get; set; } = "";
		public double ExchangeRate { get; set; }
		public double ConversionRate { get; set; }
		public int LocaleID { get; set; }
	}

	public class doCurrencies
	{
		/// <summary>
		/// ID is not listed: the database assigns it, and Update takes it from Insert's return
		/// value.
		/// </summary>
		private static readonly string[] Columns = { "HQID", "Code", "Description", "ExchangeRate", "ConversionRate", "LocaleID" };

		public dorCurrencies Get(SqlDatabaseScope scope, int id)
		{
			return scope.LoadOne<dorCurrencies>("SELECT * FROM Currency WHERE ID = @ID", "@ID", id);
		}

		/// <summary>Inserts a new record (setting its ID) or updates the stored one.</summary>
		public void Update(SqlDatabaseScope scope, doaCurrencies doa)
		{
			dorCurrencies dor = doa.REC;
			// Only an Added record is inserted; any other state is written as an update matched on
			// ID.
			if (dor.RecState == DataRecState.Added)
				dor.ID = scope.Insert("Currency", dor, Columns);
			else
				scope.Update("Currency", "ID", dor, Columns);
			// This runs only after the write has returned, so a failed insert leaves the record
			// Added and a retry inserts it again.
			dor.AcceptChanges();
		}

		public void Delete(SqlDatabaseScope scope, dorCurrenciesBase dor)
		{
			scope.Execute("DELETE FROM Currency WHERE ID = @ID", "@ID", dor.ID);
		}
	}

	public static class doCurrenciesList
	{
		public static dolRecord<dorCurrenciesBase> Get(SqlDatabaseScope scope, rrTableQuery query, int id, string param)
		{
			return KeyedSelect.Rows<dorCurrenciesBase>(scope, "*", "Currency", "ID", id);
		}
	}

	public static class tsCurrenciesBase
	{
		public static rrTable Build()
		{
			// Code, Description and ExchangeRate are the only columns shown; ConversionRate and
			// LocaleID stay out of the list.
			return new rrTable("Currency", rhCurrencies.TableName)
				.AddColumn(new rrTableColumn("Code", rhCurrencies.Field.Code, rrTableColumnType.String))
				.AddColumn(new rrTableColumn("Description", rhCurrencies.Field.Description, rrTableColumnType.String))
				.AddColumn(new rrTableColumn("ExchangeRate", rhCurrencies.Field.ExchangeRate, rrTableColumnType.Number));
		}
	}
}
