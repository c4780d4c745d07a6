/*
 * Serves cashier records through two layers: aoCashiers resolves keys, loads, validates and saves
 * rows in a database scope, and boCashiers builds view and edit objects from what its record fetch
 * returns, passing a ParamEncoder key and a mode string. Key resolution accepts a plain numeric ID
 * or a cashier Number matched exactly or loosely, and a key that resolves to ID 0 or to no row
 * yields null. boCashiers also holds password-rule checks and a count of other cashiers that hold
 * manager privilege bits. borCashiers is the read-only view, and its Resync and static Get calls
 * route back through boCashiers.
 */
using System;
using System.Linq;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.Core;
using MELDADEX.APP.Core.Shared.Contracts;
using MELDADEX.APP.DB;
using MELDADEX.RMS.DB;
using MELDADEX.RMS.Common; 

namespace MELDADEX.RMS.BO
{
    public class aoCashiers : aoBase, IActionSelect, IActionGet, IActionPost
    {
        public aoCashiers(ISessionContext ctx)
            : base(ctx)
        {
        }
        /// <summary>
        /// The key is decoded to an int before the list query runs, and param passes through
        /// unchanged.
        /// </summary>
        public object Select(object query, object rec, string key, string param)
        {
            return doCashiersList.Get(DefaultScope, (rrTableQuery)query, ParamEncoder.DecodeKey(key), param); 
        }
        public object Get(string key, string param)
        {
            SqlDatabaseScope db = DefaultScope;
            int id;
            string code;
            // EvaluateKey returns null for a plain key, and the text left in code is then decoded
            // as the ID. Otherwise its value picks how code is matched against the Number column:
            // 0 is an exact match, 1 is a loose match, and any other value gives ID 0.
            int? match = ParamEncoder.EvaluateKey(key, out code);
            if (match == null)
            {
                id = ParamEncoder.DecodeKey(code);
            }
            else
            {
                switch (match.Value)
                {
                    case 0:
                        id = Helper.FindRecordKeyExact(db, "Cashier", "ID", code, "Number");
                        break;
                    case 1:
                        id = Helper.FindRecordKeyLoose(db, "Cashier", "ID", code, "Number");
                        break;
                    default:
                        id = 0;
                        break;
                }
            }

            // ID 0 is treated as no match, so no load is attempted. A found ID whose row is
            // missing also gives null.
            if (id == 0)
                return null;

            dorCashiers rec = DataAccess<doCashiers>().Get(db, id);

            if (rec == null)
                return null; 

            return new doaCashiers(rec); 
        }
        /// <summary>
        /// A null or empty key saves and returns the saved wrapper, and any other key deletes and
        /// returns null. So rec must be a doaCashiers for a save and a dorCashiersBase for a
        /// delete, or the cast throws. Commit is reached only when the save or delete did not
        /// throw.
        /// </summary>
        public object Post(object rec, string key, string param)
        {
            if (rec == null)
                throw new ArgumentNullException("record"); 
            doaCashiers saved = null;
            using (SqlDatabaseScope db = BeginTran())
            {
                if (string.IsNullOrEmpty(key))
                    saved = Post(db, (doaCashiers)rec);
                else
                    Delete(db, (dorCashiersBase)rec);
                db.Commit();
            }
            return saved; 
        }

        internal doaCashiers Post(SqlDatabaseScope db, doaCashiers doa) {

            if (doa == null || doa.REC == null)
                throw new ArgumentNullException("record");

            dorCashiers rec = doa.REC;

            // A new record needs a non-blank Number before anything else, and only new records get
            // flag 0 here. Each failed check throws a ValidationException that names the field.
            if (rec.RecState == DataRecState.Added)
            {
                if (string.IsNullOrWhiteSpace(rec.Number))
                {
                    throw new ValidationException(ResAppText.ValueNotBlank(rhCashiers.Field.Number));
                }
                rec.SetParam(0);
            }

            if (string.IsNullOrWhiteSpace(rec.Name))
            {
                throw new ValidationException(ResAppText.ValueNotBlank(rhCashiers.Field.Name));
            }
            // Flag 1 is set for every record whose Name passed the check.
            rec.SetParam(1);
            
            // When flag 0 is set, the Number is checked for uniqueness in the Cashier table. The
            // check is given the record's own ID.
            if (rec.GetParam(0))
                Helper.TestUniqueCode(db, "Cashier", "Number", rhCashiers.Field.Number, rec.Number, rec.ID);


            DataAccess<doCashiers>().Update(db, doa);

  
            return doa;
        }
        private void Delete(SqlDatabaseScope db, dorCashiersBase rec)
        {
            DataAccess<doCashiers>().Delete(db, rec);
        }
    }
    /// <summary>
    /// Cashier view and edit objects call back into the Core methods here to reload, save, delete
    /// and extract their records.
    /// </summary>
    public class boCashiers : boBaseRecord<borCashiersEdit, dorCashiers, aoCashiers>
    {
        public readonly ContextHelper CH;

