-- Store database schema (SQLite), version 2. Only the tables and columns that the library's jobs
-- read or write, spelled as the code spells them. A new store database is this file run on a new file.

-- == Store configuration and database version ==
CREATE TABLE Configuration (
    ID INTEGER PRIMARY KEY,
    StoreID INTEGER NOT NULL DEFAULT 0,
    DatabaseVersion TEXT NOT NULL,
    CompanyName TEXT,
    VATRegNumber TEXT,
    VATDetailID TEXT,
    Address1 TEXT,
    Address2 TEXT,
    City TEXT,
    State TEXT,
    Zip TEXT,
    Country TEXT,
    Phone TEXT,
    EMail TEXT,
    CostUpdateMethod INTEGER NOT NULL DEFAULT 0,
    TaxSystem INTEGER NOT NULL DEFAULT 0
);
INSERT INTO Configuration (ID, StoreID, DatabaseVersion) VALUES (1, 1, '2.0.0.0');

-- == Cashiers ==
-- Roles a cashier may hold (POS role, store-manager role); FullAccess marks a role with every right.
CREATE TABLE Role (
    ID INTEGER PRIMARY KEY,
    Code TEXT NOT NULL DEFAULT '',
    FullAccess INTEGER NOT NULL DEFAULT 0
);
-- Password is stored encrypted (a plain one is read as it is). Privileges: bit 1<<8 manager rights, bit 1<<15 administrator rights.
CREATE TABLE Cashier (
    ID INTEGER PRIMARY KEY,
    HQID INTEGER NOT NULL DEFAULT 0,
    LastUpdated TEXT NOT NULL DEFAULT (datetime('now', 'localtime')),
    Number TEXT NOT NULL DEFAULT '',
    StoreID INTEGER NOT NULL DEFAULT 0,
    Name TEXT NOT NULL DEFAULT '',
    Password TEXT NOT NULL DEFAULT '',
    FloorLimit REAL NOT NULL DEFAULT 0,
    ReturnLimit REAL NOT NULL DEFAULT 0,
    CashDrawerNumber INTEGER NOT NULL DEFAULT 0,
    SecurityLevel INTEGER NOT NULL DEFAULT 0,
    Privileges INTEGER NOT NULL DEFAULT 0,
    EmailAddress TEXT,
    FailedLogonAttempts INTEGER NOT NULL DEFAULT 0,
    MaxOverShortAmount REAL NOT NULL DEFAULT 0,
    MaxOverShortPercent REAL NOT NULL DEFAULT 0,
    OverShortLimitType INTEGER NOT NULL DEFAULT 0,
    Telephone TEXT,
    PasswordChangedDate TEXT,
    PasswordResetFlag INTEGER NOT NULL DEFAULT 0,
    Inactive INTEGER NOT NULL DEFAULT 0,
    POSTaskpad INTEGER NOT NULL DEFAULT 0,
    TaskpadName TEXT,
    LoginRoleID INTEGER NOT NULL DEFAULT 0,
    POSRoleID INTEGER NOT NULL DEFAULT 0,
    StoreManagerID INTEGER NOT NULL DEFAULT 0,
    LocaleID TEXT
);
CREATE TABLE Register (
    ID INTEGER PRIMARY KEY,
    Number INTEGER NOT NULL DEFAULT 0
);
CREATE TABLE TimeCard (
    ID INTEGER PRIMARY KEY,
    CashierID INTEGER NOT NULL,
    RegisterID INTEGER NOT NULL DEFAULT 0,
    StoreID INTEGER NOT NULL DEFAULT 0,
    CashierProfile TEXT NOT NULL DEFAULT '',
    TimeIn TEXT NOT NULL
);
-- Password rules (counts are minimums) and the lockout period in minutes.
CREATE TABLE PasswordConfiguration (
    ID INTEGER PRIMARY KEY,
    PasswordLength INTEGER NOT NULL DEFAULT 0,
    Uppercase INTEGER NOT NULL DEFAULT 0,
    NumericDigit INTEGER NOT NULL DEFAULT 0,
    SpecialCharacter INTEGER NOT NULL DEFAULT 0,
    FailedLogonAttempts INTEGER NOT NULL DEFAULT 0,
    LockOutPeriod INTEGER NOT NULL DEFAULT 0,
    PasswordExpiryDays INTEGER NOT NULL DEFAULT 0
);
-- A login's alias: Type 1 with the cashier's ID as ID.
CREATE TABLE LoginAlias (
    Type INTEGER NOT NULL,
    ID INTEGER NOT NULL,
    SID TEXT,
    LoginID INTEGER NOT NULL,
    PRIMARY KEY (Type, ID)
);

