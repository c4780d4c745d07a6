using MELDADEX.APP.BO;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{																																
	/// <summary>
	/// Data functions and business rules for <see cref="MELDADEX.RMS.BO.borCurrencies"/>.
	/// </summary>
	public class aoCurrencies : aoBase, IActionSelect, IActionGet, IActionPost
	{
        /// <summary>
        /// ctor
        /// </summary>
        public aoCurrencies(ISessionContext ctx): base(ctx)
		{
		}

		#region IActionSelect (Implement)
		/// <summary>
		/// Implementation of the IActionSelect service.
		/// </summary>
		/// <param name="query">A valid query object.</param>
		/// <param name="rec">An optional record that is passed to the database function call to filter results.</param>
		/// <param name="key">An optional filter criteria string.</param>
		/// <param name="param">An optional list of parameters that are passed to the database function call.</param>
		/// <returns>Any object. If the query option is LIST then a collection (<see cref="ISetRead"/>) is always returned.</returns>
		public object Select(object query, object rec, string key, string param)
		{
			// The key is decoded before it reaches the list query. Query is cast to rrTableQuery,
			// so any other query type throws here.
			return doCurrenciesList.Get(DefaultScope, (MELDADEX.APP.DB.rrTableQuery)query, ParamEncoder.DecodeKey(key),  param);
		}
		#endregion

		#region IActionGet (Implement)

		/// <summary>
		/// Implementation of the IActionGet service.
		/// </summary>
		/// <param name="key">A valid value identifier. E.g. ID value, unique code, etc.</param>
		/// <param name="param">An optional list of parameters that are passed to the database function call.</param>
		/// <returns>An object that implements <see cref="IDataAccessObject"/> else NULL if the record was not found.</returns>
		public object Get(string key, string param)
		{
			int id = 0;
			string code = null;

			// A null result means code holds an encoded ID. Zero selects an exact Description
			// lookup, and any other value a loose one.
			int? match = ParamEncoder.EvaluateKey(key, ref code);
			if (match == null)
				id = ParamEncoder.DecodeKey(code);
			else
			{
				if (match == 0L)
					id = MELDADEX.APP.DB.Helper.FindRecordKeyExact(DefaultScope, "Currency", "ID", code, "Description");
				else
					id = MELDADEX.APP.DB.Helper.FindRecordKeyLoose(DefaultScope, "Currency", "ID", code, "Description");
			}

			// Zero means no record matched, so null is returned without reading the record.
			if (id == 0)
				return null;
			dorCurrencies rec = DataAccess<doCurrencies>().Get(DefaultScope, id);
			// An ID can resolve yet the record can still be absent, so this returns null as well.
			if (rec == null)
				return null;
			return new MELDADEX.RMS.DB.doaCurrencies(rec);
		}
		#endregion

		#region IActionPost (Implement)
		/// <summary>
		/// Implementation of the IActionPost service.
		/// </summary>
		/// <param name="rec">A valid <see cref="IDataAccessObject"/> object.</param>
		/// <param name="key">An optional key identifier. E.g. delete = "DEL".</param>
		/// <param name="param">An optional list of parameters that are passed to the database function call.</param>
		/// <returns>If a post was made and the record has changes, e.g. an ID value, then the record is returned else NULL on DELETE.</returns>
		public object Post(object rec, string key, string param)
		{
			// A null record is rejected before any transaction is opened.
			if (rec == null) throw new System.ArgumentNullException("record");
			
			doaCurrencies doa = null;

			// The save or delete and the commit share one transaction scope. Commit is reached
			// only when neither step throws.
			using (MELDADEX.APP.DB.SqlDatabaseScope tsc = BeginTran())
			{
				// A null or empty key means insert or update, and any other key deletes. After a
				// delete doa stays null, so null is returned.
				if (string.IsNullOrEmpty(key))
					doa = Post(tsc, (doaCurrencies)rec);
				else
					Delete(tsc, (dorCurrenciesBase)rec);

				tsc.Commit();
			}
			return doa;
		}

		/// <summary>
		/// Inserts or updates the supplied record.
		/// </summary>
		/// <param name="tsc">The database scope</param>
		/// <param name="doa">The validated record.</param>
		/// <returns>The insert/updated record with any sever edits.</returns>
		internal doaCurrencies Post(APP.DB.SqlDatabaseScope tsc, doaCurrencies doa)
		{
			if (doa == null || doa.REC == null) throw new System.ArgumentNullException("record");

			dorCurrencies rec = doa.REC;

			// New records need a non-blank Description. Setting flag 1 makes the uniqueness test
			// below run.
			if (rec.RecState == MELDADEX.APP.DB.DataRecState.Added)
			{
				if (string.IsNullOrWhiteSpace(rec.Description))
					throw new MELDADEX.APP.Core.ValidationException(MELDADEX.APP.Common.ResAppText.ValueNotBlank(MELDADEX.RMS.Common.rhCurrencies.Field.Description));
				rec.SetParam(1);
			}

			// New records also need a non-blank Code before saving.
			if (rec.RecState == MELDADEX.APP.DB.DataRecState.Added)
			{
				if (string.IsNullOrWhiteSpace(rec.Code))
					throw new MELDADEX.APP.Core.ValidationException(MELDADEX.APP.Common.ResAppText.ValueNotBlank(MELDADEX.RMS.Common.rhCurrencies.Field.Code));
				rec.SetParam(1);
			}

			// The Description uniqueness test runs only when flag 1 is set. It is passed the
			// record's ID and runs in the same transaction as the update.
			if (rec.GetParam(1))
			{
				MELDADEX.APP.DB.Helper.TestUniqueCode(tsc, "Currency",
					"Description", MELDADEX.RMS.Common.rhCurrencies.Field.Description,
					rec.Description, rec.ID, null);
			}


			// The same doa instance is written and then returned to the caller.
			DataAccess<doCurrencies>().Update(tsc, doa);
			return doa;
		}

		
		/// <summary>
		/// Deletes the supplied object.
		/// </summary>
		/// <param name="tsc">The database scope</param>
		/// <param name="dor">The validated record.</param>
		private void Delete(APP.DB.SqlDatabaseScope tsc, dorCurrenciesBase dor)
		{
			DataAccess<doCurrencies>().Delete(tsc, dor);
		}
		#endregion
   }
}
