/*
 * Builds the quantity discount lookup list. After the base load it adds one fixed entry with ID
 * -1, labelled by the TXT_ITEMQD_CUSTOM text, and then one entry for each record returned by
 * BaseSelect. Every entry goes both into HT, keyed by ID, and into LS in insertion order, so the
 * -1 entry always comes first.
 */
using System.Collections.Generic;

using MELDADEX.APP.Common;
using MELDADEX.APP.BO;
using MELDADEX.APP.DB;
using MELDADEX.RMS.Common;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO {
	[Number(951001026)]
	public class loQuantityDiscount : loBase<lorQuantityDiscount, aoQuantityDiscount> {
		
		public loQuantityDiscount(IBusinessContext ctx)
			:base(ctx) {
		}

		public override void Load() {
			base.Load();
			// The -1 ID keeps this entry apart from stored records, and its label comes from the
			// text resources.
			lorQuantityDiscount lor = new lorQuantityDiscount(this, -1, ResRmsText.Text("TXT_ITEMQD_CUSTOM"));
			HT.Add(lor.ID, lor);
			LS.Add(lor);

			dolRecord<dorQuantityDiscount> dol = BaseSelect(null, null) as dolRecord<dorQuantityDiscount>;
			// If the select returns nothing or the wrong type, the list holds only the -1 entry.
			if (dol != null && dol.List != null) {
				for (int i = 0; i < dol.List.Length; ++i) {
					lor = new lorQuantityDiscount(this, dol.List[i]);
					HT.Add(lor.ID, lor);
					LS.Add(lor);
				}
			}
		}

		/// <summary>
		/// Builds an entry from just an ID and a code, without a stored record.
		/// </summary>
		protected override lorQuantityDiscount CreateRec(int id, string code) {
			return new lorQuantityDiscount(this, id, code);
		}
	}
}