-- == Account types, currencies, schedules and number series ==
CREATE TABLE AccountType (
    ID INTEGER PRIMARY KEY,
    HQID INTEGER NOT NULL DEFAULT 0,
    Code TEXT NOT NULL DEFAULT '',
    Description TEXT NOT NULL DEFAULT '',
    DateDueType INTEGER NOT NULL DEFAULT 0,
    GracePeriod INTEGER NOT NULL DEFAULT 0,
    MinimumFinanceCharge REAL NOT NULL DEFAULT 0,
    AnnualInterestRate REAL NOT NULL DEFAULT 0,
    ApplyFinanceChargesOnFinanceCharges INTEGER NOT NULL DEFAULT 0,
    MinimumPayment REAL NOT NULL DEFAULT 0
);
CREATE TABLE Currency (
    ID INTEGER PRIMARY KEY,
    HQID INTEGER NOT NULL DEFAULT 0,
    Code TEXT NOT NULL DEFAULT '',
    Description TEXT NOT NULL DEFAULT '',
    ExchangeRate REAL NOT NULL DEFAULT 1,
    ConversionRate REAL NOT NULL DEFAULT 1,
    LocaleID INTEGER NOT NULL DEFAULT 0
);
CREATE TABLE Schedule (
    ID INTEGER PRIMARY KEY,
    HQID INTEGER NOT NULL DEFAULT 0,
    Description TEXT NOT NULL DEFAULT '',
    Increment INTEGER NOT NULL DEFAULT 0,
    StartDay INTEGER NOT NULL DEFAULT 0,
    EndDay INTEGER NOT NULL DEFAULT 0,
    StartTime TEXT,
    EndTime TEXT
);
CREATE TABLE NumberSeries (
    ID INTEGER PRIMARY KEY,
    Code TEXT NOT NULL DEFAULT '',
    Name TEXT NOT NULL DEFAULT '',
    Inactive INTEGER NOT NULL DEFAULT 0,
    Prefix TEXT NOT NULL DEFAULT '',
    NoOfDigit INTEGER NOT NULL DEFAULT 0,
    LastUsed INTEGER NOT NULL DEFAULT 0
);

