/*
 * Wraps one cashier record, reached through REC, for editing. The constructors either start a new
 * record in the Added state or load an existing one from a doaCashiers. Most property setters
 * write into REC and then register the change. Saving, deleting and re-reading are all handed to
 * the parent boCashiers. CopyRecord applies an incoming recCashiersUpdate in one of two ways: for
 * an existing record it assigns only the fields that differ, and for a new record it initialises
 * every field. A CashierPrivileges helper is refreshed from REC.Privileges whenever a record is
 * loaded and whenever the Privileges setter runs.
 */
using System;
using MELDADEX.RMS.DB;
using MELDADEX.APP.BO;
using MELDADEX.APP.DB;
using MELDADEX.APP.Common;
using System.Data.SqlClient;
using System.Data;
using MELDADEX.APP.Core.Shared.Models;

namespace MELDADEX.RMS.BO
{
	/// <summary>
	/// Provides business rules and data logic for cashiers.
	/// </summary>
	public class borCashiersEdit : borBase<dorCashiers>, IRecordDelete, borCashiersBase
	{
		/// <summary>
		/// ctor
		/// </summary>
		internal borCashiersEdit(boCashiers parent)
		{
			// The parent is required because Update, Delete, Resync and the factory path all
			// forward to it.
			if (parent == null) throw new ArgumentNullException("parent");

			_parent = parent;
			_mode = borCashiersEditMode.Full;

			InitRuleMaps();

			// The fresh record is marked Added, so a later CopyRecord takes the RecordInsert path
			// instead of the field-by-field diff.
			dorCashiers dor = new dorCashiers();
			dor.RecState = DataRecState.Added;
			RecordInit(dor);
		}

		/// <summary>
		/// ctor
		/// </summary>
		internal borCashiersEdit(boCashiers parent, doaCashiers doa, borCashiersEditMode mode)
		{
			if (parent == null) throw new ArgumentNullException("parent");
			// Both the wrapper and its REC must exist, because SetDataAccessObject reads
			// doa.REC.Privileges right after RecordInit.
			if (doa == null || doa.REC == null) throw new ArgumentNullException("record");

			_parent = parent;
			_mode = mode;

			InitRuleMaps();

			SetDataAccessObject(doa);
		}

		/// <summary>
		/// Helper that holds a copy of the privileges bitmask. It is set in SetDataAccessObject and
		/// in the Privileges setter, but not by the direct REC writes in RecordInsert.
		/// </summary>
		CashierPrivileges _cashierPrivileges = new CashierPrivileges();

		/// <summary>
		/// Initialize data access maps from database to object fields
		/// </summary>
		private void InitRuleMaps()
		{

		}

		/// <summary>
		/// Sets the data access object.
		/// </summary>
		/// <param name="doa">The DOA.</param>
		internal void SetDataAccessObject(doaCashiers doa)
		{
			// The record is initialised first, so the privileges helper is then read from the
			// record that was just loaded.
			RecordInit(doa.REC);
			_cashierPrivileges.Privileges = doa.REC.Privileges;
		}

		/// <summary>
		/// Copies properties from source object into this object.
		/// </summary>
		/// <param name="dat">The source object.</param>
		/// <param name="key">The synch key, if required.</param>
		protected override void ObjectSynch(object dat, string key)
		{
			// Synchronising goes through SetDataAccessObject, so incoming data also refreshes the
			// privileges helper.
			doaCashiers doa = ConvertExt.ObjectToClass<doaCashiers>(dat);
			SetDataAccessObject(doa);
		}

		/// <summary>
		/// Creates a copy object from this object.
		/// </summary>
		/// <param name="key">The synch key, if required.</param>
		/// <returns>The cosned object.</returns>
		protected override object ObjectExtract(string key)
		{
			// Packs the current record into a new doaCashiers; ObjectSynch is the reverse step.
			return new doaCashiers(RecordPack());
		}

