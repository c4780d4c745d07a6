/*
 * Manages number series records. boNumberSeriesList edits them through aoNumberSeries, wrapping
 * each one as a borNumberSeries, and loNumberSeries loads them into a lookup of lorNumberSeries
 * readers. Edit and Copy fetch a record by encoded ID with an edit parameter, and Copy then turns
 * it into an unsaved record, while Init starts a blank one. ListChanged resets the loNumberSeries
 * dictionary, and lomNumberSeries resolves an ID or a code against it, throwing when the entry is
 * missing or invalid.
 */
namespace MELDADEX.RMS.BO
{
	using System;
	using System.ComponentModel;

	using MELDADEX.APP.Core;
	using MELDADEX.APP.Common;
	using MELDADEX.APP.BO;
	using MELDADEX.APP.DB;

	using MELDADEX.RMS.DB;
	using MELDADEX.RMS.Common;



	// 'boNumberSeriesList' Business Object:
	public class boNumberSeriesList: boListEdit<borNumberSeries, dorNumberSeries, aoNumberSeries>
	{
		public readonly ContextHelper CH;
		public boNumberSeriesList(IBusinessContext ctx): base(ctx)
		{
			this.CH = new ContextHelper(this.Context);
		}

		/// <summary>
		/// View access is tested against the "50.00" token, and every other access type against
		/// "50.21".
		/// </summary>
		public override bool AccessOK(AccessTokenType access)
		{
			if (access == AccessTokenType.View)
				return this.CH.AccessOK("50.00");
			else
				return this.CH.AccessOK("50.21");
		}

		protected override rrTable GetTable()
		{
			return TableSchema.Blank("NumberSeries", "Code");
		}

		protected override borNumberSeries CreateRec(dorNumberSeries dor)
		{
			return new borNumberSeries(this, dor);
		}

		/// <summary>
		/// Resets the loNumberSeries dictionary whenever this list changes, because
		/// loNumberSeries.Load builds its readers from a separate select.
		/// </summary>
		protected override void ListChanged()
		{
			base.Context.Dictionary.Reset<loNumberSeries>();
		}

		public borNumberSeries Init()
		{
			return new borNumberSeries(this);
		}

		/// <summary>
		/// Returns null when no record has that ID. Otherwise ResetForCopy clears the ID to 0 and
		/// marks the fetched record Added, so it is saved as a new record.
		/// </summary>
		public borNumberSeries Copy(int ID, borNumberSeriesEditMode mode)
		{
			var rec = this.Edit(ID, mode);
			if (rec == null)
				return rec;
			rec.ResetForCopy();
			return rec;
		}

		/// <summary>
		/// The key is the ID encoded by ParamEncoder and the param comes from EditParam, so Full
		/// mode sends "EF" and any other mode sends "E".
		/// </summary>
		public borNumberSeries Edit(int ID, borNumberSeriesEditMode mode)
		{
			var rec = base.GetRecord(ParamEncoder.EncodeKey(ID), this.EditParam(mode));
			if (rec == null)
				return null;
			return new borNumberSeries(this, rec);
		}

		/// <summary>
		/// Starts with "V" and appends "F" only in Full mode.
		/// </summary>
		private string ViewParam(borNumberSeriesViewMode mode)
		{
			var result = "V";
			if (mode != borNumberSeriesViewMode.Full)
				return result;
			else
				result += "F";
			return result;
		}

		private string EditParam(borNumberSeriesEditMode mode)
		{
			var result = "E";
			if (mode != borNumberSeriesEditMode.Full)
				return result;
			else
				result += "F";
			return result;
		}
	}

	// 'borNumberSeries' Business Object:
	public class borNumberSeries: borBase<dorNumberSeries>, IRecordDelete, IRecordUpdate, IRecordResync
	{
		private boNumberSeriesList parent;
		internal borNumberSeries(boNumberSeriesList parent)
		{
			if (parent == null)
				throw new ArgumentNullException("parent");
			this.parent = parent;
			var rec = new dorNumberSeries();
			rec.RecState = DataRecState.Added;
			this.RecordInit(rec);
		}

		internal borNumberSeries(boNumberSeriesList parent, dorNumberSeries rec)
		{
			if (parent == null)
				throw new ArgumentNullException("parent");
			this.parent = parent;
			// A null record is replaced by an empty one marked Unchanged, unlike the Added record
			// the other constructor creates.
			if (rec == null)
			{
				rec = new dorNumberSeries();
				rec.RecState = DataRecState.Unchanged;
			}
			this.RecordInit(rec);
		}

		protected override IBindingList RecordList
		{
			get
			{
				return this.parent.List;
			}
		}

		public override int ID
		{
			get
			{
				return base.REC.ID;
			}
		}

		public string Code
		{
			get
			{
				return base.REC.Code;
			}
			set
			{
				base.REC.Code = value;
				// Index 1 matches the GetParam(1) test in aoNumberSeries.doPost that guards the
				// unique-code check.
				this.RegisterChange(1, "Code");
			}
		}

		public virtual string Name
		{
			get
			{
				return base.REC.Name;
			}
			set
			{
				base.REC.Name = value;
				this.RegisterChange("Name");
			}
		}

		public bool Inactive
		{
			get
			{
				return base.REC.Inactive;
			}
			set
			{
				base.REC.Inactive = value;
				this.RegisterChange("Inactive");
			}
		}