-- == Suppliers, customers, item classes, item messages, tokens and receipt reprints ==
CREATE TABLE Supplier (
    ID INTEGER PRIMARY KEY,
    HQID INTEGER NOT NULL DEFAULT 0,
    LastUpdated TEXT,
    Code TEXT,
    Name TEXT,
    Contact TEXT,
    CurrencyID INTEGER NOT NULL DEFAULT 0,
    Address1 TEXT,
    Address2 TEXT,
    City TEXT,
    State TEXT,
    Zip TEXT,
    Country TEXT,
    PhoneNumber TEXT,
    EMail TEXT
);
CREATE TABLE Customer (
    ID INTEGER PRIMARY KEY,
    AutoID INTEGER NOT NULL DEFAULT 0,
    SyncGuid TEXT,
    HQID INTEGER NOT NULL DEFAULT 0,
    StoreID INTEGER NOT NULL DEFAULT 0,
    LastUpdated TEXT,
    AccountNumber TEXT,
    Title TEXT,
    FirstName TEXT,
    LastName TEXT,
    Company TEXT,
    AccountTypeID INTEGER NOT NULL DEFAULT 0,
    CreditLimit REAL NOT NULL DEFAULT 0,
    AccountBalance REAL NOT NULL DEFAULT 0,
    GlobalCustomer INTEGER NOT NULL DEFAULT 0,
    Address1 TEXT,
    Address2 TEXT,
    City TEXT,
    State TEXT,
    Zip TEXT,
    Country TEXT,
    PhoneNumber TEXT,
    EMail TEXT,
    PriceLevel INTEGER NOT NULL DEFAULT 0,
    CurrentDiscount REAL NOT NULL DEFAULT 0,
    PrimaryShipToID INTEGER NOT NULL DEFAULT 0,
    ShippingServiceID INTEGER NOT NULL DEFAULT 0,
    CashierID INTEGER NOT NULL DEFAULT 0,
    SalesRepID INTEGER NOT NULL DEFAULT 0,
    AssessFinanceCharges INTEGER NOT NULL DEFAULT 0,
    LimitPurchase INTEGER NOT NULL DEFAULT 0,
    LayawayCustomer INTEGER NOT NULL DEFAULT 0,
    Employee INTEGER NOT NULL DEFAULT 0,
    TaxExempt INTEGER NOT NULL DEFAULT 0,
    TaxNumber TEXT,
    Notes TEXT,
    AccountOpened TEXT,
    LastClosingBalance REAL NOT NULL DEFAULT 0,
    TotalSales REAL NOT NULL DEFAULT 0,
    TotalSavings REAL NOT NULL DEFAULT 0,
    TotalVisits INTEGER NOT NULL DEFAULT 0,
    LastVisit TEXT,
    LastStartingDate TEXT,
    LastClosingDate TEXT,
    CustomText1 TEXT,
    CustomText2 TEXT,
    CustomText3 TEXT,
    CustomText4 TEXT,
    CustomText5 TEXT,
    CustomNumber1 REAL NOT NULL DEFAULT 0,
    CustomNumber2 REAL NOT NULL DEFAULT 0,
    CustomNumber3 REAL NOT NULL DEFAULT 0,
    CustomNumber4 REAL NOT NULL DEFAULT 0,
    CustomNumber5 REAL NOT NULL DEFAULT 0,
    CustomDate1 TEXT,
    CustomDate2 TEXT,
    CustomDate3 TEXT,
    CustomDate4 TEXT,
    CustomDate5 TEXT
);
CREATE TABLE ItemClass (
    ID INTEGER PRIMARY KEY,
    HQID INTEGER NOT NULL DEFAULT 0,
    ItemLookupCode TEXT,
    Description TEXT,
    ClassType INTEGER NOT NULL DEFAULT 0,
    Dimensions INTEGER NOT NULL DEFAULT 0,
    Title1 TEXT,
    Title2 TEXT,
    Title3 TEXT
);
CREATE TABLE ItemMessage (
    ID INTEGER PRIMARY KEY,
    HQID INTEGER NOT NULL DEFAULT 0,
    Title TEXT,
    Message TEXT,
    AgeLimit INTEGER NOT NULL DEFAULT 0
);
-- Card tokens: RECID, the record number that a list row shows as its ID, is the row key ID.
CREATE TABLE PSAUTHTRANSACTION (
    ID INTEGER PRIMARY KEY,
    RECID INTEGER GENERATED ALWAYS AS (ID) VIRTUAL,
    TranDate TEXT,
    CardTypeId TEXT,
    CardType TEXT,
    CardNumber TEXT,
    SecureCardData TEXT,
    Terminal TEXT,
    Store TEXT,
    TokenType INTEGER NOT NULL DEFAULT 0,
    AccountNumber TEXT,
    FirstName TEXT,
    LastName TEXT,
    ExpDate TEXT,
    ProfileID TEXT
);
-- Receipt reprints. A version-3 database also has Receiptcompressed BLOB and ReceiptCopyType TEXT.
CREATE TABLE RRMPS_AccountHistory (
    ID INTEGER PRIMARY KEY,
    LastUpdated TEXT,
    AccountNumber TEXT,
    FirstName TEXT,
    LastName TEXT,
    Customer TEXT,
    TransactionNumber INTEGER NOT NULL DEFAULT 0,
    TranCode INTEGER NOT NULL DEFAULT 0,
    TranType INTEGER NOT NULL DEFAULT 0,
    TransactionType TEXT,
    TransactionMode TEXT,
    ReceiptText TEXT,
    OPOSName TEXT,
    SignatureData BLOB,
    SignExist TEXT,
    TokenID INTEGER NOT NULL DEFAULT 0,
    DeviceType INTEGER NOT NULL DEFAULT 0,
    Amount REAL NOT NULL DEFAULT 0,
    TipAmount REAL NOT NULL DEFAULT 0,
    CashBack REAL NOT NULL DEFAULT 0
);

