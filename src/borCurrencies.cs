/*
 * A read-only currency record tied to its boCurrencies parent and its view mode. Each property
 * reads straight from REC. Resync asks the parent to re-read by this ID and mode, and the parent
 * then calls Initialise to replace the loaded data. The static Get methods fetch a boCurrencies
 * through ObjectFactory for the given context.
 */
using System;
using MELDADEX.APP.Common;
using MELDADEX.APP.BO;
using MELDADEX.RMS.DB;
using MELDADEX.RMS.BO;

namespace MELDADEX.RMS.BO
{
  public class borCurrencies : borBaseRO<dorCurrencies>, borCurrenciesBase
  {
		borCurrenciesViewMode mode;
	  boCurrencies parent;
	  internal borCurrencies(boCurrencies parent, doaCurrencies doa,
			borCurrenciesViewMode mode)
	  {
		    if (parent == null)
		      throw new ArgumentNullException("parent");
		    // Both a parent and loaded data are required, because Resync and every property depend
		    // on them.
		    if (doa == null || doa.REC == null)
		      throw new ArgumentNullException("record");

		    this.parent = parent;
		    this.mode = mode;

		    Initialise(doa);
	  }

	/// <summary>
	/// Called both by the constructor and by boCurrencies.ResyncRecord, so a resync reloads REC on
	/// this same object.
	/// </summary>
	internal void Initialise(doaCurrencies doa)
	{
			RecordInit(doa.REC);
	}

	internal borCurrenciesViewMode Mode { get { return this.mode; } }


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


	  public bool Resync()
	  {
		    return parent.ResyncRecord(this);
	  }

	  public ICurrenciesRecord GetRecord()
	  {
		    return REC.GetRecord();
	  }

	  /// <summary>
	  /// A shortcut that resolves the business object from the context and loads by ID.
	  /// </summary>
	  public static borCurrencies Get(IBusinessContext ctx, int ID, 
	    borCurrenciesViewMode mode)
	  {
		    return ((boCurrencies)ObjectFactory.GetObject(
					typeof(boCurrencies), ctx)).Get(ID, mode);
	  }

	  public static borCurrencies Get(IBusinessContext ctx, string key, bool exact, 
	    borCurrenciesViewMode mode)
	  {
		    return ((boCurrencies)ObjectFactory.GetObject(
					typeof(boCurrencies), ctx)).Get(key, exact, mode);
	  }


  } 
}