        public boCashiers(IBusinessContext ctx)
            : base(ctx)
        {
            CH = new ContextHelper(Context);
        }

        /// <summary>
        /// Grants every access type without looking at the context.
        /// </summary>
        public override bool AccessOK(AccessTokenType access)
        {
            return true; 
        }
        #region Access Methods

        /// <summary>
        /// Both overloads fetch through GetRecord with an encoded key and the view-mode string, and
        /// GetCore turns a missing record into null.
        /// </summary>
        public borCashiers Get(Int32 ID, borCashiersViewMode mode)
        {
            return GetCore((doaCashiers)GetRecord(ParamEncoder.EncodeKey(ID), EncodeMode(mode)), mode);
        }
        public borCashiers Get(String key, bool exact, borCashiersViewMode mode)
        {
            return GetCore((doaCashiers)GetRecord(ParamEncoder.EncodeKey(key, exact), EncodeMode(mode)), mode);
        }
        internal borCashiers GetCore(doaCashiers doa, borCashiersViewMode mode)
        {
            if (doa == null || doa.REC == null)
                return null; 
            return new borCashiers(this, doa, mode);
        }

        public borCashiersEdit Init()
        {
            return new borCashiersEdit(this);
        }


        /// <summary>
        /// Loads the record for editing, then ResetForCopy prepares it as a copy. An ID with no
        /// record gives null, and nothing is reset.
        /// </summary>
        public borCashiersEdit Copy(Int32 ID, borCashiersEditMode mode)
        {
            borCashiersEdit bor = Edit(ID, mode);
            if (bor == null)
                return bor;
            bor.ResetForCopy();
            return bor;
        }

        public borCashiersEdit Edit(Int32 ID, borCashiersEditMode mode)
        {
            doaCashiers doa = (doaCashiers)GetRecord(ParamEncoder.EncodeKey(ID), EncodeMode(mode));
            if (doa == null || doa.REC == null)
                return null;

            return new borCashiersEdit(this, doa, mode);
        }
        internal bool ResyncCore(borCashiers obj)
        {
            doaCashiers doa = (doaCashiers)GetRecord(ParamEncoder.EncodeKey(obj.ID), EncodeMode(obj.Mode));
            if (doa == null || doa.REC == null)
                return false;

            obj.RecordInit(doa);
            return true;
        }
        /// <summary>
        /// Unlike the view overload, an edit object must first pass ValidateResync. A failed check
        /// or a vanished record returns false without touching the object's data.
        /// </summary>
        internal bool ResyncCore(borCashiersEdit obj)
        {
            if (!ValidateResync(obj))
                return false;
            doaCashiers doa = (doaCashiers)GetRecord(ParamEncoder.EncodeKey(obj.ID), EncodeMode(obj.Mode));
            if (doa == null || doa.REC == null)
                return false;

            obj.SetDataAccessObject(doa);
            return true;
        }
        internal void UpdateCore(borCashiersEdit obj)
        {
            base.UpdateCore(obj);
        }
        internal void DeleteCore(borCashiersEdit obj)
        {
            base.DeleteCore(obj); 
        }
        internal doaCashiers ExtractCore(borCashiersEdit obj)
        {
            return (doaCashiers)base.ExtractCore(obj, true, null);
        }
        

        /// <summary>
        /// Builds the mode string sent with each fetch: "V" for a view, with "F" appended for Full,
        /// so Full gives "VF" and any other mode gives "V". The edit overload below does the same
        /// with "E", giving "EF" or "E".
        /// </summary>
        private String EncodeMode(borCashiersViewMode mode)
        {
            String st = "V";
            switch (mode)
            {
                case borCashiersViewMode.Full:
                    st += "F";
                    break;
                default:
                    break;
            }
            return st;
        }
        private String EncodeMode(borCashiersEditMode mode)
        {
            String st = "E";
            switch (mode)
            {
                case borCashiersEditMode.Full:
                    st += "F";
                    break;
                default:
                    break;
            }
            return st;
        }

        #endregion        

        #region Checking Conditions

