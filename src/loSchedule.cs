/*
 * Loads schedules by converting the base select's rows into schedule rows and repacking them with
 * the paging data. It then fills the ID table (HT) and the ordered list (LS).
 */
using System;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;
using MELDADEX.RMS.DB;
using MELDADEX.RMS.Common;
using System.Collections.Generic;
namespace MELDADEX.RMS.BO
{
	[NumberAttribute(101101011)]
	public class loSchedule : loBase<lorSchedule, aoSchedule>
	{
		// Constructors...
		public loSchedule (IBusinessContext ctx) : base(ctx) {}
		
		/// <summary><para>Executes the database operation to load the object state.</para></summary>
		public override void Load ()
		{
			int v_loop;
			lorSchedule v_rec;
			dolRecord<dorScheduleBase> v_res;
			dolRecord<dorSchedule> v_dlr;
			List<dorSchedule> v_list;
			int v_pagecount;
			
			base.Load();
			v_res = base.BaseSelect();
            v_list = new List<dorSchedule>();
            v_pagecount = 0;
            int v_currentPage = 0;
            // Any exception here, including one from a null select result, is swallowed. Rows
            // converted before it are kept, and the page count and current page stay 0 if the
            // exception comes before they are copied.
            try
            {
                dorScheduleBase[] baseRows = v_res.List;
                for (int x = 0; x < baseRows.Length; x++)
                {
                    // Each base row is wrapped in a dorSchedule so lorSchedule can take it.
                    v_list.Add(new dorSchedule(baseRows[x]));
                }
                v_pagecount = v_res.Pages;
                v_currentPage = v_res.CurrentPage;

            }
            catch (Exception) { };
            // The rebuilt record always carries a list, possibly empty, so the loop below runs
            // over just the converted rows.
            v_dlr = new dolRecord<dorSchedule>(v_list.ToArray(), v_pagecount, v_currentPage);
            if (v_dlr != null && v_dlr.List != null)
            {
                for (v_loop = 0; v_loop < v_dlr.List.Length; v_loop++)
                {
                    v_rec = new lorSchedule(this, v_dlr.List[v_loop]);

                    HT.Add(v_rec.ID, v_rec);
                    LS.Add(v_rec);
                }
            }
		}
		
		/// <summary><para>Creates a new lazy record.</para></summary>
		protected override lorSchedule CreateRec (int id, string code)
		{
			return new lorSchedule(this, id, code);
		}
	}
}
