/*
 * Provides the editable cashier list and the login lookup it checks against. boLoginCashierList
 * builds each row as a borLoginCashier over a table with Cashier and Number columns. Rows expose
 * their record's fields read-only, except LoginID, whose setter checks the value against the
 * Logins dictionary in the list's ContextHelper. loLogin is a cacheable lookup whose lorLogin
 * entries are built from an ID and a code.
 */
namespace MELDADEX.RMS.BO
{
	using System;
	using System.ComponentModel;


	using MELDADEX.APP.Core;
	using MELDADEX.APP.Common;
	using MELDADEX.APP.BO;
	using MELDADEX.APP.DB;

	using MELDADEX.RMS.DB;
	using MELDADEX.RMS.Common;



	// 'boLoginCashierList' Business Object:
	public class boLoginCashierList: boListEdit<borLoginCashier, dorLoginCashier, aoLoginCashier>
	{
		/// <summary>
		/// Shared by every row through Owner, which uses it to reach the context dictionary when
		/// LoginID is set.
		/// </summary>
		public readonly ContextHelper CH;
		public boLoginCashierList(IBusinessContext ctx): base(ctx)
		{
			this.CH = new ContextHelper(this.Context);
		}

		protected override rrTable GetTable()
		{
			return TableSchema.Blank("Cashier", "Number");
		}

		protected override borLoginCashier CreateRec(dorLoginCashier dor)
		{
			return new borLoginCashier(this, dor);
		}
	}

	// 'borLoginCashier' Business Object:
	public class borLoginCashier: borBase<dorLoginCashier>, IRecordUpdate, IRecordResync
	{
		private boLoginCashierList parent;
		internal borLoginCashier(boLoginCashierList parent, dorLoginCashier rec)
		{
			if (parent == null)
				throw new ArgumentNullException("parent");
			if (rec == null)
				throw new ArgumentNullException("rec");
			this.parent = parent;
			this.RecordInit(rec);
		}

		internal boLoginCashierList Owner
		{
			get
			{
				return this.parent;
			}
		}

		protected override IBindingList RecordList
		{
			get
			{
				return this.parent.List;
			}
		}

		public override int ID
		{
			get
			{
				return base.REC.ID;
			}
		}

		public string Number
		{
			get
			{
				return base.REC.Number;
			}
		}

		public string Name
		{
			get
			{
				return base.REC.Name;
			}
		}

		public string Telephone
		{
			get
			{
				return base.REC.Telephone;
			}
		}

		public string EmailAddress
		{
			get
			{
				return base.REC.EmailAddress;
			}
		}

		public int LoginID
		{
			get
			{
				return base.REC.LoginID;
			}
			set
			{
				lorLogin login = null;
				// Zero clears the link without a lookup. Any other value must name a valid login,
				// otherwise a ValidationException is thrown before the record is touched. For
				// example, setting 5 stores 5 only if Logins[5] exists and IsValid.
				if (value != 0)
				{
					login = this.Owner.CH.Dictionary.Logins[value];
					if (login == null || !(login.IsValid))
						throw new ValidationException(ResAppText.ValueInvalid(rhLogin.TableName, "ID", value));
				}
				base.REC.LoginID = login == null ? 0 : login.ID;
				base.RegisterChange("LoginID");
			}
		}

		/// <summary>
		/// Update and Resync hand the row back to its parent list, which does the work.
		/// </summary>
		public void Update()
		{
			this.parent.Update(this);
		}

		public bool Resync()
		{
			return this.parent.Resync(this);
		}
	}

	// 'loLogin' Business Object:
	[Number(901001010)]
	public class loLogin: loBase<lorLogin>
	{
		public loLogin(IBusinessContext ctx): base(ctx)
		{
		}

		public override void Load()
		{
			base.Load();
		}

		protected override lorLogin CreateRec(int id, string code)
		{
			return new lorLogin(this, id, code);
		}

		/// <summary>
		/// Unlike loNumberSeries, this lookup reports itself cacheable.
		/// </summary>
		public override bool Cacheable
		{
			get
			{
				return true;
			}
		}
	}

	// 'lorLogin' Reader-Object:
	public class lorLogin: lorBase, ISysLoginRecord, IRecord
	{
		private loLogin parent;
		private int id = 0;
		private string code;
		private string name;
		private bool inactive = false;
		private string eMail;
		private bool admin;
		/// <summary>
		/// Built from an ID and a code only, and a nonzero ID marks the entry Inactive. So
		/// CreateRec(7, code) gives Inactive true and CreateRec(0, code) gives false.
		/// </summary>
		internal lorLogin(loLogin parent, int id, string code)
		{
			if (parent == null)
				throw new ArgumentNullException("parent");
			this.parent = parent;
			this.id = id;
			this.code = code;
			this.inactive = (id != 0);
		}

		public override int ID
		{
			get
			{
				return this.id;
			}
		}

		public override string Code
		{
			get
			{
				return this.code;
			}
		}

		public override string Name
		{
			get
			{
				return this.name;
			}
		}

		public override bool Inactive
		{
			get
			{
				return this.inactive;
			}
		}

		public string EMail
		{
			get
			{
				return this.eMail;
			}
		}

		public bool Admin
		{
			get
			{
				return this.admin;
			}
		}
	}
}