        /// <summary>
        /// This method checks whether password length is less than given length.
        /// </summary>
        /// <param name="Password">Pass New password</param>
        /// <param name="Total_PasswordLength">Pass length of password</param>
        /// <returns>If length of password is less than given length returns TRUE else returns FALSE</returns>
        public bool Check_PasswordLength(string Password,int Total_PasswordLength)
        {
            // A null password makes Count throw, the empty catch swallows it, and the method
            // reports false, the same answer as for a password that meets the rule. Example: "abc"
            // with 8 gives 3 < 8, so true.
            try
            {
                if ((Password).Count() < Total_PasswordLength)
                {
                    return true;
                }
            }
            catch { }
            return false;
        }
        /// <summary>
        /// This method checks whether password has fewer capital letters than given count.
        /// </summary>
        /// <param name="Password">Pass New password</param>
        /// <param name="Total_Uppercase">Pass required number of capital letters</param>
        /// <returns>If capital letters are fewer than given count returns TRUE else returns FALSE</returns>
        public bool Check_Uppercase(string Password, int Total_Uppercase)
        {
            try
            {
                // Example: "abC1" with 2 counts one capital letter, and 1 < 2 gives true.
                // char.IsUpper counts any Unicode uppercase letter, not only A to Z.
                if ((Password).Count(char.IsUpper) < Total_Uppercase)
                {
                    return true;
                }
            }
            catch { }

            return false;
        }
        /// <summary>
        /// This method checks whether password has fewer numeric digits than given count.
        /// </summary>
        /// <param name="Password">Pass New password</param>
        /// <param name="Total_NumericDigit">Pass Number of Numaric digit of password</param>
        /// <returns>If Numaric digits are fewer than given count returns TRUE else returns FALSE</returns>
        public bool Check_Digit(string Password, int Total_NumericDigit)
        {
            try
            {
                // char.IsNumber also counts non-ASCII numeric characters such as superscript
                // digits, so those satisfy the rule too.
                if ((Password).Count(char.IsNumber) < Total_NumericDigit)
                {
                    return true;
                }
            }
            catch { }

            return false;
        }
        /// <summary>
        /// This method checks whether password has fewer special characters than given count.
        /// </summary>
        /// <param name="Password">Pass New password</param>
        /// <param name="Total_SpecialCharacter">Pass Number of SpecialCharacter of password</param>
        /// <returns>If SpecialCharacter are fewer than given count returns TRUE else returns FALSE</returns>
        public bool Check_SpecialCharatcter(string Password, int Total_SpecialCharacter)
        {
            try
            {
                // Any character that is not a letter or digit counts as special, including spaces
                // and punctuation. Example: "a b!" has two, so with 3 it returns true.
                if ((Password).Count(value => !char.IsLetterOrDigit(value)) < Total_SpecialCharacter)
                {
                    return true;
                }
            }
            catch { }

            return false;
        }



        /// <summary>
        /// Returns true at once when the current cashier has the full-access role. Otherwise it
        /// counts cashiers without the manager role whose privileges have bit 9 or bit 16 set, and
        /// returns true as soon as a second one is found.
        /// </summary>
        public bool CheckValidManagerRights(IDatabaseContext dbctx, borCashiersEdit currentCashier)
        {
            int i;
            dorCashiers cashier;

            if (doCashiers.HasFullAccessRoleAssigned(dbctx.Database.DefaultScope, currentCashier.ID) == true)
            {
                return true;
            }

            dorCashiers[] cashiersWithoutManagerRole = doCashiers.GetManagerRoleNotAssignedCashiers(dbctx.Database.DefaultScope);

            int ManagerRightsCount = 0;

            for (i = 0; i < cashiersWithoutManagerRole.Length ; i++ )
            {
                cashier = cashiersWithoutManagerRole[i];
                if (IsPrivilegeBitSet(9, cashier.Privileges) ||
                    IsPrivilegeBitSet(16, cashier.Privileges))
                {                    
                        ManagerRightsCount += 1;
                }

                if (ManagerRightsCount > 1)
                {
                    return true;
                }
            }
            // If no such cashier is found, the result is false. If exactly one is found, the
            // result is false when the edited cashier's options carry Manager or Administrator
            // rights, and true otherwise.
            if (ManagerRightsCount == 0)
            {
                return false;
            }
            else if (ManagerRightsCount == 1)
            {
                if (currentCashier.PrivilegesOptions.Manager_Rights == true || currentCashier.PrivilegesOptions.Administrator_Rights == true)
                {
                    return false;
                }                
            }
            return true;
        }
        /// <summary>
        /// Tests a 1-based bit position counted from the least significant end, using the binary
        /// string of privileges. Example: 256 gives "100000000", which has length 9, and bitNumber
        /// 9 reads index 0, a "1", so true; 0 gives "0", shorter than 9, so false. A negative value
        /// gives a 32-character two's complement string, so its high bits read as set.
        /// </summary>
        private bool IsPrivilegeBitSet(int bitNumber, int privileges)
        {
            
            string bits = Convert.ToString(privileges, 2);

            if (string.IsNullOrEmpty(bits)==true)
                return false;
            if(bits.Length < bitNumber)
                return false ;

            if (bits.Substring(bits.Length - bitNumber, 1) == "1")
                return true;
            
            
            return false;
        }
        #endregion
        
    }
    /// <summary>
    /// Every property reads straight from the loaded record. Mode keeps the view mode so that
    /// Resync fetches again in the same mode.
    /// </summary>
    public class borCashiers : borBaseRO<dorCashiers>, borCashiersBase
    {
        borCashiersViewMode m_Mode;
        boCashiers m_BusObj;

