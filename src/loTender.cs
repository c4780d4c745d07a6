using System;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;
using MELDADEX.RMS.DB;
using MELDADEX.RMS.Common;
using System.Collections.Generic;
namespace MELDADEX.RMS.BO
{
	[NumberAttribute(951001005)]
	public class loTender : loBase<lorTender, aoTender>
	{
		// Constructors...
		public loTender (IBusinessContext ctx) : base(ctx) {}
		
		/// <summary><para>Executes the database operation to load the object state.</para></summary>
		public override void Load ()
		{
			int v_loop;
			lorTender v_rec;
			dolRecord<dorTender> v_res;
			
			base.Load();
			
			v_res = base.BaseSelect();
			
			if (v_res != null && v_res.List != null)
			{
				for(v_loop=0; v_loop < v_res.List.Length; v_loop ++)
				{
					v_rec = new lorTender(this, v_res.List[v_loop]);
					
					// Each tender is kept twice: keyed by ID for lookups and in load order, which
					// Select walks.
					HT.Add(v_rec.ID, v_rec);
					LS.Add(v_rec);
				}
			}
		}
		
		/// <summary><para>Creates a new lazy record.</para></summary>
		protected override lorTender CreateRec (int id, string code)
		{
			return new lorTender(this, id, code);
		}

        // Not cache for imediate update
        public override bool Cacheable { get { return false; } }

        // Selects the valid tenders of the given type
        public lorTender[] Select(TenderType type)
        {
            List<lorTender> ret = new List<lorTender>();

            // Only valid tenders of exactly the given type are returned, in load order. If none
            // match, the array is empty.
            foreach (lorTender lor in LS)
                if (lor.IsValid &&
                    lor.Type == type)
                    ret.Add(lor);

            return ret.ToArray();
        }

	}
}
