using MELDADEX.APP.DB;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.RMS.Common;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
	/************************************************************************
	*                                                                       *
	*                  CUSTOM BUSINESS IMPLEMENTATION CLASS                 *
	*                               boSchedule                              *
	*                                                                       *
	************************************************************************/
	/// <summary>The business class is used to operate on a single 
	/// borSchedule instance.</summary>
	/// <seealso cref="borSchedule"/>
	/// <seealso cref="borScheduleEdit"/>
	public class boSchedule : boBaseRecord<borScheduleEdit, dorSchedule, aoSchedule>
	{
		/// <summary>Context helper instance</summary>
		public readonly ContextHelper CH;

		/// <summary>Class constructor</summary>
		public boSchedule(IBusinessContext ctx) : base(ctx) { CH = new ContextHelper(Context); }

		/// <summary>
		/// Every access type is allowed for schedules.
		/// </summary>
		public override bool AccessOK(AccessTokenType access) { return true; }

		/// <param name="ID">Record ID</param>
		public borSchedule Get(int ID, borScheduleViewMode mode)
		{
			// Reads in view mode, "V" or "VF". Gives null when no record is found.
			return ToClass(
				(doaSchedule)this.GetRecord(ParamEncoder.EncodeKey(ID), EncodeMode(mode)),
					mode);
		}


		/// <param name="key">User interface key</param>
		/// <param name="exact">Indicates that key matching is to be exact</param>
		public borSchedule Get(string key, bool exact, borScheduleViewMode mode)
		{
			// Same as the ID form, but looks the schedule up by key text, exactly or loosely.
			return ToClass(
				(doaSchedule)this.GetRecord(ParamEncoder.EncodeKey(key, exact), EncodeMode(mode)),
					mode);
		}


		/// <summary>
		/// To class</summary>
		internal borSchedule ToClass(doaSchedule doa, borScheduleViewMode mode)
		{
			// Null for both a missing object and an object without a record.
			if (doa == null || doa.REC == null)
				return null;
			return new borSchedule(this, doa, mode);
		}


		/// <summary>
		/// Start a detached object</summary>
		public borScheduleEdit Init()
		{
			// A new detached object in Full edit mode and Insert state. No database read is made.
			return new borScheduleEdit(this);
		}


		/// <summary>
		/// Copy an object</summary>
		/// <param name="ID">Record ID</param>
		/// <param name="mode">Editing mode</param>
		public borScheduleEdit Copy(int ID, borScheduleEditMode mode)
		{
			// Loads the source for edit first. A missing source gives null.
			borScheduleEdit bor = Edit(ID, mode);
			if (bor == null)
				return null;
			// Resets the loaded copy to Insert with ID 0, so saving it adds a new row and leaves
			// the source row alone.
			bor.InitCopy();
			return bor;
		}


		/// <summary>
		/// Edit action - get the business object for update</summary>
		/// <param name="ID">Record ID</param>
		/// <param name="mode">Editing mode</param>
		public borScheduleEdit Edit(int ID, borScheduleEditMode mode)
		{
			var doa = (doaSchedule)GetRecord(ParamEncoder.EncodeKey(ID), EncodeMode(mode));
			if (doa == null || doa.REC == null)
				return null;
			return new borScheduleEdit(this, doa, mode);
		}


		/// <summary>
		/// Update interface implementation
		/// Timestamp synchronization implementation - VReader</summary>
		/// <param name="bor">Current business state (active business object)</param>
		internal bool Resync(borSchedule bor)
		{
			// Re-reads with the same ID and view mode. When the record is gone, false is returned
			// and the object keeps its old data.
			doaSchedule doa = (doaSchedule)GetRecord(
					ParamEncoder.EncodeKey(bor.ID),
					EncodeMode(bor.ViewMode));
			if (doa == null || doa.REC == null)
				return false;

			bor.bizInit(doa);
			return true;
		}

		/// <summary>
		/// Update interface - Timestamp synchronization implementation - VWriter</summary>
		/// <param name="bor">Current business state (active business object)</param>
		internal bool Resync(borScheduleEdit bor)
		{
			// The base check must pass first; otherwise false is returned without a read.
			if (!ValidateResync(bor))
				return false;

			doaSchedule doa = (doaSchedule)GetRecord(
					ParamEncoder.EncodeKey(bor.ID),
					EncodeMode(bor.Mode));
			if (doa == null || doa.REC == null)
				return false;

			// Reloads into the same instance, so existing references see the fresh data.
			bor.bizInit(doa);
			return true;
		}


		/// <summary>
		/// Update operations - by object</summary>
		/// <param name="bor">Current business state (active business object)</param>
		internal void Update(borScheduleEdit bor)
		{
			UpdateCore(bor);
		}

		/// <summary>
		/// Delete operations - by object</summary>
		/// <param name="bor">Current business state (active business object)</param>
		internal void Delete(borScheduleEdit bor)
		{
			DeleteCore(bor);
		}


		/// <param name="bor">Current business state (active business object)</param>
		internal doaSchedule Extract(borScheduleEdit bor)
		{
			return (doaSchedule)ExtractCore(bor, true);
		}

		/// <summary>
		/// Encode mode
		/// </summary>
		private string EncodeMode(borScheduleViewMode mode)
		{
			string param = "V";
			if (borScheduleViewMode.Full == mode)
				param += "F";
			return param;
		}

		/// <summary>
		/// Encode mode
		/// </summary>
		private string EncodeMode(borScheduleEditMode mode)
		{
			// Edit modes encode as "E" or "EF", apart from the view codes "V" or "VF".
			string param = "E";
			if (borScheduleEditMode.Full == mode)
				param += "F";
			return param;
		}

	}
}
