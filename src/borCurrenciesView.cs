/*
 * A read-only view over currency list rows, used as the base of borCurrenciesList. Besides the
 * numeric rates, it exposes ExchangeRateStr and ConversionRateStr, which are read straight from
 * REC.
 */
using MELDADEX.APP.Common;
using MELDADEX.APP.BO;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
  public class borCurrenciesView : borBaseRO<dorCurrenciesBase>, 
    borCurrenciesBase
  {
	  internal borCurrenciesView(dorCurrenciesBase rec) 
	  {
		  // The constructor does no null check of its own. It hands rec straight to RecordInit.
		  RecordInit(rec);
	  }

			public override
		int ID
	{
		get
		{
			 return REC.ID;
		}
	}
			public
		int HQID
	{
		get
		{
			 return REC.HQID;
		}
	}
			public
		double ExchangeRate
	{
		get
		{
			 return REC.ExchangeRate;
		}
	}
			public
		string ExchangeRateStr
	{
		get
		{
			 return REC.ExchangeRateStr;
		}
	}
			public string Description
	{
		get
		{
			 return REC.Description;
		}
	}
			public string Code
	{
		get
		{
			 return REC.Code;
		}
	}
			public
		int LocaleID
	{
		get
		{
			 return REC.LocaleID;
		}
	}
			public
			double ConversionRate
	{
		get
		{
			 return REC.ConversionRate;
		}
	}
			public
			string ConversionRateStr
	{
		get
		{
			 return REC.ConversionRateStr;
		}
	}
  } 
}
