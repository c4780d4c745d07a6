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
	*                  DATA ACCESS CLASS  - READ-ONLY                       *
	*                             - ViewFull Mode -                         *
	*                               borSchedule                             *
	*                                                                       *
	************************************************************************/
	/// <summary>Data business class instance with user fields
	/// (Read-Only)</summary>
	/// <remarks>A business class instance is returned by boSchedule from a 
	/// number of supported search methods.</remarks>
	public class borSchedule : borBaseRO<dorSchedule>, borScheduleBase, ISchedule
	{
		//  ------------------------------------------------------------
		//  IMPLEMENTATION
		//  ------------------------------------------------------------
		/// <summary>View mode the record was loaded in</summary>
		private borScheduleViewMode _mode;

		/// <summary>Save parent business object</summary>
		private boSchedule _parent;

		/// <summary>
		/// Only boSchedule creates instances, and a loaded record is required.
		/// </summary>
		internal borSchedule(boSchedule parent, doaSchedule doa, borScheduleViewMode mode)
		{
			if (parent == null) throw new ArgumentNullException("parent");
			if (doa == null || doa.REC == null) throw new ArgumentNullException("record");
			_parent = parent;
			_mode = mode;
			// bizInit is also called by boSchedule.Resync to reload this same instance.
			bizInit(doa);
		}


		/// <summary>
		/// Init class data for the specified data access object</summary>
		/// <param name="doa">Data access object</param>
		internal void bizInit(doaSchedule doa)
		{
			RecordInit(doa.REC);
		}

		/// <summary>
		/// Exposed so Resync re-reads with the mode this object was loaded in.
		/// </summary>
		internal borScheduleViewMode ViewMode { get { return _mode; } }

		//  ------------------------------------------------------------
		/// <summary>Record ID</summary>
		public override int ID { get { return REC.ID; } }
		/// <summary>HQ ID</summary>
		public int HQID { get { return REC.HQID; } }
		/// <summary>[Field] Description</summary>
		public string Description { get { return REC.Description; } }
		/// <summary>[Field] Increment</summary>
		public ScheduleIncrement Increment { get { return REC.Increment; } }

		//  ------------------------------------------------------------
		public bool Resync() { return _parent.Resync(this); }


		/// <summary>
		/// Hands back the record's own IScheduleRecord form.
		/// </summary>
		public IScheduleRecord GetRecord()
		{
			return REC.GetRecord();
		}

		//  ------------------------------------------------------------
		//  STATIC ROUTINES FOR QUICK READ-ONLY CALLS
		//  ------------------------------------------------------------
		/// <summary>Static Get method.</summary>
		/// <param name="ctx">Business context</param>
		/// <param name="ID">Record ID</param>
		public static borSchedule Get(IBusinessContext ctx, int ID, borScheduleViewMode mode)
		{
			// Resolves boSchedule for the context, then reads by ID. Null when no record is found.
			return ((boSchedule)ObjectFactory.GetObject(typeof(boSchedule), ctx)).Get(ID, mode);
		}


		/// <summary>Get by user interface key.</summary>
		/// <param name="ctx">Business context</param>
		/// <param name="key">User interface key</param>
		/// <param name="exact">Indicates that key matching is to be exact</param>
		public static borSchedule Get(IBusinessContext ctx, string key, bool exact, borScheduleViewMode mode)
		{
			// Resolves boSchedule for the context, then reads by key. Null when nothing matches.
			return ((boSchedule)ObjectFactory.GetObject(typeof(boSchedule), ctx)).Get(key, exact, mode);
		}
	}
}
