-- The mskfdb database: the tables that the entity classes in CalbeTra map (EvbetraDataContext).

CREATE TABLE [dbo].[IncomingAPICall] (
    [ID] BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [APIUri] VARCHAR(500) NULL,
    [JsonRequest] VARCHAR(MAX) NULL,
    [Source] VARCHAR(100) NULL,
    [JsonResponse] VARCHAR(MAX) NULL,
    [ReqDate] DATETIME NULL
);

CREATE TABLE [dbo].[LogMaster] (
    [ID] BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [UserID] BIGINT NULL,
    [MobileNo] VARCHAR(50) NULL,
    [UniqueCode] VARCHAR(50) NULL,
    [Message] VARCHAR(450) NULL,
    [Result] VARCHAR(50) NULL,
    [VerificationCount] INT NULL,
    [VerificationSource] VARCHAR(50) NULL,
    [Circle] VARCHAR(50) NULL,
    [userAddress] VARCHAR(255) NULL,
    [VerifiedDate] DATETIME NULL,
    [latlong] VARCHAR(255) NULL
);

CREATE TABLE [dbo].[LogmasterSecondVerification] (
    [ID] BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [LogmasterID] BIGINT NULL,
    [UserID] BIGINT NULL,
    [MobileNo] VARCHAR(50) NULL,
    [UniqueCode] VARCHAR(50) NULL,
    [Message] VARCHAR(500) NULL,
    [Result] VARCHAR(50) NULL,
    [VerificationCount] INT NULL,
    [Source] VARCHAR(50) NULL
);

CREATE TABLE [dbo].[ManufacturerLogin] (
    [ID] BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturerCode] VARCHAR(100) NULL,
    [ManufacturerName] VARCHAR(255) NULL,
    [Password] VARCHAR(255) NULL,
    [ManufacturerNickName] VARCHAR(255) NULL
);

CREATE TABLE [dbo].[ManufacturerMaster] (
    [ID] BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturerCode] VARCHAR(255) NOT NULL,
    [ManufacturerName] VARCHAR(255) NULL,
    [Address1] VARCHAR(255) NULL,
    [Address2] VARCHAR(255) NULL,
    [City] VARCHAR(250) NULL,
    [State] VARCHAR(100) NULL,
    [Country] VARCHAR(250) NULL,
    [ZipCode] VARCHAR(100) NULL,
    [EmailID] VARCHAR(255) NULL,
    [Website] VARCHAR(255) NULL,
    [PhoneNo] VARCHAR(100) NULL
);

CREATE TABLE [dbo].[ProductMaster] (
    [ProductCode] BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ProductName] VARCHAR(200) NULL,
    [BrandName] VARCHAR(200) NULL,
    [ManufacturerCode] VARCHAR(50) NULL,
    [ManufacturerName] VARCHAR(200) NULL,
    [Image] VARCHAR(500) NULL,
    [tag] VARCHAR(500) NULL,
    [Active] BIT NULL,
    [InternationalActive] BIT NULL,
    [VerificationCount] INT NULL,
    [SMSPositive] VARCHAR(50) NULL,
    [SMSPositiveRepeat] VARCHAR(50) NULL,
    [SMSNegative] VARCHAR(50) NULL,
    [SMSNegativeRepeat] VARCHAR(50) NULL,
    [SMSInvalid] VARCHAR(50) NULL
);

CREATE TABLE [dbo].[ProductTransfer] (
    [TransferID] BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [FromProduct] VARCHAR(450) NULL,
    [ToProduct] VARCHAR(450) NULL,
    [SerialFrom] BIGINT NULL,
    [SerialTo] BIGINT NULL,
    [CreatedOn] DATETIME NULL
);

CREATE TABLE [dbo].[RequestMaster] (
    [RequestID] BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [RequestNo] BIGINT NULL,
    [ReqLineNo] BIGINT NULL,
    [ProductCode] VARCHAR(255) NULL,
    [ProductName] VARCHAR(255) NULL,
    [QuantityGenerated] BIGINT NULL,
    [SerialFrom] BIGINT NULL,
    [SerialTill] BIGINT NULL,
    [CreatedOn] DATETIME NULL
);

CREATE TABLE [dbo].[SMSAnamoly] (
    [ID] BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [MobileNo] VARCHAR(50) NULL,
    [Message] VARCHAR(500) NULL,
    [Source] VARCHAR(50) NULL,
    [CreatedOn] DATETIME NULL
);

CREATE TABLE [dbo].[SMSResponse] (
    [ID] BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [MobileNo] VARCHAR(50) NULL,
    [UniqueCode] VARCHAR(50) NULL,
    [ProductCode] VARCHAR(50) NULL,
    [ProductName] VARCHAR(200) NULL,
    [Message] VARCHAR(500) NULL,
    [Response] VARCHAR(500) NULL,
    [MessageDate] DATETIME NULL
);

CREATE TABLE [dbo].[SMSTemplate] (
    [ID] BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturerCode] VARCHAR(50) NULL,
    [ProductCode] VARCHAR(50) NULL,
    [Template] VARCHAR(450) NULL,
    [TemplateType] VARCHAR(100) NULL,
    [Language] VARCHAR(50) NULL,
    [TemplateID] VARCHAR(50) NULL,
    [EntityID] VARCHAR(50) NULL
);

CREATE TABLE [dbo].[SerialMaster] (
    [SerialID] BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [SerialNo] BIGINT NULL,
    [UniqueCode] VARCHAR(255) NOT NULL,
    [ProductCode] VARCHAR(255) NULL,
    [ProductName] VARCHAR(255) NULL,
    [ManufacturerCode] VARCHAR(255) NULL,
    [ManufacturerName] VARCHAR(255) NULL,
    [CreatedOn] DATETIME NULL,
    [ValidTill] DATETIME NULL,
    [Active] BIT NULL,
    [InternationalActive] BIT NULL,
    [CountryActive] BIT NULL,
    [VerificationCount] INT NULL,
    [ReqNo] INT NULL
);

CREATE TABLE [dbo].[UserDetails] (
    [ID] BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [UserID] BIGINT NULL,
    [UserName] VARCHAR(100) NULL,
    [PhoneNo] VARCHAR(100) NULL,
    [EmailID] VARCHAR(100) NULL,
    [CountryCode] VARCHAR(50) NULL,
    [Latitude] VARCHAR(50) NULL,
    [Longitude] VARCHAR(50) NULL,
    [Address] VARCHAR(500) NULL,
    [Active] BIT NULL,
    [CreatedOn] DATETIME NULL
);
