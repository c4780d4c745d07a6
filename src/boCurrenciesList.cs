/*
 * Lists currency rows. The schema comes from the cached Currency table, each row is wrapped as a
 * borCurrenciesList, and access is granted unconditionally.
 */
using System.Xml.Serialization;
using MELDADEX.APP.Common;
using MELDADEX.APP.BO;
using MELDADEX.APP.DB;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
  public class boCurrenciesList : boListView<borCurrenciesList, 
  dorCurrenciesBase, aoCurrencies>
  {
		public readonly ContextHelper CH;
		public boCurrenciesList(IBusinessContext ctx)
			: base (ctx)
		{
			CH = new ContextHelper(Context);
		}

	  public override bool AccessOK(AccessTokenType access)
	  {
		    return true;
	  }

		protected override rrTable GetTable()
		{
			// tsCurrencies.Build reuses the context's cached schema after the first call.
			return tsCurrencies.Build(this.Context);
		}

		protected override borCurrenciesList CreateRec(dorCurrenciesBase dor)
	  {
		    return new borCurrenciesList(this, dor);
	  }
  }
}
