/*
 * Returns the context's cached Currency table schema. On the first request it builds the schema
 * from tsCurrenciesBase and stores it under "Currency" for later calls.
 */
using MELDADEX.APP.DB;
using MELDADEX.APP.BO;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
  public static class tsCurrencies
  {
		public static rrTable Build(IBusinessContext ctx)
		{
			rrTable table = ctx.TableSchema.Get("Currency");

			if (table != null)
				return table;

			table = tsCurrenciesBase.Build();
			ctx.TableSchema.Add("Currency", table);

			return table;
		}
  }
}