-- == Items ==
CREATE TABLE Item (
    ID INTEGER PRIMARY KEY,
    HQID INTEGER NOT NULL DEFAULT 0,
    LastUpdated TEXT,
    ItemLookupCode TEXT DEFAULT '',
    Description TEXT DEFAULT '',
    SubDescription1 TEXT DEFAULT '',
    SubDescription2 TEXT DEFAULT '',
    SubDescription3 TEXT DEFAULT '',
    BinLocation TEXT DEFAULT '',
    ItemType INTEGER NOT NULL DEFAULT 0,
    Inactive INTEGER NOT NULL DEFAULT 0,
    Price REAL NOT NULL DEFAULT 0,
    Cost REAL NOT NULL DEFAULT 0,
    Quantity REAL NOT NULL DEFAULT 0,
    QuantityCommitted REAL NOT NULL DEFAULT 0,
    DepartmentID INTEGER NOT NULL DEFAULT 0,
    CategoryID INTEGER NOT NULL DEFAULT 0,
    SubCategoryID INTEGER NOT NULL DEFAULT 0,
    ExtendedDescription TEXT DEFAULT '',
    UnitOfMeasure TEXT DEFAULT '',
    MessageID INTEGER NOT NULL DEFAULT 0,
    SupplierID INTEGER NOT NULL DEFAULT 0,
    TaxID INTEGER NOT NULL DEFAULT 0,
    QuantityDiscountID INTEGER NOT NULL DEFAULT 0,
    PriceA REAL NOT NULL DEFAULT 0,
    PriceB REAL NOT NULL DEFAULT 0,
    PriceC REAL NOT NULL DEFAULT 0,
    PriceLowerBound REAL NOT NULL DEFAULT 0,
    PriceUpperBound REAL NOT NULL DEFAULT 0,
    MSRP REAL NOT NULL DEFAULT 0,
    BuydownPrice REAL NOT NULL DEFAULT 0,
    BuydownQuantity REAL NOT NULL DEFAULT 0,
    LastCost REAL NOT NULL DEFAULT 0,
    ReplacementCost REAL NOT NULL DEFAULT 0,
    ReorderPoint REAL NOT NULL DEFAULT 0,
    RestockLevel REAL NOT NULL DEFAULT 0,
    Weight REAL NOT NULL DEFAULT 0,
    TareWeight REAL NOT NULL DEFAULT 0,
    TareWeightPercent REAL NOT NULL DEFAULT 0,
    TagAlongItem INTEGER NOT NULL DEFAULT 0,
    TagAlongQuantity REAL NOT NULL DEFAULT 0,
    ParentItem INTEGER NOT NULL DEFAULT 0,
    ParentQuantity REAL NOT NULL DEFAULT 0,
    BarcodeFormat INTEGER NOT NULL DEFAULT 0,
    SaleType INTEGER NOT NULL DEFAULT 0,
    SalePrice REAL NOT NULL DEFAULT 0,
    SaleStartDate TEXT,
    SaleEndDate TEXT,
    SaleScheduleID INTEGER NOT NULL DEFAULT 0,
    BlockSalesType INTEGER NOT NULL DEFAULT 0,
    BlockSalesBeforeDate TEXT,
    BlockSalesAfterDate TEXT,
    BlockSalesScheduleID INTEGER NOT NULL DEFAULT 0,
    BlockSalesReason TEXT DEFAULT '',
    CommissionMode INTEGER NOT NULL DEFAULT 0,
    CommissionAmount REAL NOT NULL DEFAULT 0,
    CommissionMaximum REAL NOT NULL DEFAULT 0,
    CommissionPercentProfit REAL NOT NULL DEFAULT 0,
    CommissionPercentSale REAL NOT NULL DEFAULT 0,
    SerialNumberCount INTEGER NOT NULL DEFAULT 0,
    Taxable INTEGER NOT NULL DEFAULT 1,
    PriceMustBeEntered INTEGER NOT NULL DEFAULT 0,
    QuantityEntryNotAllowed INTEGER NOT NULL DEFAULT 0,
    FoodStampable INTEGER NOT NULL DEFAULT 0,
    ItemNotDiscountable INTEGER NOT NULL DEFAULT 0,
    WebItem INTEGER NOT NULL DEFAULT 0,
    DoNotOrder INTEGER NOT NULL DEFAULT 0,
    Consignment INTEGER NOT NULL DEFAULT 0,
    UsuallyShip TEXT DEFAULT '',
    Notes TEXT DEFAULT '',
    PictureName TEXT DEFAULT '',
    DateCreated TEXT,
    LastSold TEXT,
    LastCounted TEXT,
    LastReceived TEXT
);
CREATE TABLE Alias (
    ID INTEGER PRIMARY KEY,
    ItemID INTEGER NOT NULL DEFAULT 0,
    Alias TEXT DEFAULT ''
);
CREATE TABLE SupplierList (
    ID INTEGER PRIMARY KEY,
    ItemID INTEGER NOT NULL DEFAULT 0,
    SupplierID INTEGER NOT NULL DEFAULT 0
);

