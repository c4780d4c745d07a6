/*
 * Reads and writes the stored custom button records. Get returns every record from doCustomButton
 * on the default scope, and Post updates a batch of records inside one transaction.
 */
using System;

using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO {
	public class aoCustomButton : aoBase, IActionGet, IActionPost {
		
		public aoCustomButton(ISessionContext ctx)
			:base(ctx) {
		}

		#region IActionGet

		public object Get(string key, string param) {
			return DataAccess<doCustomButton>().Get(DefaultScope);
		}

		#endregion

		#region IActionPost

		public object Post(object rec, string key, string param) {
			// A null value or anything other than a dorCustomButton array fails the cast and
			// throws ArgumentNullException before any database work starts.
			dorCustomButton[] recs = rec as dorCustomButton[];
			if (recs == null)
				throw new ArgumentNullException("record");

			using (SqlDatabaseScope scope = BeginTran()) {
				foreach (dorCustomButton r in recs)
					DataAccess<doCustomButton>().Update(scope, r);
				// Commit runs only after every Update in the loop has returned, so the batch is
				// committed as a whole.
				scope.Commit();
			}

			return null;
		}

		#endregion

	}
}
