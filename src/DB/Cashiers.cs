/*
 * Stores cashiers in the Cashier table and supports logging them on. doCashiers.Select joins each
 * cashier to its point-of-sale and store-manager roles, so every cashier read carries the role
 * codes. Each read passes through WithPlainPassword to decrypt the password. Update writes the
 * password encrypted in a separate statement, so records in memory hold plain text while the table
 * holds ciphers. On Update, role codes set on a record are resolved back to role IDs. Static
 * helpers open their own connection from a connection string; most of them find cashiers by number
 * to maintain failed logon counts, lockout resets and password changes.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using MELDADEX.APP.Common;
using MELDADEX.APP.Core;
using MELDADEX.APP.Core.Shared.Contracts;
using MELDADEX.APP.Core.Shared.Models;
using MELDADEX.APP.DB;
using MELDADEX.RMS.Common;

namespace MELDADEX.RMS.DB
{
	/// <summary>The rights held in a cashier's Privileges bits.</summary>
	public class CashierPrivileges
	{
		public int Privileges { get; set; }
		/// <summary>
		/// Each right is a single bit. Privileges = 1 &lt;&lt; 15 (32768) gives only
		/// Administrator_Rights, and (1 &lt;&lt; 8) | (1 &lt;&lt; 15) (33024) gives both rights.
		/// </summary>
		public bool Manager_Rights { get { return (Privileges & (1 << 8)) != 0; } }
		public bool Administrator_Rights { get { return (Privileges & (1 << 15)) != 0; } }
	}

	/// <summary>A row of Cashier as lists and lookups read it; POSCode and StoreManagerCode are the codes of its roles.</summary>
	public class dorCashiersBase : dorBase
	{
		public int ID { get; set; }
		public int AutoID { get; set; }
		public int HQID { get; set; }
		public DateTime LastUpdated { get; set; }
		public string Number { get; set; } = "";
		public int StoreID { get; set; }
		public string Name { get; set; } = "";
		public string Password { get; set; } = "";
		public decimal FloorLimit { get; set; }
		public decimal ReturnLimit { get; set; }
		public DrawerNumber CashDrawerNumber { get; set; }
		public int SecurityLevel { get; set; }
		public int Privileges { get; set; }
		public string EmailAddress { get; set; }
		public int FailedLogonAttempts { get; set; }
		public decimal MaxOverShortAmount { get; set; }
		public decimal MaxOverShortPercent { get; set; }
		public string Telephone { get; set; }
		public DateTime? PasswordChangedDate { get; set; }
		public bool PasswordResetFlag { get; set; }
		public bool Inactive { get; set; }
		public int POSTaskpad { get; set; }
		public string POSCode { get; set; }
		public string StoreManagerCode { get; set; }
		public string LocaleID { get; set; }
	}

	public class dorCashiers : dorCashiersBase
	{
		public int OverShortLimitType { get; set; }
		public string TaskpadName { get; set; }
		public int LoginRoleID { get; set; }
		/// <summary>Setting a role's ID drops the code read with it, so Update keeps that ID; a code set afterwards names the role.</summary>
		public int POSRoleID { get { return posRoleID; } set { posRoleID = value; POSCode = null; } }
		public int StoreManagerID { get { return storeManagerID; } set { storeManagerID = value; StoreManagerCode = null; } }
		/// <summary>
		/// These fields are internal so that doCashiers.Update can store a looked-up ID without
		/// going through the setter, which would clear the code the lookup just used.
		/// </summary>
		internal int posRoleID, storeManagerID;

		public ICashier GetRecord()
		{
			// Roles are carried by code rather than by ID, which matches Update resolving codes to
			// IDs.
			return new recCashiersUpdate
			{
				ID = ID, HQID = HQID, LastUpdated = LastUpdated, Number = Number, StoreID = StoreID, Name = Name, Password = Password,
				FloorLimit = FloorLimit, ReturnLimit = ReturnLimit, CashDrawerNumber = CashDrawerNumber, SecurityLevel = SecurityLevel,
				Privileges = Privileges, EmailAddress = EmailAddress, FailedLogonAttempts = FailedLogonAttempts,
				MaxOverShortAmount = MaxOverShortAmount, MaxOverShortPercent = MaxOverShortPercent, OverShortLimitType = OverShortLimitType,
				Telephone = Telephone, PasswordChangedDate = PasswordChangedDate, PasswordResetFlag = PasswordResetFlag, Inactive = Inactive,
				POSTaskpad = POSTaskpad, TaskpadName = TaskpadName, POSCode = POSCode, StoreManagerCode = StoreManagerCode
			};
		}
	}

	public class doaCashiers
	{
		public dorCashiers REC;

		public doaCashiers(dorCashiers rec)
		{
			REC = rec;
		}
	}

	/// <summary>The values of a cashier, as GetRecord gives them and the host's events carry them.</summary>
	public class recCashiers : ICashier
	{
		public int ID { get; set; }
		public int HQID { get; set; }
		public DateTime LastUpdated { get; set; }
		public string Number { get; set; } = "";
		public int StoreID { get; set; }
		public string Name { get; set; } = "";
		public string Password { get; set; }
		public decimal FloorLimit { get; set; }
		public decimal ReturnLimit { get; set; }
		public DrawerNumber CashDrawerNumber { get; set; }
		public int SecurityLevel { get; set; }
		public int Privileges { get; set; }
		public string EmailAddress { get; set; }
		public int FailedLogonAttempts { get; set; }
		public decimal MaxOverShortAmount { get; set; }
		public decimal MaxOverShortPercent { get; set; }
		public int OverShortLimitType { get; set; }
		public string Telephone { get; set; }
		public DateTime? PasswordChangedDate { get; set; }
		public bool PasswordResetFlag { get; set; }
		public bool Inactive { get; set; }
		public int POSTaskpad { get; set; }
		public string TaskpadName { get; set; }
	}

	/// <summary>The values that borCashiersEdit.CopyRecord takes; roles go by code.</summary>
	public class recCashiersUpdate : recCashiers
	{
		public string POSCode { get; set; }
		public string StoreManagerCode { get; set; }
	}

	public static class tsCashiersBase
	{
		public static rrTable Build()
		{
			return new rrTable("Cashier", rhCashiers.TableName)
				.AddColumn(new rrTableColumn("Number", rhCashiers.Field.Number, rrTableColumnType.String))
				.AddColumn(new rrTableColumn("Name", rhCashiers.Field.Name, rrTableColumnType.String));
		}
	}

	public class doCashiers
	{
		/// <summary>
		/// Password is not listed, so the generic insert and update never write the plain text;
		/// Update stores the encrypted value afterwards. ID is also absent and comes from Insert.
		/// </summary>
		private static readonly string[] Columns = { "HQID", "LastUpdated", "Number", "StoreID", "Name", "FloorLimit", "ReturnLimit",
			"CashDrawerNumber", "SecurityLevel", "Privileges", "EmailAddress", "FailedLogonAttempts", "MaxOverShortAmount", "MaxOverShortPercent",
			"OverShortLimitType", "Telephone", "PasswordChangedDate", "PasswordResetFlag", "Inactive", "POSTaskpad", "TaskpadName", "LoginRoleID",
			"POSRoleID", "StoreManagerID" };

		/// <summary>
		/// The LEFT JOINs keep cashiers that have no role, or whose role ID matches no Role row;
		/// for those cashiers POSCode and StoreManagerCode are null. AutoID repeats ID under a
		/// second name.
		/// </summary>
		internal const string Select = "SELECT c.*, c.ID AS AutoID, p.Code AS POSCode, m.Code AS StoreManagerCode FROM Cashier c"
			+ " LEFT JOIN Role p ON p.ID = c.POSRoleID LEFT JOIN Role m ON m.ID = c.StoreManagerID";

		public dorCashiers Get(SqlDatabaseScope scope, int id)
		{
			return WithPlainPassword(scope.LoadOne<dorCashiers>(Select + " WHERE c.ID = @ID", "@ID", id));
		}

		/// <summary>Inserts a new record (setting its ID) or updates the stored one; the password is stored encrypted.
		/// A role code, when given, names the role.</summary>
		public void Update(SqlDatabaseScope scope, doaCashiers doa)
		{
			dorCashiers dor = doa.REC;
			// Assigning the fields rather than the POSRoleID property keeps POSCode set after the
			// lookup. An unknown code throws here, before anything is written. When the code is
			// empty, the role ID already on the record is written unchanged.
			if (!string.IsNullOrEmpty(dor.POSCode)) dor.posRoleID = RoleID(scope, dor.POSCode);
			if (!string.IsNullOrEmpty(dor.StoreManagerCode)) dor.storeManagerID = RoleID(scope, dor.StoreManagerCode);
			// The lockout period is also measured from LastUpdated, so saving a cashier restarts
			// that period for any failed logon count it holds.
			dor.LastUpdated = DateTime.Now;
			if (dor.RecState == DataRecState.Added)
				dor.ID = scope.Insert("Cashier", dor, Columns);
			else
				scope.Update("Cashier", "ID", dor, Columns);
			// This runs after the insert so that a new cashier already has its ID. A null or empty
			// password is stored as an empty string. dor.Password itself stays plain text in
			// memory.
			scope.Execute("UPDATE Cashier SET Password = @Password WHERE ID = @ID", "@Password", EncryptPassword(dor.Password), "@ID", dor.ID);
			dor.AcceptChanges();
		}

		public void Delete(SqlDatabaseScope scope, dorCashiersBase dor)
		{
			// Alias rows of type 1 keyed by this cashier's ID are removed first, then the cashier
			// row.
			scope.Execute("DELETE FROM LoginAlias WHERE Type = 1 AND ID = @ID", "@ID", dor.ID);
			scope.Execute("DELETE FROM Cashier WHERE ID = @ID", "@ID", dor.ID);
		}

		/// <summary>The cashier with that number, its password decrypted, else null. The caller compares the password.</summary>
		public static dorCashiers Login(SqlDatabaseScope scope, string number, string password)
		{
			// The number is matched without regard to letter case, so "ab1" finds cashier "AB1".
			return WithPlainPassword(scope.LoadOne<dorCashiers>(Select + " WHERE c.Number = @Number COLLATE NOCASE", "@Number", number));
		}

		/// <summary>The password configuration rows.</summary>
		public static DataTable PasswordconfigDetails(string connectionString)
		{
			using (SqlDatabase db = new SqlDatabase(connectionString))
				return db.DefaultScope.Fill("SELECT * FROM PasswordConfiguration ORDER BY ID");
		}

		/// <summary>Clears the failed logon count of cashiers whose last failure is older than the lockout period.</summary>
		public static void updateFailedLogonAttemptsAfterLockOutPeriod(string connectionString)
		{
			using (SqlDatabase db = new SqlDatabase(connectionString))
			{
				// A null result counts as 0 minutes, which makes the limit the current time.
				int minutes = Convert.ToInt32(db.DefaultScope.Scalar("SELECT LockOutPeriod FROM PasswordConfiguration ORDER BY ID LIMIT 1") ?? 0);
				// Example: with a LockOutPeriod of 30 at 10:00 the limit is 9:30. A count last set
				// at 9:20 is cleared, while one set at 9:45 is kept.
				db.DefaultScope.Execute("UPDATE Cashier SET FailedLogonAttempts = 0 WHERE FailedLogonAttempts > 0 AND LastUpdated <= @Limit",
					"@Limit", DateTime.Now.AddMinutes(-minutes));
			}
		}

		/// <summary>Stores a new password (encrypted) and clears the reset flag.</summary>
		public static void updatePasswordResetFlag(string number, string password, string connectionString)
		{
			// The number is matched without regard to case, and every matching cashier is changed.
			// PasswordChangedDate and LastUpdated receive the same instant.
			using (SqlDatabase db = new SqlDatabase(connectionString))
				db.DefaultScope.Execute("UPDATE Cashier SET Password = @Password, PasswordResetFlag = 0, PasswordChangedDate = @Now, LastUpdated = @Now"
					+ " WHERE Number = @Number COLLATE NOCASE", "@Password", EncryptPassword(password), "@Now", DateTime.Now, "@Number", number);
		}

		/// <summary>Stores the failed logon count; LastUpdated marks when the lockout period starts.</summary>
		public static void updateFailedLogonAttempts(string number, string connectionString, int count)
		{
			// Setting LastUpdated together with the count makes the lockout reset measure its
			// period from the most recent failure.
			using (SqlDatabase db = new SqlDatabase(connectionString))
				db.DefaultScope.Execute("UPDATE Cashier SET FailedLogonAttempts = @Count, LastUpdated = @Now WHERE Number = @Number COLLATE NOCASE",
					"@Count", count, "@Now", DateTime.Now, "@Number", number);
		}

		/// <summary>Writes a time card for the cashier on the register of that number; returns its ID.</summary>
		public static int SaveTimeCard(string connectionString, dorCashiers cashier, string profile, int registerNumber, DateTime timeIn)
		{
			using (SqlDatabase db = new SqlDatabase(connectionString))
			{
				TimeCardModel card = new TimeCardModel
				{
					CashierID = cashier.ID, StoreID = cashier.StoreID, CashierProfile = profile, TimeIn = timeIn,
					RegisterID = Helper.FindRecordKeyExact(db.DefaultScope, "Register", "ID", registerNumber.ToString(), "Number")
				};
				// Only these five columns are written, and the return value is the new TimeCard
				// row's ID.
				return db.DefaultScope.Insert("TimeCard", card, "CashierID", "RegisterID", "StoreID", "CashierProfile", "TimeIn");
			}
		}

		/// <summary>Whether the cashier's store-manager role has full access.</summary>
		public static bool HasFullAccessRoleAssigned(SqlDatabaseScope scope, int cashierID)
		{
			// A cashier with no store-manager role, or whose role has FullAccess = 0, counts 0 and
			// gives false. Convert.ToInt64 accepts whatever integer type the provider returns for
			// COUNT.
			return Convert.ToInt64(scope.Scalar("SELECT COUNT(*) FROM Cashier c JOIN Role r ON r.ID = c.StoreManagerID WHERE c.ID = @ID AND r.FullAccess <> 0",
				"@ID", cashierID)) > 0;
		}

		/// <summary>The cashiers that hold no store-manager role.</summary>
		public static dorCashiers[] GetManagerRoleNotAssignedCashiers(SqlDatabaseScope scope)
		{
			// Because of the left join, m.ID IS NULL matches both cashiers with no StoreManagerID
			// and those whose StoreManagerID names no Role row.
			dorCashiers[] list = scope.Load<dorCashiers>(Select + " WHERE m.ID IS NULL ORDER BY c.Number");
			foreach (dorCashiers dor in list) WithPlainPassword(dor);
			return list;
		}

		private static int RoleID(SqlDatabaseScope scope, string code)
		{
			int id = Helper.FindRecordKeyExact(scope, "Role", "ID", code, "Code");
			// A key of 0 is treated as no match. The error message names the Role table, the Code
			// column and the code that was given.
			if (id == 0) throw new ValidationException(ResAppText.ValueInvalid("Role", "Code", code));
			return id;
		}

		internal static T WithPlainPassword<T>(T dor) where T : dorCashiersBase
		{
			// A null record passes through unchanged, so Get and Login return null for a missing
			// cashier instead of throwing.
			if (dor != null) dor.Password = DecryptPassword(dor.Password);
			return dor;
		}

		private static string EncryptPassword(string password)
		{
			// An empty password stays empty rather than being encrypted, and DecryptPassword turns
			// it back into an empty string.
			return string.IsNullOrEmpty(password) ? string.Empty : Cryptographer.Encrypt(password);
		}

		/// <summary>The decrypted password; a stored text that is no cipher is a plain password.</summary>
		private static string DecryptPassword(string stored)
		{
			if (string.IsNullOrEmpty(stored)) return string.Empty;
			try { return Cryptographer.Decrypt(stored); }
			catch (FormatException) { return stored; }
			catch (ArgumentException) { return stored; }
			catch (CryptographicException) { return stored; }
		}
	}

	public static class doCashiersList
	{
		public static dolRecord<dorCashiersBase> Get(SqlDatabaseScope scope, rrTableQuery query, int id, string param)
		{
			// The join is wrapped in a subquery so that ID and Number refer to its columns. An id
			// of 0 returns every cashier, while an id of 7 returns only cashier 7; rows are
			// ordered by number, then by ID.
			dorCashiersBase[] list = scope.Load<dorCashiersBase>("SELECT * FROM (" + doCashiers.Select + ") WHERE @ID = 0 OR ID = @ID ORDER BY Number, ID", "@ID", id);
			foreach (dorCashiersBase dor in list) doCashiers.WithPlainPassword(dor);
			return new dolRecord<dorCashiersBase>(list);
		}
	}
}
