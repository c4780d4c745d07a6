/*
 * Keeps an in-memory lookup of account-type records and maps IDs between store and headquarters
 * numbering. Load makes one BaseSelect call and wraps each returned record in a lorAccountType,
 * which reads its values straight from that record. Each wrapper is added to both the keyed table
 * HT and the list LS. StoreToHQ and HQToStore then read only these two collections.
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

	[Number(101101014)]
	public class loAccountType : loBase<lorAccountType, aoAccountType>
	{
		public loAccountType(IBusinessContext ctx)
			: base(ctx)
		{
		}

		public override void Load()
		{
			base.Load();

			dolRecord<dorAccountTypeBase> dol = BaseSelect(null);
			// A null result or a null list adds nothing and leaves the collections as base.Load
			// left them; each record goes into HT before LS.
			if (dol != null && (dol.List != null)) for (int i = 0; i < dol.List.Length; i++)
				{
					lorAccountType lor = new lorAccountType(this, dol.List[i]);
					HT.Add(lor.ID, lor);
					LS.Add(lor);
				}
		}

		protected override lorAccountType CreateRec(int id, string code)
		{
			return new lorAccountType(this, id, code);
		}

		public int StoreToHQ(int ID)
		{
			// 0 is treated as no ID and maps to 0 without a lookup; an ID missing from HT also
			// yields 0, so callers cannot tell the two cases apart.
			if (ID == 0) return 0;

			lorAccountType lor;
			if (!HT.TryGetValue(ID, out lor)) return 0;
			return lor.HQID;
		}

		public int HQToStore(int ID)
		{
			if (ID == 0) return 0;

			// HQID is not the key of HT, so this scans LS in order and the first match wins: with
			// records ID 5/HQID 12 and ID 7/HQID 12, HQToStore(12) returns 5.
			foreach (lorAccountType lor in LS )
			{
				if (lor.HQID == ID) return lor.ID;
			}

			return 0;
		}
	}

	public class lorAccountType : lorBase
	{
		private loAccountType m_parent;
		private dorAccountTypeBase m_dor;

		internal lorAccountType(loAccountType parent, int id, string code)
		{
			if (parent == null) throw new ArgumentNullException("parent");

			m_parent = parent;
			m_dor = new dorAccountType();
			m_dor.ID = id;
			m_dor.Code = code;
			// A record built from only an ID and a code is marked inactive unless its ID is 0.
			m_dor.Inactive = (id != 0);
		}

		internal lorAccountType(loAccountType parent, dorAccountTypeBase dor)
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
