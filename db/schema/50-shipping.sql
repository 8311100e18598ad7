-- Shipping: the area tree and area groups, warehouses, value-added services and their prices per warehouse,
-- shipping methods with their route configs, goods shipping prices, parcels (deliveries) and their tracking
-- events, currencies and payment methods.

CREATE TABLE IF NOT EXISTS [Symevik_Area] (
    [Id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [ParentId] INT NOT NULL DEFAULT 0,
    [Name] VARCHAR(100) NOT NULL DEFAULT '',
    [Depth] INT NOT NULL DEFAULT 1,
    [GroupId] INT NOT NULL DEFAULT 0,
    [SortId] INT NOT NULL DEFAULT 0,
    [Style] VARCHAR(100) NOT NULL DEFAULT '',
    [SubCount] INT NOT NULL DEFAULT 0,
    [ParentPath] VARCHAR(255) NOT NULL DEFAULT '',
    [Children] TEXT NULL DEFAULT '',
    [StaticPath] VARCHAR(255) NOT NULL DEFAULT '',
    [Domain] VARCHAR(255) NOT NULL DEFAULT '',
    [Template] VARCHAR(255) NOT NULL DEFAULT '',
    [Hits] INT NOT NULL DEFAULT 0,
    KEY [IX_Area_ParentId] ([ParentId]),
    KEY [IX_Area_Name] ([Name])
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS [Symevik_AreaGroup] (
    [GroupId] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [GroupName] VARCHAR(100) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS [Symevik_Warehouse] (
    [HouseId] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [HouseName] VARCHAR(100) NOT NULL DEFAULT '',
    [HouseCode] VARCHAR(50) NOT NULL DEFAULT '',
    [Title] VARCHAR(255) NOT NULL DEFAULT '',
    [FirstName] VARCHAR(100) NOT NULL DEFAULT '',
    [LastName] VARCHAR(100) NOT NULL DEFAULT '',
    [Address] VARCHAR(255) NOT NULL DEFAULT '',
    [City] VARCHAR(100) NOT NULL DEFAULT '',
    [Province] VARCHAR(100) NOT NULL DEFAULT '',
    [ZipCode] VARCHAR(20) NOT NULL DEFAULT '',
    [Tel] VARCHAR(50) NOT NULL DEFAULT '',
    [Note] TEXT NULL DEFAULT '',
    [SortId] INT NOT NULL DEFAULT 0,
    [IsDefault] TINYINT NOT NULL DEFAULT 0,
    [AreaId] INT NOT NULL DEFAULT 0,
    [AreaName] VARCHAR(100) NOT NULL DEFAULT '',
    [Storage] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [StorageBM] INT NOT NULL DEFAULT 0,
    [Warehousing] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [WarehousingBM] INT NOT NULL DEFAULT 0,
    [Rollover] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [RolloverBM] INT NOT NULL DEFAULT 0,
    [Operate] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [OperateBM] INT NOT NULL DEFAULT 0,
    [Fixed] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [FixedBM] INT NOT NULL DEFAULT 0,
    [Stretch] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [CurrencyId] INT NOT NULL DEFAULT 0,
    [CurrencyCode] VARCHAR(20) NOT NULL DEFAULT '',
    [DistoryDays] INT NOT NULL DEFAULT 0,
    [WarehousingFree] INT NOT NULL DEFAULT 0,
    [WeightUnit] VARCHAR(20) NOT NULL DEFAULT '',
    [SizeUnit] VARCHAR(20) NOT NULL DEFAULT '',
    [VolumeUnit] VARCHAR(20) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS [Symevik_Service] (
    [ServiceId] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [ServiceName] VARCHAR(100) NOT NULL DEFAULT '',
    [Description] TEXT NULL DEFAULT '',
    [Module] VARCHAR(50) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

-- Unit: 0 per weight unit, 1 per piece, 2 per time.
CREATE TABLE IF NOT EXISTS [Symevik_ServicesSetting] (
    [ServiceId] INT NOT NULL DEFAULT 0,
    [WarehouseId] INT NOT NULL DEFAULT 0,
    [Price] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [Unit] TINYINT NOT NULL DEFAULT 0,
    [StatusId] TINYINT NOT NULL DEFAULT 1,
    PRIMARY KEY ([ServiceId], [WarehouseId])
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS [Symevik_Shipping] (
    [ShippingId] SMALLINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [ShippingName] VARCHAR(100) NOT NULL DEFAULT '',
    [ShippingCode] VARCHAR(100) NOT NULL DEFAULT '',
    [ShippingDesc] TEXT NULL DEFAULT '',
    [SortId] SMALLINT NOT NULL DEFAULT 0,
    [StatusId] INT NOT NULL DEFAULT 1,
    [SupportCOD] TINYINT NOT NULL DEFAULT 0,
    [Weight] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [AddWeight] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [Price] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [AddPrice] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [FreeWeight] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [HeavyVolume] INT NOT NULL DEFAULT 0,
    [VolumePrice] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [Discount] DECIMAL(18,4) NOT NULL DEFAULT 1,
    [MinWeight] INT NOT NULL DEFAULT 0,
    [MaxWeight] INT NOT NULL DEFAULT 0,
    [MinPrice] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [DecPrice] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [RegPrice] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [CurrencyId] INT NOT NULL DEFAULT 0,
    [CurrencyCode] VARCHAR(20) NOT NULL DEFAULT '',
    [WeightId] INT NOT NULL DEFAULT 0,
    [WeightUnit] VARCHAR(20) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

-- One route config per shipping method: Origin and Destination are top-level area ids.
CREATE TABLE IF NOT EXISTS [Symevik_ShippingConfig] (
    [ConfigId] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [ShippingId] SMALLINT NOT NULL DEFAULT 0,
    [Origin] INT NOT NULL DEFAULT 0,
    [Destination] INT NOT NULL DEFAULT 0,
    [Agreement] TEXT NULL DEFAULT '',
    [MustAgree] TINYINT NOT NULL DEFAULT 0,
    [UseRegPoints] TINYINT NOT NULL DEFAULT 0,
    [PrintTemplate] VARCHAR(255) NOT NULL DEFAULT '',
    KEY [IX_ShippingConfig_ShippingId] ([ShippingId])
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS [Symevik_ShippingPrice] (
    [GoodsId] INT NOT NULL PRIMARY KEY,
    [Mail] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [Express] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [EMS] DECIMAL(18,2) NOT NULL DEFAULT 0
) DEFAULT CHARSET=utf8mb4;

-- StatusId: 0 not sent, 1 sent, 99 signed for.
CREATE TABLE IF NOT EXISTS [Symevik_Delivery] (
    [DeliveryId] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [DeliveryNo] VARCHAR(100) NOT NULL DEFAULT '',
    [OrderId] INT NOT NULL DEFAULT 0,
    [OrderNo] VARCHAR(100) NOT NULL DEFAULT '',
    [UserId] INT NOT NULL DEFAULT 0,
    [UserName] VARCHAR(100) NOT NULL DEFAULT '',
    [ShippingId] INT NOT NULL DEFAULT 0,
    [ShippingName] VARCHAR(100) NOT NULL DEFAULT '',
    [StatusId] INT NOT NULL DEFAULT 0,
    [AddTime] DATETIME NULL DEFAULT NULL,
    [UpTime] VARCHAR(30) NOT NULL DEFAULT '',
    [OperateType] VARCHAR(50) NOT NULL DEFAULT '',
    [AgencyId] INT NOT NULL DEFAULT 0,
    [SupplierId] INT NOT NULL DEFAULT 0,
    [ShipTo] VARCHAR(100) NOT NULL DEFAULT '',
    [CompanyName] VARCHAR(200) NOT NULL DEFAULT '',
    [Country] INT NOT NULL DEFAULT 0,
    [Province] INT NOT NULL DEFAULT 0,
    [City] INT NOT NULL DEFAULT 0,
    [District] INT NOT NULL DEFAULT 0,
    [Address] VARCHAR(500) NOT NULL DEFAULT '',
    [Zipcode] VARCHAR(20) NOT NULL DEFAULT '',
    [Tel] VARCHAR(50) NOT NULL DEFAULT '',
    [Mobile] VARCHAR(50) NOT NULL DEFAULT '',
    [Email] VARCHAR(100) NOT NULL DEFAULT '',
    [SignBuilding] VARCHAR(255) NOT NULL DEFAULT '',
    [BestTime] VARCHAR(100) NOT NULL DEFAULT '',
    [Postscript] VARCHAR(500) NOT NULL DEFAULT '',
    [InvoiceNo] VARCHAR(100) NOT NULL DEFAULT '',
    [IdCard] VARCHAR(50) NOT NULL DEFAULT '',
    [IdPositive] VARCHAR(255) NOT NULL DEFAULT '',
    [IdObverse] VARCHAR(255) NOT NULL DEFAULT '',
    [License] VARCHAR(255) NOT NULL DEFAULT '',
    [ShippingFee] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [InsureFee] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [HeavyFee] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [HeavyWeight] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [Weight] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [Length] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [Width] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [Height] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [PartnerId] INT NOT NULL DEFAULT 0,
    [PartnerNo] VARCHAR(100) NOT NULL DEFAULT '',
    [Remark] VARCHAR(500) NOT NULL DEFAULT '',
    KEY [IX_Delivery_OrderId] ([OrderId]),
    KEY [IX_Delivery_DeliveryNo] ([DeliveryNo])
) DEFAULT CHARSET=utf8mb4;

-- Tracking events. DeliverId is the parcel's DeliveryId; the generated [DeliveryId] column lets SQL that
-- pages build (quick_track: "SELECT [DeliveryId] FROM [Symevik_Delivery_Track]") use either name.
CREATE TABLE IF NOT EXISTS [Symevik_Delivery_Track] (
    [TackId] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [DeliverId] INT NOT NULL DEFAULT 0,
    [DeliveryId] INT AS ([DeliverId]) VIRTUAL,
    [DeliveryNo] VARCHAR(100) NOT NULL DEFAULT '',
    [OrderId] INT NOT NULL DEFAULT 0,
    [OrderNo] VARCHAR(100) NOT NULL DEFAULT '',
    [ActionCode] VARCHAR(50) NOT NULL DEFAULT '',
    [ActionTime] VARCHAR(30) NOT NULL DEFAULT '',
    [Message] TEXT NULL DEFAULT '',
    [OperatorId] INT NOT NULL DEFAULT 0,
    [Operator] VARCHAR(100) NOT NULL DEFAULT '',
    KEY [IX_Track_DeliverId] ([DeliverId]),
    KEY [IX_Track_DeliveryNo] ([DeliveryNo]),
    KEY [IX_Track_OrderNo] ([OrderNo])
) DEFAULT CHARSET=utf8mb4;

-- ExchangeRate: the amount of this currency worth one yuan.
CREATE TABLE IF NOT EXISTS [Symevik_Currency] (
    [CId] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [Name] VARCHAR(50) NOT NULL DEFAULT '',
    [Code] VARCHAR(20) NOT NULL DEFAULT '',
    [Symbol] VARCHAR(20) NOT NULL DEFAULT '',
    [ExchangeRate] DECIMAL(18,4) NOT NULL DEFAULT 1,
    [IsDefault] TINYINT NOT NULL DEFAULT 0
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS [Symevik_Payment] (
    [PaymentId] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [PaymentName] VARCHAR(100) NOT NULL DEFAULT '',
    [Gateway] VARCHAR(50) NOT NULL DEFAULT '',
    [Charge] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [IsPercent] TINYINT NOT NULL DEFAULT 0,
    [IsOnline] TINYINT NOT NULL DEFAULT 0,
    [IsCOD] TINYINT NOT NULL DEFAULT 0,
    [Description] TEXT NULL DEFAULT '',
    [Logo] VARCHAR(255) NOT NULL DEFAULT '',
    [MerchantCode] VARCHAR(100) NOT NULL DEFAULT '',
    [SecretKey] VARCHAR(255) NOT NULL DEFAULT '',
    [SecondKey] VARCHAR(255) NOT NULL DEFAULT '',
    [Partner] VARCHAR(100) NOT NULL DEFAULT '',
    [Email] VARCHAR(100) NOT NULL DEFAULT '',
    [Password] VARCHAR(100) NOT NULL DEFAULT '',
    [SortId] SMALLINT NOT NULL DEFAULT 0,
    [StatusId] TINYINT NOT NULL DEFAULT 1
) DEFAULT CHARSET=utf8mb4;
