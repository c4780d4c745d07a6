using System;
using MELDADEX.APP.DB;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.RMS.Common;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
	/************************************************************************
	*                                                                       *
	*                  DATA ACCESS CLASS  - READ/WRITE                      *
	*                             - EditFull Mode -                         *
	*                            - EditHead Mode -                          *
	*                               borScheduleEdit                         *
	*                                                                       *
	************************************************************************/
	/// <summary>Business class instance with all user fields
	/// and support for all update methods</summary>
	/// <remarks>A business class instance is returned by boSchedule from a 
	/// number of supported search methods.</remarks>
	public class borScheduleEdit : borBase<dorSchedule>, IRecordDelete, borScheduleBase, ISchedule
	{
		//  ------------------------------------------------------------
		//  IMPLEMENTATION
		//  ------------------------------------------------------------
		/// <summary>Edit mode the record was opened in</summary>
		private borScheduleEditMode _mode;

		/// <summary>Business class parent object</summary>
		private boSchedule _parent;

		/// <summary>
		/// Detached form used by boSchedule.Init. The mode is always Full and the record always
		/// starts in Insert state.
		/// </summary>
		internal borScheduleEdit(boSchedule parent)
		{
			if (parent == null)
				throw new ArgumentNullException("parent");
			_parent = parent;
			_mode = borScheduleEditMode.Full;
			dorSchedule rec = new dorSchedule();
			// Insert state makes aoSchedule.Update demand a non-blank Description on save.
			rec.RecState = DataRecState.Added;
			base.RecordInit(rec);
		}

		/// <summary>
		/// Loaded form used by boSchedule.Edit; a loaded record is required.
		/// </summary>
		internal borScheduleEdit(boSchedule parent, doaSchedule doa, borScheduleEditMode mode)
		{
			if (parent == null) throw new ArgumentNullException("parent");
			if (doa == null || doa.REC == null) throw new ArgumentNullException("record");
			_parent = parent;
			_mode = mode;
			RecordInit(doa.REC);
		}


		/// <summary>
		/// Init class data for the specified data access object</summary>
		/// <param name="doa">Data access object</param>
		internal void bizInit(doaSchedule doa)
		{
			// Replaces the wrapped record in place; used by Resync.
			base.RecordInit(doa.REC);
		}

		/// <summary>
		/// Loads business object fields from the object instance</summary>
		/// <param name="dat">External source data (data object to revert to)</param>
		/// <param name="key">Key or edit parameter hint</param>
		protected override void ObjectSynch(object dat, string key)
		{
			// Converts the incoming data to doaSchedule and reloads from its record.
			doaSchedule doa = ConvertExt.ObjectToClass<doaSchedule>(dat);
			base.RecordInit(doa.REC);
		}

		/// <summary>
		/// Convert current business instance to the specified data access object type</summary>
		/// <param name="key">Key or edit parameter hint</param>
		protected override object ObjectExtract(string key)
		{
			// Packs the current field values into a new doaSchedule for saving.
			return new doaSchedule(RecordPack());
		}


		//  ------------------------------------------------------------
		internal void InitCopy()
		{
			// Marks the record as Insert first, then clears the ID, so a save adds a new row.
			this.REC.ResetChanges(DataRecState.Added);
			this.REC.ID = 0;
		}

		/// <summary>Business state. This property describes the editing (business) mode 
		/// the business instance is editing.</summary>
		public borScheduleEditMode Mode { get { return _mode; } }

		/// <summary>Owner of the object instance</summary>
		internal boSchedule bizOwner { get { return _parent; } }

		public override bool HasChanges()
		{
			return base.HasChanges();
		}


		//  ------------------------------------------------------------
		protected override void RecordBuild()
		{
		}
		//  ------------------------------------------------------------
		/// <summary>Record ID</summary>
		public override int ID { get { return this.REC.ID; } }
		/// <summary>HQ ID</summary>
		public int HQID { get { return this.REC.HQID; } }
		/// <summary>[Field] Description</summary>
		public string Description { get { return this.REC.Description; } set { this.REC.Description = value; RegisterChange("Description"); } }
		/// <summary>[Field] Increment</summary>
		public ScheduleIncrement Increment
		{
			get { return this.REC.Increment; }
			set
			{
				// Only a value whose text is exactly "15", "30" or "60" is replaced. An enum value
				// prints as bare digits only when it matches no named member, so named members
				// pass through unchanged.
				switch (value.ToString())
				{
					case "15":
						value = ScheduleIncrement.Increment15;
						break;
					case "30":
						value = ScheduleIncrement.Increment30;
						break;
					case "60":
						value = ScheduleIncrement.Increment60;
						break;
				}
				this.REC.Increment = value; RegisterChange(3, "Increment");
			}
		}
		/// <summary>[Field] StartDay</summary>
		public int StartDay { get { return this.REC.StartDay; } set { this.REC.StartDay = value; RegisterChange("StartDay"); } }
		/// <summary>[Field] EndDay</summary>
		public int EndDay { get { return this.REC.EndDay; } set { this.REC.EndDay = value; RegisterChange("EndDay"); } }
		/// <summary>[Field] StartTime</summary>
		public DateTime StartTime { get { return this.REC.StartTime; } set { this.REC.StartTime = value; RegisterChange("StartTime"); } }
		/// <summary>[Field] EndTime</summary>
		public DateTime EndTime { get { return this.REC.EndTime; } set { this.REC.EndTime = value; RegisterChange("EndTime"); } }
		/// <summary>[Field] Listschedule</summary>
		public System.Data.DataTable Listschedule { get { return this.REC.Listschedule; } set { this.REC.Listschedule = value; } }
		/// <summary>[Field] Clearschedule</summary>
		public System.Data.DataTable Clearschedule { get { return this.REC.Clearschedule; } set { this.REC.Clearschedule = value; } }

		//  ------------------------------------------------------------
		protected override bool EnableFieldChange
		{
			// Field changes are always enabled for this object.
			get { return true; }
		}

		protected override void RecordBeforeUpdate() { }

		public void Update() { _parent.Update(this); }

		public void Delete() { _parent.Delete(this); }

		public bool Resync() { return _parent.Resync(this); }


		public IScheduleRecord GetRecord()
		{
			return this.REC.GetRecord();
		}


		/// <summary>
		/// Copy from record</summary>
		/// <param name="rec"></param>
		public void CopyRecord(recScheduleUpdate rec)
		{
			// A null source throws before any field is touched.
			if (rec == null)
				throw new System.ArgumentNullException("rec");
			// An existing record takes only the fields that differ. A new record takes its
			// identity fields.
			if (this.REC.RecState != DataRecState.Added)
				CopyRecordSetter(rec);
			else
				CopyRecordIdentity(rec);
		}


		/// <summary>
		/// Copy from record to get setter properties</summary>
		/// <param name="rec"></param>
		void CopyRecordSetter(recScheduleUpdate rec)
		{
			// Comparing before setting keeps unchanged fields from being registered as changes.
			if (Description != rec.Description)
				Description = rec.Description;

			if (Increment != rec.Increment)
				Increment = rec.Increment;

		}


		/// <summary>
		/// Copy from record to get identity properties properties</summary>
		/// <param name="rec"></param>
		void CopyRecordIdentity(recScheduleUpdate rec)
		{
			// A blank incoming Description keeps the current one.
			if (!string.IsNullOrEmpty(rec.Description))
				Description = rec.Description;

			// Increment is always copied, through its setter and that setter's mapping.
			Increment = rec.Increment;

			RegisterChange(null);
		}


		/// <summary>Static Edit method.</summary>
		/// <param name="ctx">Business context</param>
		/// <param name="ID">Record ID</param>
		/// <param name="mode">Editing mode</param>
		public static borScheduleEdit Edit(IBusinessContext ctx, int ID, borScheduleEditMode mode)
		{
			// Resolves boSchedule for the context and opens the record for edit. Null when it is
			// missing.
			return ((boSchedule)ObjectFactory.GetObject(typeof(boSchedule), ctx)).Edit(ID, mode);
		}

	}
}
