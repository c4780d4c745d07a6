/*
 * Returns the "PSAUTHTRANSACTION" schema from the context, building and storing it on first use.
 * Later calls with the same context reuse that stored table.
 */
namespace MELDADEX.RMS.BO
{
	public static class tsTokenList
	{
		public static MELDADEX.APP.DB.rrTable Build(MELDADEX.APP.BO.IBusinessContext ctx)
		{
			MELDADEX.APP.DB.rrTable table;
			table = ctx.TableSchema.Get("PSAUTHTRANSACTION");
			if (table == null)
			{
				table = MELDADEX.RMS.DB.tsTokenListBase.Build();
				ctx.TableSchema.Add("PSAUTHTRANSACTION", table);
			}
			return table;
		}
	}
}
