/*
 * A currency row inside a list. It deletes or resyncs itself by passing itself to the
 * boCurrenciesList parent that created it.
 */
using System;
using System.Xml.Serialization;
using MELDADEX.APP.Common;
using MELDADEX.APP.BO;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
  public class borCurrenciesList : borCurrenciesView, IRecordDelete, IRecordResync
  {
	  boCurrenciesList parent;

	  internal borCurrenciesList(boCurrenciesList parent,
      dorCurrenciesBase rec) : base(rec)
	  {
		  // A parent is required because Delete and Resync both go through it.
		  if (parent == null)
		    throw new ArgumentNullException("parent");

		  this.parent = parent;
	  }

	  public void Delete()
	  {
		    parent.Delete(this);
	  }

	  public bool Resync()
	  {
		    return parent.Resync(this);
	  }
  } 
}
