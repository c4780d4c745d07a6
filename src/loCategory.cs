/*
 * Loads categories into an ID table (HT) and an ordered list (LS), linking each one to its
 * department. It then answers per-department selections, store/HQ ID mapping and a name-sorted
 * title list from memory.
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
	[NumberAttribute(951001002)]
	public class loCategory : loBase<lorCategory, aoCategory>
	{
		// Constructors...
		public loCategory (IBusinessContext ctx) : base(ctx) {}
		
		/// <summary><para>Executes the database operation to load the object state.</para></summary>
		public override void Load ()
		{
			int v_loop;
			loDepartment v_departments;
			lorCategory v_rec;
			dorCategory v_dor;
			dolRecord<dorCategory> v_res;
			
			base.Load();
			
			// Departments are fetched first so each category can copy its department's code and
			// name. The record constructor accepts a null department and leaves those values null.
			v_departments = Context.Dictionary.Get<loDepartment>();
			v_res = base.BaseSelect();
			
			if (v_res != null && v_res.List != null)
			{
				for(v_loop=0; v_loop < v_res.List.Length; v_loop ++)
				{
					v_dor = v_res.List[v_loop];
					v_rec = new lorCategory(this, v_dor, v_departments[v_dor.DepartmentID]);
					v_rec.Tag = v_dor.Name;
					
					HT.Add(v_rec.ID, v_rec);
					LS.Add(v_rec);
				}
			}
		}
		
		/// <summary><para>Creates a new lazy record.</para></summary>
		protected override lorCategory CreateRec (int id, string code)
		{
			return new lorCategory(this, id, code);
		}

        /// <summary>
        /// Select Only Department Categories
        /// </summary>
        /// <param name="departmentid">Departament where belong Category</param>
        /// <param name="zero">Insert Blank or Zero</param>
        public lorCategory[] Select(int departmentid, bool? zero)
        {
            List<lorCategory> r = new List<lorCategory>();

            // The nullable flag picks a leading entry: true adds the zero record, false adds the
            // blank one, and null adds neither.
            if (zero == true)
                r.Add(_zero); //select zero
            else if (zero == false)
                r.Add(_blank); //select blank

            // Valid categories of the department follow in load order; for example, Select(5,
            // null) returns only the valid categories whose DepartmentID is 5.
            foreach (lorCategory lor in LS)
                if (lor.IsValid)
                    if (lor.DepartmentID == departmentid)
                        r.Add(lor);

            return r.ToArray();
        }

        /// <summary>
        /// An ID of 0 or an unknown ID maps to 0. HQToStore likewise returns 0 for 0 or no match,
        /// and otherwise the first LS entry whose HQID matches.
        /// </summary>
        public int StoreToHQ(int ID)
        {
            lorCategory category;
            if ((ID != 0) && (this.HT.TryGetValue(ID, out category))) return category.HQID;
            return 0;
        }

        public int HQToStore(int ID)
        {
            if (ID != 0)
                foreach (lorCategory lor in this.LS)
                    if (lor.HQID == ID) return lor.ID;

            return 0;
        }

        public override IListable[] GetTitles(int param)
        {
            // param is not used. A copy of LS is sorted by name with the current culture, so LS
            // itself keeps its load order.
            List<lorCategory> ret = new List<lorCategory>(this.LS);
            ret.Sort((x, y) => StringComparer.CurrentCulture.Compare(x.Name, y.Name));
            return ret.ToArray();
        }


	}
}
