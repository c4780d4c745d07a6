/*
 * Loads the cashier rows into lorCashier wrappers, registering each one in HT and adding it to LS.
 * It also maps cashier IDs to and from HQID by scanning LS in order. Load fills LS from a select
 * with null arguments, and both lookups search only LS.
 */
using MELDADEX.APP.BO;
using MELDADEX.APP.Core.Shared;
using MELDADEX.APP.Core.Shared.Contracts;
using MELDADEX.APP.DB;

namespace MELDADEX.RMS.BO.Rms.Setup
{
	public class loCashier : loBase<lorCashier, aoCashiers>
	{
		public loCashier(IBusinessContext ctx)
			: base(ctx)
		{
		}

		public override void Load()
		{
			base.Load();
			dolRecord<MELDADEX.RMS.DB.dorCashiersBase> dol = (dolRecord<MELDADEX.RMS.DB.dorCashiersBase>)base.BaseSelect(null, null);
			// With no result or no row array, Load stops after the base load and adds no cashiers.
			if (dol == null || dol.List == null)
			{
				return;
			}
			for (int i = 0; i < dol.List.Length; i++)
			{
				lorCashier lor = new lorCashier(this, dol.List[i]);
				// The HT key depends on the database: AutoID on SQL Server, ID on any other
				// database type.
				if (AppSettings.Database.DatabaseType != DatabaseType.SqlServer)
				{
					base.HT.Add(lor.ID, lor);
				}
				else
				{
					base.HT.Add(lor.AutoID, lor);
				}
				base.LS.Add(lor);
			}
		}

		/// <summary>
		/// Builds the cashier from an ID and code alone, not from a selected row, through the
		/// placeholder constructor of lorCashier.
		/// </summary>
		protected override lorCashier CreateRec(int id, string code)
		{
			return new lorCashier(this, id, code);
		}

		/// <summary>
		/// Returns 0 for a zero or unmatched ID; the cashier is found by ID, whatever key HT uses.
		/// </summary>
		public int StoreToHQ(int ID)
		{
			if (ID == 0)
			{
				return 0;
			}
			foreach (lorCashier cashier in base.LS)
			{
				if (cashier.ID == ID)
				{
					return cashier.HQID;
				}
			}
			return 0;
		}

		/// <summary>
		/// Reverse of StoreToHQ: returns the ID of the first cashier in LS whose HQID matches, or 0
		/// for a zero or unmatched input; e.g. a cashier with ID 5 and HQID 12 gives HQToStore(12)
		/// = 5.
		/// </summary>
		public int HQToStore(int ID)
		{
			if (ID == 0)
			{
				return 0;
			}
			foreach (lorCashier cashier in base.LS)
			{
				if (cashier.HQID == ID)
				{
					return cashier.ID;
				}
			}
			return 0;
		}
	}
}
