/*
 * An editable currency record. Init creates a blank one in Full mode with state Added, and Edit
 * creates one from loaded data in the requested mode. Setters write to REC and register the change
 * by field. CopyRecord applies an incoming update through an insert path or an update path, chosen
 * by RecState. Update, Delete and Resync hand the object back to its boCurrencies parent.
 */
using System;
using MELDADEX.APP.Common;
using MELDADEX.APP.BO;
using MELDADEX.APP.DB;
using MELDADEX.RMS.DB;
using MELDADEX.RMS.BO;

namespace MELDADEX.RMS.BO
{
  public class borCurrenciesEdit : borBase<dorCurrencies>, IRecordDelete, 
    borCurrenciesBase
  {
		borCurrenciesEditMode mode;
	  boCurrencies parent;

	  internal borCurrenciesEdit(boCurrencies parent)
	  {
		  if (parent == null)
		      throw new ArgumentNullException("parent");

		  this.parent = parent;
		  // New records are always created in Full mode.
		  this.mode = borCurrenciesEditMode.Full;

			InitVariables();

		    // Create a record and set it's state for new records.
		    dorCurrencies rec = new dorCurrencies();
		    rec.RecState = DataRecState.Added;
		    RecordInit(rec);
	  }

	  internal borCurrenciesEdit(boCurrencies parent, doaCurrencies doa,
			borCurrenciesEditMode mode)
	  {
		    if (parent == null)
		      throw new ArgumentNullException("parent");
		    if (doa == null || doa.REC == null)
		      throw new ArgumentNullException("record");

		    this.parent = parent;
		    this.mode = mode;

			InitVariables();
		    Initialise(doa);
	  }
		
		private void InitVariables()
		{
		}

	  internal void Initialise(doaCurrencies doa)
	  {
		    RecordInit(doa.REC);
	  }

	  protected override void ObjectSynch(object dat, string key)
	  {
		    // Rebuilds REC from a doaCurrencies converted from the incoming object.
		    doaCurrencies doa = dat.ObjectToClass<doaCurrencies>();
		    RecordInit(doa.REC);
	  }

	  protected override object ObjectExtract(string key)
	  {
		    // Packs the current REC into a new doaCurrencies for the parent to extract.
		    return new doaCurrencies(RecordPack());
	  }

		/// <summary>
		/// Used by Copy. It resets the change tracking with state Added and clears ID to 0, so the
		/// loaded data is treated as a record with no ID.
		/// </summary>
		internal void Reset()
		{
				REC.ResetChanges(DataRecState.Added);
				REC.ID = 0;
		}

		public
		borCurrenciesEditMode Mode
	{
		get
		{
			 return this.mode;
		}
	}

	  internal boCurrencies Parent { get { return this.parent; } }

		public override bool HasChanges()
	  {
		    return base.HasChanges();
	  }

	  public void RegisterChange()
	  {
		    REC.RegisterChange();
	  }
	  protected override void RecordBuild()
	  {
		    // Use this for on record changed handling in code...
	  }

		public override
		int ID
	{
		get
		{
			 return this.REC.ID;
		}
	}
		public
		int HQID
	{
		get
		{
			 return this.REC.HQID;
		}
	}
		public
		double ExchangeRate
	{
		get
		{
			 return this.REC.ExchangeRate;
		}
		set
		{
			this.REC.ExchangeRate = value;

			RegisterChange("ExchangeRate");
		}
	}
		public string Description
	{
		get
		{
			 return this.REC.Description;
		}
		set
		{
			this.REC.Description = value;

			// Description and Code pass a number along with the field name, while the other
			// setters pass only the name.
			RegisterChange(1, "Description");
		}
	}
		public string Code
	{
		get
		{
			 return this.REC.Code;
		}
		set
		{
			this.REC.Code = value;

			RegisterChange(0, "Code");
		}
	}
		public
		int LocaleID
	{
		get
		{
			 return this.REC.LocaleID;
		}
		set
		{
			this.REC.LocaleID = value;

			RegisterChange("LocaleID");
		}
	}
			public
			double ConversionRate
	{
		get
		{
			 return this.REC.ConversionRate;
		}
		set
		{
			this.REC.ConversionRate = value;

			RegisterChange("ConversionRate");
		}
	}

			/// <summary>
			/// Returns true, which turns field change handling on for this record.
			/// </summary>
			protected override bool EnableFieldChange
	{
		get
		{
			 return true;
		}
	}
	  protected override void RecordBeforeUpdate()
	  {
		    // Use this for on record changed handling in code...
	  }

	  public void Update()
	  {
		    parent.UpdateRecord(this);
	  }

	  public void Delete()
	  {
		    parent.DeleteRecord(this);
	  }

	  public bool Resync()
	  {
		  return parent.ResyncRecord(this);
	  }

	  public ICurrenciesRecord GetRecord()
	  {
		  return REC.GetRecord();
	  }

	  public void CopyRecord(recCurrenciesUpdate rec)
	  {
		    if (rec == null)
		      throw new ArgumentNullException("rec");

		    // An Added record takes the insert path. Any other state takes the update path.
		    if (REC.RecState == DataRecState.Added)
		      CopyInsert(rec);
		    else
		      CopyUpdate(rec);
	  }

	  private void CopyUpdate(recCurrenciesUpdate rec)
	  {			
			// Only differing values are assigned, so the setters register a change only for fields
			// that actually changed. For example, an equal Code registers nothing. HQID is never
			// copied on update.
			if (ExchangeRate != rec.ExchangeRate)
			    ExchangeRate = rec.ExchangeRate;
			if (ConversionRate != rec.ConversionRate)
			    ConversionRate = rec.ConversionRate;
			if (Description != rec.Description)
			    Description = rec.Description;
			if (Code != rec.Code)
			    Code = rec.Code;
			if (LocaleID != rec.LocaleID)
			    LocaleID = rec.LocaleID;
	  }

	  private void CopyInsert(recCurrenciesUpdate rec)
	  {
		  // Writes REC directly and skips the per-field registration. Description is the
		  // exception: it goes through its setter, and only when non-empty. An empty or null
		  // Description leaves the new record's value unchanged. HQID can be set only here.
		  REC.HQID = rec.HQID;
		  REC.ExchangeRate = rec.ExchangeRate;
		  REC.ConversionRate = rec.ConversionRate;
		  if (!String.IsNullOrEmpty(rec.Description))
		      Description = rec.Description;
		  REC.Code = rec.Code;
		  REC.LocaleID = rec.LocaleID;

		  // One change is then registered through the base method with a null argument.
		  base.RegisterChange(null);
	  }

	  public static borCurrenciesEdit Edit(IBusinessContext ctx, int ID, 
	    borCurrenciesEditMode mode)
	  {
		    return ((boCurrencies)ObjectFactory.GetObject(
					typeof(boCurrencies), ctx)).Edit(ID, mode);
	  }
  } 
}
