using MELDADEX.APP.DB;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.RMS.Common;
using RMS = MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
	using RMS = MELDADEX.RMS.DB;
	//  ----------------------------------------------------------------
	/// <summary>
	/// Application operator class
	/// Select() - Implementation of IActionSelect - </summary>
	/// <remarks>
	/// The select method takes a query descriptor and the key value arguments 
	/// and returns matching read-only data list.</remarks>
	public class aoSchedule : aoBase, IActionSelect, IActionGet, IActionPost
	{
		/// <summary>
		/// Class constructor</summary>
		public aoSchedule(ISessionContext ctx) : base(ctx)
		{
		}


		//  ------------------------------------------------------------
		/// <summary>
		/// Select - IActionSelect method</summary>
		/// <param name="query">Input select query/restrictions
		/// (typically rrTableQuery instance)</param>
		/// <param name="rec"></param>
		/// <param name="key">User interface object key</param>
		/// <param name="param">Binary encoded parameters</param>
		public object Select(object query, object rec, string key, string param)
		{
			// The key is decoded to an integer before it reaches doScheduleList.Get, along with
			// the query and param. The query must be an rrTableQuery or the cast throws.
			return RMS.doScheduleList.Get(DefaultScope,
				(rrTableQuery)query, ParamEncoder.DecodeKey(key), param);
		}


		//  ------------------------------------------------------------
		/// <summary>
		/// Execute the operator method Get.</summary>
		/// <param name="key">User interface key</param>
		/// <param name="param">Parameter or operation</param>
		public object Get(string key, string param)
		{
			SqlDatabaseScope dx = DefaultScope;
			int id = 0;

			string code = null;
			// A null key type means code holds an encoded ID. Zero means an exact Description
			// match, and a positive value means a loose match.
			int? match = ParamEncoder.EvaluateKey(key, ref code);
			if (match == null)
				id = ParamEncoder.DecodeKey(code);
			else if (match == 0)
				id = Helper.FindRecordKeyExact(dx, "Schedule", "ID", code,
					"Description");
			else if (match > 0)
				id = Helper.FindRecordKeyLoose(dx, "Schedule", "ID", code,
					"Description");

			// Zero means no record was found; this includes a negative key type, which leaves id
			// at 0. No database read is made.
			if (id == 0)
				return null;

			var dor = DataAccess<RMS.doSchedule>().Get(dx, id);
			// An ID with no matching row also gives null.
			if (dor == null)
				return null;
			return new RMS.doaSchedule(dor);
		}


		/// <summary>
		/// Update implements IActionPost </summary>
		/// <param name="rec">Data record</param>
		/// <param name="key">Key string</param>
		/// <param name="param">Parameter or operation</param>
		public object Post(object rec, string key, string param)
		{
			RMS.doaSchedule ret = null;
			// A null record throws before any transaction is opened.
			if (rec == null)
				throw new System.ArgumentNullException("record");

			// Update and delete share one transaction. Commit is reached only when neither throws.
			using (SqlDatabaseScope dx = BeginTran())
			{
				// An empty key saves the record and returns it. Any non-empty key deletes the
				// record and returns null.
				if (string.IsNullOrEmpty(key))
					ret = Update(dx, (RMS.doaSchedule)rec);
				else
					Delete(dx, (RMS.dorScheduleBase)rec);

				dx.Commit();
			}
			return ret;
		}


		//  ----------------------------------------------------------------
		/// <summary>
		/// Update a record.</summary>
		internal RMS.doaSchedule Update(SqlDatabaseScope dx,
			RMS.doaSchedule doa)
		{
			if (doa == null || doa.REC == null)
				throw new System.ArgumentNullException("record");

			RMS.dorSchedule dor = doa.REC;
			// A new record must have a Description. A blank one raises a validation error before
			// anything is written; any other is tested for uniqueness below.
			if (dor.RecState == DataRecState.Added)
			{
				if (string.IsNullOrEmpty(dor.Description))
					throw new MELDADEX.APP.Core.ValidationException(
						ResAppText.ValueNotBlank(
						rhSchedule.Field.Description));
				dor.SetParam(0);
			}

			// The uniqueness test on Description runs only when flag 0 of the record is set. The
			// record's own ID is passed with the value.
			if (dor.GetParam(0))
				Helper.TestUniqueCode(dx, "Schedule", "Description",
					rhSchedule.Field.Description, dor.Description, dor.ID);

			// The same doa instance that was passed in is returned after the write.
			DataAccess<RMS.doSchedule>().Update(dx, doa);
			return doa;

		}


		//  ------------------------------------------------------------
		/// <summary>
		/// Delete a record.</summary>
		private void Delete(SqlDatabaseScope dx, RMS.dorScheduleBase dor)
		{
			DataAccess<RMS.doSchedule>().Delete(dx, dor);
		}

	}
}