        internal borCashiers(boCashiers parent, doaCashiers doa, borCashiersViewMode mode)
        {
            if (parent == null)
                throw new ArgumentNullException("parent");
            if (doa == null || doa.REC == null)
                throw new ArgumentNullException("record");
            m_BusObj = parent;
            m_Mode = mode;

            RecordInit(doa);
        }
        internal void RecordInit(doaCashiers a)
        {
            this.RecordInit(a.REC);
        }
        internal borCashiersViewMode Mode
        {
            get { return m_Mode; }
        }
        public override int ID
        {
            get { return REC.ID; }
        }
        #region Rec Access
        public Int32 HQID
        {
            get { return REC.HQID; }
        }
        public DateTime LastUpdated
        {
            get { return REC.LastUpdated; }
        }
        public String Number
        {
            get { return REC.Number; }
        }
        public Int32 StoreID
        {
            get { return REC.StoreID; }
        }
        public String Name
        {
            get { return REC.Name; }
        }
        public String LocaleID
        {
            get { return REC.LocaleID; }
        }
        public Decimal FloorLimit
        {
            get { return REC.FloorLimit; }
        }
        public Decimal ReturnLimit
        {
            get { return REC.ReturnLimit; }
        }
        public DrawerNumber CashDrawerNumber
        {
            get { return REC.CashDrawerNumber; }
        }
        public Int32 SecurityLevel
        {
            get { return REC.SecurityLevel; }
        }
        public Int32 Privileges
        {
            get { return REC.Privileges; }
        }
        public String EmailAddress
        {
            get { return REC.EmailAddress; }
        }
        public Int32 FailedLogonAttempts
        {
            get { return REC.FailedLogonAttempts; }

        }
        public Decimal MaxOverShortAmount
        {
            get { return REC.MaxOverShortAmount; }
        }

        public Decimal MaxOverShortPercent
        {
            get { return REC.MaxOverShortPercent; }
        }

        public Int32 OverShortLimitType
        {
            get { return REC.OverShortLimitType; }
        }

        public String Telephone
        {
            get { return REC.Telephone; }
        }

        public DateTime? PasswordChangedDate
        {
            get { return REC.PasswordChangedDate; }

        }
        public Boolean PasswordResetFlag
        {
            get { return REC.PasswordResetFlag; }
        }

        public Boolean Inactive
        {
            get { return REC.Inactive; }
        }

        public Int32 POSTaskpad
        {
            get { return REC.POSTaskpad; }
        }
        

        #endregion

        #region Extended Operation

        public bool Resync()
        {
            return m_BusObj.ResyncCore(this);
        }
        public ICashier GetRecord()
        {
            return REC.GetRecord();
        }

        #endregion

        #region Analytics
        /// <summary>
        /// Both static Gets obtain a boCashiers for the context from ObjectFactory and forward the
        /// call, so they return null exactly when the instance Get does.
        /// </summary>
        public static borCashiers Get(IBusinessContext ctx, Int32 ID, borCashiersViewMode mode)
        {
            return ((boCashiers)ObjectFactory.GetObject(typeof(boCashiers), ctx)).Get(ID, mode);
        }
        public static borCashiers Get(IBusinessContext ctx, String key, bool exact, borCashiersViewMode mode)
        {
            return ((boCashiers)ObjectFactory.GetObject(typeof(boCashiers), ctx)).Get(key, exact, mode);
        }
        #endregion
    }
}
