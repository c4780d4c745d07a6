/*
 * Returns the "Customer" schema kept in the context's table schemas. On the first request it
 * builds the schema with tsCustomerBase.Build and stores it there.
 */
namespace MELDADEX.RMS.BO
{
	public static class tsCustomer
	{
		public static MELDADEX.APP.DB.rrTable Build(MELDADEX.APP.BO.IBusinessContext ctx)
		{
			MELDADEX.APP.DB.rrTable table;
			table = ctx.TableSchema.Get("Customer");
			if (table == null)
			{
				table = MELDADEX.RMS.DB.tsCustomerBase.Build();
				ctx.TableSchema.Add("Customer", table);
			}
			return table;
		}
	}
}