-- == Lookups and settings ==
CREATE TABLE Department (
    ID INTEGER PRIMARY KEY,
    Code TEXT NOT NULL DEFAULT '',
    Name TEXT NOT NULL DEFAULT '',
    Inactive INTEGER NOT NULL DEFAULT 0,
    HQID INTEGER NOT NULL DEFAULT 0
);
CREATE TABLE Category (
    ID INTEGER PRIMARY KEY,
    DepartmentID INTEGER NOT NULL DEFAULT 0,
    Code TEXT NOT NULL DEFAULT '',
    Name TEXT NOT NULL DEFAULT '',
    Inactive INTEGER NOT NULL DEFAULT 0,
    HQID INTEGER NOT NULL DEFAULT 0
);
CREATE TABLE ItemTax (
    ID INTEGER PRIMARY KEY,
    Code TEXT NOT NULL DEFAULT '',
    Description TEXT NOT NULL DEFAULT '',
    Inactive INTEGER NOT NULL DEFAULT 0,
    HQID INTEGER NOT NULL DEFAULT 0
);
CREATE TABLE Tax (
    ID INTEGER PRIMARY KEY,
    Code TEXT NOT NULL DEFAULT '',
    Description TEXT NOT NULL DEFAULT '',
    Inactive INTEGER NOT NULL DEFAULT 0,
    HQID INTEGER NOT NULL DEFAULT 0
);
CREATE TABLE QuantityDiscount (
    ID INTEGER PRIMARY KEY,
    Description TEXT NOT NULL DEFAULT '',
    Inactive INTEGER NOT NULL DEFAULT 0,
    HQID INTEGER NOT NULL DEFAULT 0
);
CREATE TABLE Tender (
    ID INTEGER PRIMARY KEY,
    Code TEXT NOT NULL DEFAULT '',
    Name TEXT NOT NULL DEFAULT '',
    Inactive INTEGER NOT NULL DEFAULT 0,
    Type INTEGER NOT NULL DEFAULT 0
);
CREATE TABLE Store (
    ID INTEGER PRIMARY KEY,
    Code TEXT NOT NULL DEFAULT '',
    Name TEXT NOT NULL DEFAULT '',
    Inactive INTEGER NOT NULL DEFAULT 0,
    Region TEXT
);

-- == POS buttons, SMTP and add-in settings ==
CREATE TABLE CustomButtons (
    ID INTEGER PRIMARY KEY,
    Number INTEGER NOT NULL DEFAULT 0,
    Command TEXT,
    Caption TEXT,
    Style INTEGER NOT NULL DEFAULT 0,
    Picture BLOB
);
CREATE TABLE SysAppData (
    ID INTEGER PRIMARY KEY,
    Text TEXT,
    Data TEXT
);