		/// <summary>
		/// Resets the record state.
		/// </summary>
		internal void ResetForCopy()
		{
			// Returning to Added with ID 0 makes the record count as new, so a following
			// CopyRecord would call RecordInsert.
			REC.ResetChanges(DataRecState.Added);
			REC.ID = 0;
		}

		public CashierPrivileges PrivilegesOptions => _cashierPrivileges;

		/// <summary>
		/// Gets the edit mode.
		/// </summary>
		public borCashiersEditMode Mode
		{
			get { return _mode; }
		}
		borCashiersEditMode _mode;

		/// <summary>
		/// Gets the parent business object.
		/// </summary>
		internal boCashiers ThisParent
		{
			get { return _parent; }
		}
		boCashiers _parent;

		/// <summary>
		/// Indicates whether this instance HAS CHANGES.
		/// </summary>
		public override bool HasChanges()
		{
			return base.HasChanges();
		}

		/// <summary>
		/// RecordBuild
		/// </summary>
		protected override void RecordBuild()
		{

		}

		#region Fields

		public override int ID => REC.ID;

		public int HQID
		{
			get { return REC.HQID; }
		}

		public DateTime LastUpdated
		{
			get { return REC.LastUpdated; }
		}

		public string Number
		{
			get { return REC.Number; }
			// Number uses the single-argument RegisterChange overload, as MaxOverShortAmount and
			// MaxOverShortPercent do; most other setters pass 0 first.
			set { REC.Number = value; RegisterChange("Number"); }
		}

		public int StoreID
		{
			get { return REC.StoreID; }
		}

		public string Name
		{
			get { return REC.Name; }
			set { REC.Name = value; RegisterChange(0, "Name"); }
		}

		public string Password
		{
			get { return REC.Password; }
			set { REC.Password = value; RegisterChange(0, "Password"); }
		}

		public decimal FloorLimit
		{
			get { return REC.FloorLimit; }
			set { REC.FloorLimit = value; RegisterChange(0, "FloorLimit"); }
		}

		public decimal ReturnLimit
		{
			get { return REC.ReturnLimit; }
			set { REC.ReturnLimit = value; RegisterChange(0, "ReturnLimit"); }
		}

		public MELDADEX.APP.Core.Shared.Contracts.DrawerNumber CashDrawerNumber
		{
			get { return REC.CashDrawerNumber; }
			set { REC.CashDrawerNumber = value; RegisterChange(0, "CashDrawerNumber"); }
		}

		public int SecurityLevel
		{
			get { return REC.SecurityLevel; }
			set { REC.SecurityLevel = value; RegisterChange(0, "SecurityLevel"); }
		}

		public string EmailAddress
		{
			get { return REC.EmailAddress; }
			set { REC.EmailAddress = value; RegisterChange(0, "EmailAddress"); }
		}

		public int FailedLogonAttempts
		{
			get { return REC.FailedLogonAttempts; }
			// Unlike the other setters, this one writes the value without registering a change.
			set { REC.FailedLogonAttempts = value; }
		}

		public decimal MaxOverShortAmount
		{
			get { return REC.MaxOverShortAmount; }
			set { REC.MaxOverShortAmount = value; RegisterChange("MaxOverShortAmount"); }
		}

		public decimal MaxOverShortPercent
		{
			get { return REC.MaxOverShortPercent; }
			set { REC.MaxOverShortPercent = value; RegisterChange("MaxOverShortPercent"); }
		}

		public int OverShortLimitType
		{
			get { return REC.OverShortLimitType; }
			set { REC.OverShortLimitType = value; RegisterChange(0, "OverShortLimitType"); }
		}

		public string Telephone
		{
			get { return REC.Telephone; }
			set { REC.Telephone = value; RegisterChange(0, "Telephone"); }
		}

		public int LoginRoleID
		{
			get => REC.LoginRoleID;
			set { REC.LoginRoleID = value; RegisterChange(0, "LoginRoleID"); }
		}

		public int POSRoleID
		{
			get => REC.POSRoleID;
			set { REC.POSRoleID = value; RegisterChange(0, "POSRoleID"); }
		}

