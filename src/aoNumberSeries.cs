/*
 * Handles server-side reads and writes of number series records. Select passes the decoded key and
 * query to doNumberSeries. Get resolves a key either as an encoded ID or as a code matched exactly
 * or loosely. Post saves or deletes one record inside a transaction and commits it before
 * accepting the record's changes.
 */
namespace MELDADEX.RMS.BO
{
	using System;

	using MELDADEX.APP.Core;
	using MELDADEX.APP.Common;
	using MELDADEX.APP.BO;
	using MELDADEX.APP.DB;

	using MELDADEX.RMS.DB;
	using MELDADEX.RMS.Common;



	// 'aoNumberSeries' Action-Class: 
	public class aoNumberSeries: aoBase, IActionSelect, IActionGet, IActionPost
	{
		public aoNumberSeries(ISessionContext ctx): base(ctx)
		{
		}

		public object Select(object query, object rec, string key, string param)
		{
			return doNumberSeries.Select(base.DefaultScope, (rrTableQuery) query, ParamEncoder.DecodeKey(key), param);
		}

		public object Post(object rec, string key, string param)
		{
			if (rec == null)
				throw new ArgumentNullException("record");
			var dor = (dorNumberSeries) rec;
			using (var scope = base.BeginTran())
			{
				// An empty key means save; any non-empty key deletes the record instead.
				if (string.IsNullOrEmpty(key))
					doPost(scope, dor);
				else
					doDelete(scope, dor);
				scope.Commit();
			}
			// Reached only after Commit, so a save or delete that throws leaves the record's
			// pending changes in place.
			dor.AcceptChanges();
			return dor;
		}

		private void doPost(SqlDatabaseScope scope, dorNumberSeries dor)
		{
			if (dor.GetParam(1))
			{
				Helper.TestUniqueCode(scope, doNumberSeries.GetTableName(scope), "Code", rhSysLookup.Field.Code, dor.Code, dor.ID, null);
			}
			base.DataAccess<doNumberSeries>().Update(scope, dor);
		}

		private void doDelete(SqlDatabaseScope scope, dorNumberSeries dor)
		{
			base.DataAccess<doNumberSeries>().Delete(scope, dor);
		}

		public object Get(string key, string param)
		{
			var id = 0;
			var code = string.Empty;
			// A null match means the key holds an encoded ID, zero means an exact code lookup, and
			// a positive value means a loose one. A negative value leaves id at 0, so Get returns
			// null.
			var match = ParamEncoder.EvaluateKey(key, ref code);
			if (match == null)
			{
				id = ParamEncoder.DecodeKey(code);
			}
			else if (match == 0)
			{
				id = Helper.FindRecordKeyExact(base.DefaultScope, doNumberSeries.GetTableName(base.DefaultScope), doNumberSeries.Field.ID, code, doNumberSeries.Field.Code);
			}
			else if (match > 0)
			{
				id = Helper.FindRecordKeyLoose(base.DefaultScope, doNumberSeries.GetTableName(base.DefaultScope), doNumberSeries.Field.ID, code, doNumberSeries.Field.Code);
			}
			if (id == 0)
				return null;
			return base.DataAccess<doNumberSeries>().Get(base.DefaultScope, id);
		}
	}
}
