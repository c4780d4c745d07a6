/*
 * Exposes a stored cashier record as a read-only business object. The constructor hands the record
 * to the base class, and every property below reads straight through REC with no caching, so
 * values always reflect the record's current contents.
 */
using System;
using MELDADEX.RMS.DB;
using MELDADEX.APP.BO;

namespace MELDADEX.RMS.BO
{
	/// <summary>
	/// Provides business rules and data logic for cashiers.
	/// </summary>
	public class borCashiersView : borBaseRO<MELDADEX.RMS.DB.dorCashiersBase>, borCashiersBase
    {
        /// <summary>
        /// ctor
        /// </summary>
        internal borCashiersView(dorCashiersBase rec)
		{
			// Every property dereferences REC, so this call must run before any property is read.
			RecordInit(rec);
		}

		#region Fields

		/// <summary>
		/// Overrides the base ID, so code working through the base type gets the record's ID.
		/// </summary>
		public override int ID
			=> REC.ID;

		public int HQID
			=> REC.HQID;

		public DateTime LastUpdated
			=> REC.LastUpdated;

		public string Number
			=> REC.Number;

		public int StoreID
			=> REC.StoreID;

		public string Name
			=> REC.Name;

		public string Password
			=> REC.Password;

		public decimal FloorLimit
			=> REC.FloorLimit;

		public decimal ReturnLimit
			=> REC.ReturnLimit;

		public MELDADEX.APP.Core.Shared.Contracts.DrawerNumber CashDrawerNumber
			=> REC.CashDrawerNumber;

		public int SecurityLevel
			=> REC.SecurityLevel;
		
		public int Privileges
			=> REC.Privileges;

		public string EmailAddress
			=> REC.EmailAddress;

		public int FailedLogonAttempts
			=> REC.FailedLogonAttempts;

		public decimal MaxOverShortAmount
			=> REC.MaxOverShortAmount;

		public decimal MaxOverShortPercent
			=> REC.MaxOverShortPercent;
		public string Telephone
			=> REC.Telephone;
		public DateTime? PasswordChangedDate
			=> REC.PasswordChangedDate;
		public bool PasswordResetFlag
			=> REC.PasswordResetFlag;
		public bool Inactive
			=> REC.Inactive;
		public int POSTaskpad
			=> REC.POSTaskpad;
		/// <summary>
		/// Exposed under a different name than the record's POSCode member; StoreManagerRoleCode
		/// below likewise maps to StoreManagerCode.
		/// </summary>
		public string PosRoleCode
			=> REC.POSCode;
		public string StoreManagerRoleCode
			=> REC.StoreManagerCode;

        #endregion
   }
}
