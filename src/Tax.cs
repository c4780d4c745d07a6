/*
 * Holds an in-memory lookup of tax records and converts tax IDs between store and headquarters
 * numbering. Load wraps each selected record in a lorTax and adds it to both the keyed table HT
 * and the list LS. StoreToHQ looks the ID up by key in HT, while HQToStore has to scan LS because
 * HQID is not the key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;
using MELDADEX.RMS.Common;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
	#region Lookup Manager

	[Number(951001003)]
	public class loTax : loBase<lorTax, aoTax>
	{
		public loTax(IBusinessContext ctx)
			: base(ctx)
		{
		}

		public override void Load()
		{
			base.Load();

			dolRecord<dorTax> dol = BaseSelect(null);
			if (dol != null && (dol.List != null)) for (int i = 0; i < dol.List.Length; i++)
				{
					lorTax lor = new lorTax(this, dol.List[i]);
					HT.Add(lor.ID, lor);
					LS.Add(lor);
				}
		}

		protected override lorTax CreateRec(int id, string code)
		{
			return new lorTax(this, id, code);
		}

		public int StoreToHQ(int ID)
		{
			// 0 maps to 0 without a lookup, and an unknown ID also yields 0.
			if (ID == 0) return 0;

			lorTax lor;
			if (!HT.TryGetValue(ID, out lor)) return 0;
			return lor.HQID;
		}

		public int HQToStore(int ID)
		{
			if (ID == 0) return 0;

			// Returns the first entry in LS order whose HQID matches: with ID 3/HQID 9 followed by
			// ID 4/HQID 9, HQToStore(9) returns 3.
			foreach (lorTax lor in LS)
			{
				if (lor.HQID == ID) return lor.ID;
			}

			return 0;
		}
	}

	public class lorTax : lorBase
	{
		private loTax m_parent;
		private dorTax m_dor;

		internal lorTax(loTax parent, int id, string code)
		{
			if (parent == null) throw new ArgumentNullException("parent");

			m_parent = parent;
			m_dor = new dorTax();
			m_dor.ID = id;
			m_dor.Code = code;
			// A record built from only an ID and a code is inactive for any ID but 0.
			m_dor.Inactive = (id != 0);
		}

		internal lorTax(loTax parent, dorTax dor)
		{
			if (parent == null) throw new ArgumentNullException("parent");
			if (dor == null) throw new ArgumentNullException("record");

			m_parent = parent;
			m_dor = dor;
		}

		public override int ID { get { return m_dor.ID; } }
		public override string Code { get { return m_dor.Code; } }
		public override string Name { get { return m_dor.Description; } }
		public override bool Inactive { get { return m_dor.Inactive; } }
		public int HQID { get { return m_dor.HQID; } }
	}

	#endregion
}
