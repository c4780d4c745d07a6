/*
 * Loads item tax records into an ID table (HT) and an ordered list (LS) after the base load, and
 * builds lazy records on request through CreateRec.
 */
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;
using MELDADEX.RMS.DB;
using MELDADEX.RMS.Common;
using System.Collections.Generic;
namespace MELDADEX.RMS.BO
{
	[NumberAttribute(951001025)]
	public class loItemTax : loBase<lorItemTax, aoItemTax>
	{
		// Constructors...
		public loItemTax (IBusinessContext ctx) : base(ctx) {}
		
		/// <summary><para>Executes the database operation to load the object state.</para></summary>
		public override void Load ()
		{
			int v_loop;
			lorItemTax v_rec;
			dolRecord<dorItemTax> v_res;
			
			base.Load();
			
			v_res = base.BaseSelect();
			
			// When the select yields nothing, the collections stay empty and Load still completes.
			if (v_res != null && v_res.List != null)
			{
				for(v_loop=0; v_loop < v_res.List.Length; v_loop ++)
				{
					v_rec = new lorItemTax(this, v_res.List[v_loop]);
					
					HT.Add(v_rec.ID, v_rec);
					LS.Add(v_rec);
				}
			}
		}
		
		/// <summary><para>Creates a new lazy record.</para></summary>
		protected override lorItemTax CreateRec (int id, string code)
		{
			// A lazy record with a non-zero id is marked inactive, while id 0 stays active.
			return new lorItemTax(this, id, code);
		}
	}
}
