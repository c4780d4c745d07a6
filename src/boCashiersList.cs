using MELDADEX.APP.BO;

namespace MELDADEX.RMS.BO
{
	/// <summary>
	/// Wraps a list of <see cref="MELDADEX.RMS.BO.borCashiersList"/> objects.
	/// </summary>
	public class boCashiersList : boListView<borCashiersList, MELDADEX.RMS.DB.dorCashiersBase, aoCashiers>
	{
		/// <summary>
		/// Supply a list of defaults for the UI.
		/// </summary>
		public readonly ContextHelper CH;

		/// <summary>
		/// ctor
		/// </summary>
		public boCashiersList(MELDADEX.APP.BO.IBusinessContext ctx): base(ctx)
		{
			// The UI defaults helper is built once from this list's context.
			this.CH = new ContextHelper(Context);
		}

        /// <summary>
        /// Gets whether the specified access is permitted.
        /// </summary>
        /// <param name="access">The access token enum value.</param>
        /// <returns>TRUE if access is allowed, else FALSE.</returns>
        public override bool AccessOK(MELDADEX.APP.Common.AccessTokenType access)
		{
            // Every access token is granted for this list, whatever its type.
            return true;
        }

		/// <summary>
		/// Get the table-of-values.
		/// </summary>
		protected override MELDADEX.APP.DB.rrTable GetTable()
		{
			// Rows come from the cashiers table, built for the current context.
			return tsCashiers.Build(Context);
		}

		/// <summary>
		/// Create a new record object instance.
		/// </summary>
		/// <param name="dor">The record containing initial values, if any.</param>
		protected override borCashiersList CreateRec(MELDADEX.RMS.DB.dorCashiersBase dor)
		{
			// Each row keeps this list as its parent, so its Delete and Resync route back here.
			return new borCashiersList(this, dor);
		}
	}
}