		public string POSRoleCode
		{
			get => REC.POSCode;
			set { REC.POSCode = value; RegisterChange(0, "POSRoleID"); }
		}

		public int StoreManagerID
		{
			get => REC.StoreManagerID;
			set { REC.StoreManagerID = value; RegisterChange(0, "StoreManagerID"); }
		}

		public string StoreManagerCode
		{
			get => REC.StoreManagerCode;
			set { REC.StoreManagerCode = value; RegisterChange(0, "StoreManagerCode"); }
		}

		public DateTime? PasswordChangedDate
		{
			get => REC.PasswordChangedDate;
			set { REC.PasswordChangedDate = value; RegisterChange(0, "PasswordChangedDate"); }
		}

		public bool PasswordResetFlag
		{
			get => REC.PasswordResetFlag;
			set { REC.PasswordResetFlag = value; RegisterChange(0, "PasswordResetFlag"); }
		}
		

		public bool Inactive
		{
			get { return REC.Inactive; }
			set { REC.Inactive = value; RegisterChange(0, "Inactive"); }
		}

		public int Privileges
		{
			get => REC.Privileges;
			// REC is written first, so the helper copies the new value read back through the
			// getter.
			set { REC.Privileges = value; _cashierPrivileges.Privileges = Privileges; RegisterChange(0, "Privileges"); }
		}

		public int POSTaskpad
		{
			get { return REC.POSTaskpad; }
			set { REC.POSTaskpad = value; RegisterChange(0, "POSTaskpad"); }
		}

		public string TaskpadName
		{
			get { return REC.TaskpadName; }
			set { REC.TaskpadName = value; RegisterChange(0, "TaskpadName"); }
		}

		private string DecimalToBinary(int number)
		{
			// Gives the base-2 digits with no leading zeros, for example 5 gives "101" and 32768
			// gives a 1 followed by fifteen 0s.
			return Convert.ToString(number, 2);
		} 


		/// <summary>
		/// Opens its own connection from the given string, reads Privileges for every row of the
		/// Cashier table and counts the rows whose binary form has 16 or more digits. For example
		/// 32768 (16 digits) is counted and 32767 (15 digits) is not; a negative value gives 32
		/// digits and is counted too.
		/// </summary>
		public int checkUserHaveAdminRights(string connString)
		{
			using SqlConnection conn = new SqlConnection(connString);
			conn.Open();
			
			using SqlCommand command = new SqlCommand("SELECT Privileges FROM Cashier", conn);
			DataTable table = new DataTable();
			using (IDataReader reader = command.ExecuteReader())
				table.Load(reader);

			var adminCount = 0;
			// An empty table skips the loop and returns 0.
			if (table.Rows.Count > 0){

				foreach(DataRow row in table.Rows){

					var privilege = Convert.ToInt32(row["Privileges"]);
					var binaryPrivilege = DecimalToBinary(privilege);

					if(16 <= binaryPrivilege.Length){
						adminCount = adminCount + 1;
					}
				}
			} 
			return adminCount;
		}
		#endregion

		/// <summary>
		/// Returning true enables field-change handling in the base class for this editor.
		/// </summary>
		protected override bool EnableFieldChange => true;

		/// <summary>
		/// Prepares the record for update.
		/// </summary>
		protected override void RecordBeforeUpdate()
		{

		}

		#region Parent Wrappers

		/// <summary>
		/// Inserts or updates the current record (via parent business object) then re-synchs with the returned record.
		/// </summary>
		public void Update()
		{
			// The parent performs the insert or update; this object holds no database logic of its
			// own.
			_parent.UpdateCore(this);
		}

		/// <summary>
		/// Deletes the current record (via parent business object).
		/// </summary>
		public void Delete()
		{
			_parent.DeleteCore(this);
		}
		/// <summary>
		/// Re-gets this current record (via parent business object).
		/// </summary>
		/// <returns>The refreshed record.</returns>
		public bool Resync()
		{
			// Returns whatever the parent's resync reports.
			return _parent.ResyncCore(this);
		}

		#endregion
		public MELDADEX.APP.Core.Shared.Contracts.ICashier GetRecord()
		{
			return REC.GetRecord();
		}

