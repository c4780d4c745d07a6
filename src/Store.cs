using System;
using System.Collections.Generic;
using System.Linq;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;
using MELDADEX.RMS.Common;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
	/// <summary>
	/// Defines a business object class to represent a lookup manager for a sales cashier store.
	/// </summary>
	/// <seealso cref="MELDADEX.APP.BO.loBase{lorStore, aoStore}"/>
	/// <remarks>
	/// The lookup manager maintains an in-memory cached list of unique stores instances. The lookup manager
	/// is responsible to loads the store in the context of the associated business context session, and stores
	/// these instances for the entire lifetime of the business context session. For more information about 
	/// lookup manager, see <see cref="MELDADEX.APP.BO.loBase{R,A}"/>.
	/// </remarks>
	[Number(951001008)]
	public class loStore : loBase<lorStore, aoStore>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="loStore"/> class using the specified business context.
		/// For more information about <see cref="ctx">IBusinessContext</see> parameter, see <see cref="IBusinessContext"/>.
		/// </summary>
		/// <param name="ctx">
		/// The <see cref="IBusinessContext"/> object that specifies the current business context.
		/// </param>
		public loStore(IBusinessContext ctx)
			: base(ctx)
		{
		}

		/// <summary>
		/// Load all collection of store.
		/// </summary>
		/// <remarks>
		/// The method is called once the current business context is first created and
		/// persist in memory for the entire lifetime of the lookup manager instance.
		/// </remarks>
		public override void Load()
		{
			// The base load runs before the records below are added to HT and LS.
			base.Load();

			// A null query is passed, so this select takes no filter from this class.
			dolRecord<dorStore> dol = BaseSelect(null);
			// A null result or a null list leaves the cache empty instead of failing, so callers
			// must allow an empty store list.
			if (dol != null && (dol.List != null)) for (int i = 0; i < dol.List.Length; i++)
				{
					lorStore lor = new lorStore(this, dol.List[i]);
					// HT is keyed by store ID, so IDs from the select are expected to be unique.
					// LS keeps the records in the order they were returned.
					HT.Add(lor.ID, lor);
					LS.Add(lor);
				}
		}

		/// <summary>
		/// Create a new instance of <see cref="lorStore"/> object.
		/// </summary>
		/// <param name="id">
		/// An <see cref="int"/> value specifid unique ID of the class.
		/// </param>
		/// <param name="code">
		/// A unique <see cref="string"/> code for the class.
		/// </param>
		/// <returns>
		/// A new instance of <see cref="lorStore"/> class.
		/// </returns>
		protected override lorStore CreateRec(int id, string code)
		{
			// Builds a record from just an ID and code. Its Name and Region stay at whatever a new
			// dorStore holds.
			return new lorStore(this, id, code);
		}
	}

	/// <summary>
	/// Defines a business object class to represent a sales cashier store.
	/// </summary>
	public class lorStore : lorBase
	{
		/// <summary>
		/// The parent is required by both constructors, so a store record never exists without its
		/// lookup manager.
		/// </summary>
		private loStore m_parent;
		private dorStore m_dor;

		/// <summary>
		/// Initializes a new instance of <see cref="lorStore"/> class. This method is called when it 
		/// creates a new instance of <see cref="lorStore"/> class.
		/// </summary>
		/// <param name="parent">
		/// A <see cref="loStore"/> object specifying the parent of the current <see cref="lorStore"/> object.
		/// </param>
		/// <param name="id">
		/// A <see cref="int"/> value specifies the unique ID of cashier store.
		/// </param>
		/// <param name="code">
		/// A <see cref="string"/> value specifies the unique code of cashier store.
		/// </param>
		internal lorStore(loStore parent, int id, string code)
		{
			if (parent == null) throw new ArgumentNullException("parent");

			m_parent = parent;

			m_dor = new dorStore();
			m_dor.ID = id;
			m_dor.Code = code;
			// Only ID zero yields an active record here; every other ID is marked inactive until
			// it is loaded from the database.
			m_dor.Inactive = (id != 0);
		}

		/// <summary>
		/// Initializes a new instance of <see cref="lorStore"/> class. This method is called when it loads
		/// data from database.
		/// </summary>
		/// <param name="parent">
		/// A <see cref="loStore"/> object specifies the parent of the current <see cref="lorStore"/> object.
		/// </param>
		/// <param name="dor">
		/// A <see cref="dorStore"/> object specifies the database record.
		/// </param>
		internal lorStore(loStore parent, dorStore dor)
		{
			if (parent == null) throw new ArgumentNullException("parent");
			if (dor == null) throw new ArgumentNullException("record");

			m_parent = parent;

			// The record keeps the loaded object itself, so the properties below read straight
			// from it.
			m_dor = dor;
		}

		/// <summary>
		/// Gets an <see cref="int"/> value indicating the unique ID of the cashier store. This property is read-only.
		/// </summary>
		public override int ID
		{
			get { return m_dor.ID; }
		}

		/// <summary>
		/// Gets a unique <see cref="string"/> value indicating the code of the cashier store. This property is read-only.
		/// </summary>
		public override string Code
		{
			get { return m_dor.Code; }
		}

		/// <summary>
		/// Gets a <see cref="string"/> value indicating the name of the cashier store. This property is read-only.
		/// </summary>
		public override string Name
		{
			get { return m_dor.Name; }
		}

		/// <summary>
		/// Gets an <see cref="bool"/> value which indicates whether the current cashier store in not active.
		/// This property is read-only.
		/// </summary>
		public override bool Inactive
		{
			get { return m_dor.Inactive; }
		}

		/// <summary>
		/// Gets a <see cref="string"/> value indicating the region of the store. This property is read-only.
		/// </summary>
		public string Region
		{
			get { return m_dor.Region; }
		}
	}
}
