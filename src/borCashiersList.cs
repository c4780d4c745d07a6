using MELDADEX.RMS.DB;
using MELDADEX.APP.BO;

namespace MELDADEX.RMS.BO
{
	/// <summary>
	/// Wraps a <see cref="MELDADEX.RMS.DB.dorCashiersBase"/> record.
	/// </summary>
	/// <remarks>Intended for use as a item in a <see cref="MELDADEX.RMS.BO.boCashiersList"/> collection</remarks>
	public class borCashiersList : borCashiersView, IRecordDelete, IRecordResync
	{
		boCashiersList _parent;

		/// <summary>
		/// ctor
		/// </summary>
		internal borCashiersList(boCashiersList parent, MELDADEX.RMS.DB.dorCashiersBase rec):base(rec)
		{
			// A parent is required because Delete and Resync delegate to it.
			if (parent == null) throw new System.ArgumentNullException("parent");
			_parent = parent;
		}

        #region parent wrappers

        /// <summary>
        /// Deletes the current record (via parent business object) then re-synchs with the return object from the parent.
        /// </summary>
        public void Delete()
		{
			// The delete is performed by the parent list, not by the row itself.
			_parent.Delete(this);
		}

		/// <summary>
		/// Re-gets this current record (via parent business object) then re-synchs with the return object from the parent.
		/// </summary>
		/// <returns>The refreshed record</returns>
		public bool Resync()
		{
			// The parent re-reads the record, and its result is returned unchanged.
			return _parent.Resync(this);
		}

        #endregion
    }
}
