/*
 * Loads departments into an ID table (HT) and an ordered list (LS), then maps IDs between store
 * and headquarters numbering using those in-memory records.
 */
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;
using MELDADEX.RMS.DB;
using MELDADEX.RMS.Common;
using System.Collections.Generic;
namespace MELDADEX.RMS.BO
{
	[NumberAttribute(951001001)]
	public class loDepartment : loBase<lorDepartment, aoDepartment>
	{
		public loDepartment (IBusinessContext ctx) : base(ctx) {}
		
		/// <summary><para>Executes the database operation to load the object state.</para></summary>
		public override void Load ()
		{
			int v_loop;
			lorDepartment v_rec;
			dolRecord<dorDepartment> v_res;
			
			base.Load();
			
			v_res = base.BaseSelect();
			
			// A null result or a null list leaves both collections empty instead of failing.
			if (v_res != null && v_res.List != null)
			{
				for(v_loop=0; v_loop < v_res.List.Length; v_loop ++)
				{
					v_rec = new lorDepartment(this, v_res.List[v_loop]);
					
					HT.Add(v_rec.ID, v_rec);
					LS.Add(v_rec);
				}
			}
		}
		
		/// <summary><para>Creates a new lazy record.</para></summary>
		protected override lorDepartment CreateRec (int id, string code)
		{
			return new lorDepartment(this, id, code);
		}

        public int StoreToHQ(int ID)
        {
            lorDepartment department;
            if ((ID != 0) && (this.HT.TryGetValue(ID, out department))) return department.HQID;
            return 0;
        }

        /// <summary>
        /// Scans LS in order, so the first department whose HQID matches wins; 0 or no match
        /// returns 0. StoreToHQ likewise returns 0 for 0 or an ID missing from HT.
        /// </summary>
        public int HQToStore(int ID)
        {
            if (ID != 0)
                foreach (lorDepartment lor in this.LS)
                    if (lor.HQID == ID) return lor.ID;

            return 0;
        }

	}
}