		public void CopyRecord(recCashiersUpdate rec)
		{
			if (rec == null) throw new ArgumentNullException("rec");

			// Any state other than Added counts as an existing record, so only a new or
			// reset-for-copy record is initialised in full.
			if (REC.RecState != DataRecState.Added)
				RecordUpdate(rec);
			else
				RecordInsert(rec);
		}

		private void RecordUpdate(recCashiersUpdate rec)
		{
			// Each field is assigned only when its value differs, so only real differences are
			// registered. SecurityLevel, CashDrawerNumber, OverShortLimitType, Inactive and the
			// role and manager fields are not copied on this path.
			if (Number != rec.Number) Number = rec.Number;
			if (Name != rec.Name) Name = rec.Name;
			if (Password != rec.Password) Password = rec.Password;
			if (FloorLimit != rec.FloorLimit) FloorLimit = rec.FloorLimit;
			if (ReturnLimit != rec.ReturnLimit) ReturnLimit = rec.ReturnLimit;
			if (EmailAddress != rec.EmailAddress) EmailAddress = rec.EmailAddress;
			if (MaxOverShortAmount != rec.MaxOverShortAmount) MaxOverShortAmount = rec.MaxOverShortAmount;
			if (MaxOverShortPercent != rec.MaxOverShortPercent) MaxOverShortPercent = rec.MaxOverShortPercent;
			if (Telephone != rec.Telephone) Telephone = rec.Telephone;
			if (Privileges != rec.Privileges) Privileges = rec.Privileges;
			if (POSTaskpad != rec.POSTaskpad) POSTaskpad = rec.POSTaskpad;
		}

		private void RecordInsert(recCashiersUpdate rec)
		{
			// Most values are written straight into REC, which registers nothing. String fields go
			// through their setters only when non-empty, so a null or empty value leaves the
			// record's default in place.
			REC.HQID = rec.HQID;
			REC.LastUpdated = rec.LastUpdated;
			if (!string.IsNullOrEmpty(rec.Number)) Number = rec.Number;
			REC.StoreID = rec.StoreID;
			if (!string.IsNullOrEmpty(rec.Name)) Name = rec.Name;
			if (!string.IsNullOrEmpty(rec.Password)) Password = rec.Password;
			REC.FloorLimit = rec.FloorLimit;
			REC.ReturnLimit = rec.ReturnLimit;
			REC.CashDrawerNumber = rec.CashDrawerNumber;
			REC.SecurityLevel = rec.SecurityLevel;

			REC.Privileges = rec.Privileges;
			if (!string.IsNullOrEmpty(rec.EmailAddress)) EmailAddress = rec.EmailAddress;
			REC.FailedLogonAttempts = rec.FailedLogonAttempts;
			REC.MaxOverShortAmount = rec.MaxOverShortAmount;
			REC.MaxOverShortPercent = rec.MaxOverShortPercent;
			REC.OverShortLimitType = rec.OverShortLimitType;
			if (!string.IsNullOrEmpty(rec.Telephone)) Telephone = rec.Telephone;
			REC.PasswordChangedDate = rec.PasswordChangedDate;
			REC.PasswordResetFlag = rec.PasswordResetFlag;
			REC.Inactive = rec.Inactive;

			REC.POSTaskpad = rec.POSTaskpad;
			REC.POSCode = rec.POSCode;
			REC.StoreManagerCode = rec.StoreManagerCode;

			// A single RegisterChange call with a null name follows the direct REC writes, which
			// registered nothing themselves.
			RegisterChange(null);
		}

		#region borCashiersEditMode (Factory)
		public static borCashiersEdit Edit(IBusinessContext ctx, int ID, borCashiersEditMode mode)
		{
			// Resolves the boCashiers for the given context and lets it build the editor for that
			// ID and mode.
			boCashiers bo = (boCashiers)ObjectFactory.GetObject(typeof(boCashiers), ctx);
			return bo.Edit(ID, mode);
		}
		#endregion
	}
}