		public string Prefix
		{
			get
			{
				return base.REC.Prefix;
			}
			set
			{
				base.REC.Prefix = value;
				this.RegisterChange("Prefix");
			}
		}

		public byte NoOfDigit
		{
			get
			{
				return base.REC.NoOfDigit;
			}
			set
			{
				base.REC.NoOfDigit = value;
				this.RegisterChange("NoOfDigit");
			}
		}

		public int LastUsed
		{
			get
			{
				return base.REC.LastUsed;
			}
			set
			{
				// Zero is allowed; only negative values are rejected, before the record is
				// changed.
				if (value < 0)
					throw new ValidationException(ResAppText.ValueMustPositive(rhNumberSeries.Field.LastUsed));
				base.REC.LastUsed = value;
				this.RegisterChange("LastUsed");
			}
		}

		protected override void RecordBeforeUpdate()
		{
			// A null or empty Code blocks the update; a code made only of spaces passes this test.
			if (!string.IsNullOrEmpty(base.REC.Code))
				return;
			else
				throw new ValidationException(ResAppText.ValueNotBlank("Code"));
		}

		public void Update()
		{
			this.parent.Update(this);
		}

		public void Delete()
		{
			this.parent.Delete(this);
		}

		public bool Resync()
		{
			return this.parent.Resync(this);
		}

		internal void ResetForCopy()
		{
			// Change tracking is reset to Added before the ID is cleared, and the copy keeps every
			// other field of the fetched record.
			base.REC.ResetChanges(DataRecState.Added);
			base.REC.ID = 0;
		}
	}

	// 'loNumberSeries' Business Object:
	[Number(901001001)]
	public class loNumberSeries: loBase<lorNumberSeries, aoNumberSeries>
	{
		public loNumberSeries(IBusinessContext ctx): base(ctx)
		{
		}

		public override void Load()
		{
			base.Load();
			// BaseSelect runs with no query or record. A null result or list returns early,
			// leaving only what base.Load set up.
			var recs = (dolRecord<dorNumberSeries>) base.BaseSelect(null, null);
			if (recs == null || recs.List == null)
				return;
			for (int i = 0; i < recs.List.Length; i++)
			{
				// Each reader goes into HT, keyed by ID, and into LS in select order.
				var rec = new lorNumberSeries(this, recs.List[i]);
				base.HT.Add(rec.ID, rec);
				base.LS.Add(rec);
			}
		}

		protected override lorNumberSeries CreateRec(int id, string code)
		{
			return new lorNumberSeries(this, id, code);
		}

		public override bool Cacheable
		{
			get
			{
				return false;
			}
		}
	}

	// 'lorNumberSeries' Reader-Object:
	public class lorNumberSeries: lorBase
	{
		private loNumberSeries parent;
		private dorNumberSeries rec;
		/// <summary>
		/// Builds a reader from only an ID and a code; as in lorLogin, a nonzero ID marks it
		/// Inactive.
		/// </summary>
		internal lorNumberSeries(loNumberSeries parent, int id, string code)
		{
			if (parent == null)
				throw new ArgumentNullException("parent");
			this.parent = parent;
			this.rec = new dorNumberSeries();
			this.rec.ID = id;
			this.rec.Code = code;
			this.rec.Inactive = (id != 0);
		}

		internal lorNumberSeries(loNumberSeries parent, dorNumberSeries dor)
		{
			if (parent == null)
				throw new ArgumentNullException("parent");
			if (dor == null)
				throw new ArgumentNullException("record");
			this.parent = parent;
			this.rec = dor;
		}

		public override int ID
		{
			get
			{
				return this.rec.ID;
			}
		}

		public override string Code
		{
			get
			{
				return this.rec.Code;
			}
		}

		public override string Name
		{
			get
			{
				return this.rec.Name;
			}
		}

		public override bool Inactive
		{
			get
			{
				return this.rec.Inactive;
			}
		}

		public string Prefix
		{
			get
			{
				return this.rec.Prefix;
			}
		}

		public byte NoOfDigit
		{
			get
			{
				return this.rec.NoOfDigit;
			}
		}

		public int LastUsed
		{
			get
			{
				return this.rec.LastUsed;
			}
		}
	}

	// 'lomNumberSeries' Reader-Map:
	public class lomNumberSeries: lomBase<lorNumberSeries>
	{
		public lomNumberSeries(DictionaryResolver<lorNumberSeries> dic): base(dic)
		{
		}

		/// <summary>
		/// Zero returns null without a lookup. A nonzero ID that is missing or not IsValid throws a
		/// ValidationException, so Resolve(3) returns the entry only if entry 3 exists and is
		/// valid.
		/// </summary>
		public lorNumberSeries Resolve(int value)
		{
			if (value == 0)
				return null;
			lorNumberSeries result = base.Dictionary[value];
			if (result != null && result.IsValid)
				return result;
			throw new ValidationException(ResAppText.ValueInvalid(rhNumberSeries.TableName, "ID", value));
		}

		/// <summary>
		/// The same rule, keyed by code: null or empty returns null, and anything else must match a
		/// valid entry.
		/// </summary>
		public lorNumberSeries Resolve(string value)
		{
			if (string.IsNullOrEmpty(value))
				return null;
			lorNumberSeries result = base.Dictionary[value];
			if (result != null && result.IsValid)
				return result;
			throw new ValidationException(ResAppText.ValueInvalid(rhNumberSeries.TableName, rhSysLookup.Field.Code, value));
		}
	}
}
