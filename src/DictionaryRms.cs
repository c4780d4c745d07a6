/*
 * Exposes typed RMS lookup lists through the base Get<T>, while Register binds each lookup name to
 * its list type in a context's dictionary.
 */
using MELDADEX.APP.BO;

namespace MELDADEX.RMS.BO
{
	public class DictionaryRms : DictionaryBase
	{
		public DictionaryRms(IBusinessContext ctx)
			: base(ctx)
		{
		}

		/// <summary>
		/// Each property fetches its list through Get&lt;T&gt;, keyed only by the list type.
		/// </summary>
		public loAccountType AccountTypes
		{
			get { return Get<loAccountType>(); }
		}

		public loDepartment Departments
		{
			get { return Get<loDepartment>(); }
		}

		public loCategory Categories
		{
			get { return Get<loCategory>(); }
		}

		public loItemTax ItemTaxes
		{
			get { return Get<loItemTax>(); }
		}

		public loQuantityDiscount QuantityDiscounts
		{
			get { return Get<loQuantityDiscount>(); }
		}

		public loSchedule Schedules
		{
			get { return Get<loSchedule>(); }
		}

		public loTender Tenders
		{
			get { return Get<loTender>(); }
		}

		public loStore Stores
		{
			get { return Get<loStore>(); }
		}

		public loNumberSeries NumberSeries
		{
			get { return Get<loNumberSeries>(); }
		}

		public loLogin Logins
		{
			get { return Get<loLogin>(); }
		}
		/// <summary>
		/// The names here are the keys used against ctx.Dictionary; each is bound to the same list
		/// type that the matching property above returns.
		/// </summary>
		public static void Register(IBusinessContext ctx)
		{
			ctx.Dictionary.Register("AccountType", typeof(loAccountType));
			ctx.Dictionary.Register("Department", typeof(loDepartment));
			ctx.Dictionary.Register("Category", typeof(loCategory));
			ctx.Dictionary.Register("ItemTax", typeof(loItemTax));
			ctx.Dictionary.Register("QuantityDiscount", typeof(loQuantityDiscount));
			ctx.Dictionary.Register("Schedule", typeof(loSchedule));
			ctx.Dictionary.Register("Tender", typeof(loTender));
			ctx.Dictionary.Register("Store", typeof(loStore));
			ctx.Dictionary.Register("ItemTax", typeof(loItemTax));
			ctx.Dictionary.Register("NumberSeries", typeof(loNumberSeries));
			ctx.Dictionary.Register("Login", typeof(loLogin));
		}
	}
}
