/*
 * Wraps one cashier data record and reads ID, number, name, inactive flag, HQID and AutoID
 * directly from that record. Both constructors reject a null parent.
 */
using System;
using MELDADEX.APP.BO;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO.Rms.Setup
{
	public class lorCashier : lorBase
	{
		private loCashier owner;

		private dorCashiersBase record;

		public override int ID => record.ID;

		public override string Code => record.Number;

		public override string Name => record.Name;

		public override bool Inactive => record.Inactive;

		public int HQID => record.HQID;

		public int AutoID => record.AutoID;

		internal lorCashier(loCashier parent, int id, string code)
		{
			if (parent == null)
			{
				throw new ArgumentNullException("parent");
			}
			owner = parent;
			record = new dorCashiers();
			record.ID = id;
			record.Number = code;
			// Only ID 0 leaves the new record active; e.g. id 7 sets Inactive to true.
			record.Inactive = id != 0;
		}

		internal lorCashier(loCashier parent, dorCashiersBase dor)
		{
			if (parent == null)
			{
				throw new ArgumentNullException("parent");
			}
			if (dor == null)
			{
				throw new ArgumentNullException("record");
			}
			owner = parent;
			record = dor;
		}
	}
}
