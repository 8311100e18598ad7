-- Users: member accounts and profile fields, member groups, recharge/withdrawal requests, the fund journal and
-- balance totals, private messages, delivery addresses, mail/SMS templates, prepaid cards, credit cards, coupons,
-- SMS gateways and accounts, back-office administrators, their groups and rights, the back-office menu.
-- MariaDB run with sql_mode=MSSQL: [Bracket] names. Every column has a default so partial inserts work.
-- Passwords (members and administrators) are stored as the lowercase hex SHA-256 of the plain text.

CREATE TABLE IF NOT EXISTS [Symevik_User] (
    [UserId] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [UserName] VARCHAR(50) DEFAULT '',
    [Password] VARCHAR(64) DEFAULT '',
    [Email] VARCHAR(100) DEFAULT '',
    [RoleId] INT NOT NULL DEFAULT 0,
    [Status] INT NOT NULL DEFAULT 0,
    [TypeId] INT NOT NULL DEFAULT 0,
    [Gender] INT NOT NULL DEFAULT 0,
    [Birthday] DATETIME DEFAULT NULL,
    [Ask] VARCHAR(100) DEFAULT '',
    [Ansower] VARCHAR(100) DEFAULT '',
    [Mobile] VARCHAR(30) DEFAULT '',
    [FirstName] VARCHAR(50) DEFAULT '',
    [LastName] VARCHAR(50) DEFAULT '',
    [StorageNo] VARCHAR(20) DEFAULT '',
    [CodeNo] VARCHAR(20) DEFAULT '',
    [Refencer] INT NOT NULL DEFAULT 0,
    [UserMoney] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [FrozenMoeny] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [AdvancePayment] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [CreditLine] INT NOT NULL DEFAULT 0,
    [PayPoints] INT NOT NULL DEFAULT 0,
    [Score] INT NOT NULL DEFAULT 0,
    [JoinDate] DATETIME DEFAULT NULL,
    [LastLog] DATETIME DEFAULT NULL,
    [LastIp] VARCHAR(50) DEFAULT '',
    [RegIP] VARCHAR(50) DEFAULT '',
    [LogTimes] INT NOT NULL DEFAULT 0,
    [NewPM] TINYINT(1) NOT NULL DEFAULT 0,
    [NewPMCount] INT NOT NULL DEFAULT 0,
    [PMSound] INT NOT NULL DEFAULT 0,
    [HideEmail] TINYINT(1) NOT NULL DEFAULT 0,
    [NewsLetter] TINYINT(1) NOT NULL DEFAULT 0,
    KEY [IX_User_UserName] ([UserName]),
    KEY [IX_User_Email] ([Email]),
    KEY [IX_User_StorageNo] ([StorageNo]),
    KEY [IX_User_CodeNo] ([CodeNo]),
    KEY [IX_User_RoleId] ([RoleId])
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS [Symevik_UserFields] (
    [UserId] INT NOT NULL PRIMARY KEY,
    [RealName] VARCHAR(50) DEFAULT '',
    [Qq] VARCHAR(50) DEFAULT '',
    [Msn] VARCHAR(100) DEFAULT '',
    [Icq] VARCHAR(50) DEFAULT '',
    [Weixin] VARCHAR(50) DEFAULT '',
    [WebSite] VARCHAR(200) DEFAULT '',
    [Avatar] VARCHAR(255) DEFAULT '',
    [Bio] VARCHAR(1000) DEFAULT '',
    [BlogId] INT NOT NULL DEFAULT 0,
    [IdCard] VARCHAR(50) DEFAULT '',
    [Phone] VARCHAR(50) DEFAULT '',
    [IgnorePM] VARCHAR(1000) DEFAULT '',
    [Address1] VARCHAR(255) DEFAULT '',
    [Address2] VARCHAR(255) DEFAULT '',
    [Zipcode] VARCHAR(20) DEFAULT '',
    [Country] INT NOT NULL DEFAULT 0,
    [Province] INT NOT NULL DEFAULT 0,
    [City] INT NOT NULL DEFAULT 0,
    [Remark] VARCHAR(1000) DEFAULT '',
    [Alipay] VARCHAR(100) DEFAULT '',
    [AlipayHolder] VARCHAR(50) DEFAULT '',
    [Authstr] VARCHAR(64) DEFAULT '',
    [AuthTime] DATETIME DEFAULT NULL,
    [AuthFlag] INT NOT NULL DEFAULT 0,
    KEY [IX_UserFields_Authstr] ([Authstr])
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS [Symevik_Role] (
    [RoleId] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [RoleName] VARCHAR(50) DEFAULT '',
    [Description] VARCHAR(500) DEFAULT '',
    [Color] VARCHAR(20) DEFAULT '',
    [RoleAvatar] VARCHAR(255) DEFAULT '',
    [LowCredit] INT NOT NULL DEFAULT 0,
    [LowGolden] INT NOT NULL DEFAULT 0,
    [CheckRemark] INT NOT NULL DEFAULT 0,
    [MaxRemarkLen] INT NOT NULL DEFAULT 0,
    [AllowExt] VARCHAR(255) DEFAULT '',
    [MaxSize] INT NOT NULL DEFAULT 0,
    [MaxSpace] INT NOT NULL DEFAULT 0,
    [Discount] DECIMAL(18,4) NOT NULL DEFAULT 1,
    [Billing] INT NOT NULL DEFAULT 0,
    [Subtract] INT NOT NULL DEFAULT 0,
    [CheckType] INT NOT NULL DEFAULT 0,
    [AllowReg] INT NOT NULL DEFAULT 0,
    [Powers] VARCHAR(500) DEFAULT '',
    [IsMerchant] INT NOT NULL DEFAULT 0,
    [Rebate] DECIMAL(18,4) NOT NULL DEFAULT 0,
    [System] INT NOT NULL DEFAULT 0
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS [Symevik_Acount] (
    [Id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [UserId] INT NOT NULL DEFAULT 0,
    [Amount] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [Payment] VARCHAR(100) DEFAULT '',
    [ProcessType] INT NOT NULL DEFAULT 0,
    [IsPaid] INT NOT NULL DEFAULT 0,
    [AddTime] VARCHAR(20) DEFAULT '',
    [PaidTime] VARCHAR(20) DEFAULT '',
    [AdminUser] INT NOT NULL DEFAULT 0,
    [AdminNote] VARCHAR(1000) DEFAULT '',
    [UserNote] VARCHAR(2000) DEFAULT '',
    KEY [IX_Acount_UserId] ([UserId])
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS [Symevik_AcountLog] (
    [LogId] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [UserId] INT NOT NULL DEFAULT 0,
    [UserMoney] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [FrozenMoney] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [RankPoints] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [PayPoints] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [OldUserMoney] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [OldFrozenMoney] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [OldRankPoints] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [OldPayPoints] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [ChangeTime] VARCHAR(20) DEFAULT '',
    [ChangeDesc] VARCHAR(1000) DEFAULT '',
    [ChangeType] INT NOT NULL DEFAULT 0,
    [ActionCode] VARCHAR(30) DEFAULT '',
    [ItemId] INT NOT NULL DEFAULT 0,
    [ItemNo] VARCHAR(100) DEFAULT '',
    KEY [IX_AcountLog_UserId] ([UserId])
) DEFAULT CHARSET=utf8mb4;

-- Running totals of a member's balance changes per source (one row per member, created on the first change).
CREATE TABLE IF NOT EXISTS [Symevik_AcountDetail] (
    [UserId] INT NOT NULL PRIMARY KEY,
    [AddIn] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [AddInPoints] INT NOT NULL DEFAULT 0,
    [Earn] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [Promotion] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [PromotionPoints] INT NOT NULL DEFAULT 0,
    [UpPoints] INT NOT NULL DEFAULT 0,
    [RegPoints] INT NOT NULL DEFAULT 0,
    [UpTime] VARCHAR(20) DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS [Symevik_PrivateMessage] (
    [MessageId] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [MsgFrom] VARCHAR(50) DEFAULT '',
    [MsgFromId] INT NOT NULL DEFAULT 0,
    [MsgTo] VARCHAR(50) DEFAULT '',
    [MsgToId] INT NOT NULL DEFAULT 0,
    [Folder] INT NOT NULL DEFAULT 0,
    [NewIs] INT NOT NULL DEFAULT 0,
    [Subject] VARCHAR(255) DEFAULT '',
    [Message] TEXT DEFAULT '',
    [PostDateTime] VARCHAR(20) DEFAULT '',
    [ReplyId] INT NOT NULL DEFAULT 0,
    KEY [IX_PrivateMessage_MsgToId] ([MsgToId]),
    KEY [IX_PrivateMessage_MsgFromId] ([MsgFromId])
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS [Symevik_ShippingAddress] (
    [ShippingId] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [UserId] INT NOT NULL DEFAULT 0,
    [TypeId] INT NOT NULL DEFAULT 0,
    [AddressName] VARCHAR(100) DEFAULT '',
    [ShipTo] VARCHAR(100) DEFAULT '',
    [ShipToEn] VARCHAR(100) DEFAULT '',
    [Country] INT NOT NULL DEFAULT 0,
    [Province] INT NOT NULL DEFAULT 0,
    [City] INT NOT NULL DEFAULT 0,
    [CountryName] VARCHAR(100) DEFAULT '',
    [ProvinceName] VARCHAR(100) DEFAULT '',
    [CityName] VARCHAR(100) DEFAULT '',
    [Address] VARCHAR(500) DEFAULT '',
    [AddressEn] VARCHAR(500) DEFAULT '',
    [Zipcode] VARCHAR(20) DEFAULT '',
    [Tel] VARCHAR(50) DEFAULT '',
    [Mobile] VARCHAR(30) DEFAULT '',
    [Email] VARCHAR(100) DEFAULT '',
    [BestTime] VARCHAR(100) DEFAULT '',
    [SignBuilding] VARCHAR(500) DEFAULT '',
    [IsDefault] TINYINT(1) NOT NULL DEFAULT 0,
    [IdNo] VARCHAR(50) DEFAULT '',
    [IdPositive] VARCHAR(255) DEFAULT '',
    [IdObverse] VARCHAR(255) DEFAULT '',
    [StatusId] INT NOT NULL DEFAULT 0,
    [IsCompany] INT NOT NULL DEFAULT 0,
    [CompanyName] VARCHAR(200) DEFAULT '',
    [License] VARCHAR(255) DEFAULT '',
    KEY [IX_ShippingAddress_UserId] ([UserId])
) DEFAULT CHARSET=utf8mb4;

-- TemplateType 0 mail, 1 SMS; TemplateCode names the event the template is sent for.
CREATE TABLE IF NOT EXISTS [Symevik_MailTemplate] (
    [TemplateId] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [TemplateCode] VARCHAR(50) DEFAULT '',
    [TemplateType] INT NOT NULL DEFAULT 0,
    [MailDesc] VARCHAR(255) DEFAULT '',
    [Subject] VARCHAR(255) DEFAULT '',
    [MsgBody] TEXT DEFAULT '',
    [Tags] VARCHAR(1000) DEFAULT '',
    [IsHtml] INT NOT NULL DEFAULT 1,
    [MailTo] INT NOT NULL DEFAULT 0,
    [Priority] INT NOT NULL DEFAULT 1,
    [AddUser] VARCHAR(50) DEFAULT '',
    [AddTime] VARCHAR(20) DEFAULT '',
    [LastPost] VARCHAR(50) DEFAULT '',
    [UpTime] DATETIME DEFAULT NULL,
    KEY [IX_MailTemplate_Code] ([TemplateCode], [TemplateType])
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS [Symevik_Prepaid] (
    [PrepaidId] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [CardName] VARCHAR(100) DEFAULT '',
    [CoverImage] VARCHAR(255) DEFAULT '',
    [Price] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [ParValue] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [Description] VARCHAR(2000) DEFAULT '',
    [IsFreeStorage] INT NOT NULL DEFAULT 0,
    [IsFreePackage] INT NOT NULL DEFAULT 0,
    [IsFreeService] INT NOT NULL DEFAULT 0,
    [Sales] INT NOT NULL DEFAULT 0,
    [Hits] INT NOT NULL DEFAULT 0,
    [SortId] INT NOT NULL DEFAULT 0
) DEFAULT CHARSET=utf8mb4;

-- StatusId 1 usable, 2 used up.
CREATE TABLE IF NOT EXISTS [Symevik_UserPrepaid] (
    [Id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [PrepaidId] INT NOT NULL DEFAULT 0,
    [UserId] INT NOT NULL DEFAULT 0,
    [CardNo] VARCHAR(50) DEFAULT '',
    [CardName] VARCHAR(100) DEFAULT '',
    [OriginalAmount] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [Balance] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [StatusId] INT NOT NULL DEFAULT 0,
    [AddTime] DATETIME DEFAULT NULL,
    [PaidTime] VARCHAR(20) DEFAULT '',
    KEY [IX_UserPrepaid_UserId] ([UserId])
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS [Symevik_CreditCard] (
    [CardId] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [UserId] INT NOT NULL DEFAULT 0,
    [UserName] VARCHAR(50) DEFAULT '',
    [CardType] VARCHAR(50) DEFAULT '',
    [Cardholder] VARCHAR(100) DEFAULT '',
    [CardNo] VARCHAR(50) DEFAULT '',
    [ExpirationDate] VARCHAR(20) DEFAULT '',
    [CVV] VARCHAR(10) DEFAULT '',
    [Country] INT NOT NULL DEFAULT 0,
    [Province] INT NOT NULL DEFAULT 0,
    [City] INT NOT NULL DEFAULT 0,
    [Address] VARCHAR(500) DEFAULT '',
    [ZipCode] VARCHAR(20) DEFAULT '',
    [AddTime] DATETIME DEFAULT NULL,
    [IsDefault] TINYINT(1) NOT NULL DEFAULT 0,
    KEY [IX_CreditCard_UserId] ([UserId])
) DEFAULT CHARSET=utf8mb4;

-- Coupon kinds; StatusId 99 = published (can be issued).
CREATE TABLE IF NOT EXISTS [Symevik_Coupon] (
    [CouponId] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [TypeId] INT NOT NULL DEFAULT 0,
    [CouponName] VARCHAR(100) DEFAULT '',
    [CouponImage] VARCHAR(255) DEFAULT '',
    [Message] VARCHAR(1000) DEFAULT '',
    [CouponValue] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [RebatePoints] INT NOT NULL DEFAULT 0,
    [Days] INT NOT NULL DEFAULT 0,
    [Roles] VARCHAR(255) DEFAULT '',
    [MinAmount] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [MaxAmount] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [StatusId] INT NOT NULL DEFAULT 0
) DEFAULT CHARSET=utf8mb4;

-- Issued coupons; StatusId 99 valid, 1 used, 0 expired. OwnerId holds the coupon, UserId used it.
CREATE TABLE IF NOT EXISTS [Symevik_UserCoupon] (
    [SN] VARCHAR(50) NOT NULL PRIMARY KEY,
    [CouponId] INT NOT NULL DEFAULT 0,
    [OwnerId] INT NOT NULL DEFAULT 0,
    [UserId] INT NOT NULL DEFAULT 0,
    [CreateTime] DATETIME DEFAULT NULL,
    [ExpireTime] DATETIME DEFAULT NULL,
    [LastUse] VARCHAR(20) DEFAULT '',
    [StatusId] INT NOT NULL DEFAULT 0,
    [Description] VARCHAR(500) DEFAULT '',
    [Source] VARCHAR(100) DEFAULT '',
    KEY [IX_UserCoupon_OwnerId] ([OwnerId])
) DEFAULT CHARSET=utf8mb4;

-- SMS gateways: ServiceUrl / SendParam carry {corpid} {corppwd} {corpservice} {mobile} {content}; SendResult is the
-- text a successful answer contains; Encoding the gateway's charset; the gateway with IsDefault 1 is used.
CREATE TABLE IF NOT EXISTS [Symevik_SMSAPI] (
    [ApiId] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [ApiName] VARCHAR(100) DEFAULT '',
    [ApiCode] VARCHAR(50) DEFAULT '',
    [ServiceUrl] VARCHAR(500) DEFAULT '',
    [SendParam] VARCHAR(1000) DEFAULT '',
    [SendResult] VARCHAR(255) DEFAULT '',
    [Encoding] VARCHAR(20) DEFAULT '',
    [IsDefault] INT NOT NULL DEFAULT 0
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS [Symevik_SMS] (
    [SMSId] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [SMSName] VARCHAR(100) DEFAULT '',
    [ApiId] INT NOT NULL DEFAULT 0,
    [CorpId] VARCHAR(100) DEFAULT '',
    [CorpPwd] VARCHAR(100) DEFAULT '',
    [CorpService] VARCHAR(100) DEFAULT '',
    [Filter] VARCHAR(1000) DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

-- Back-office administrators; AdminName is also the name of the member account they sign in with.
CREATE TABLE IF NOT EXISTS [Symevik_Admin] (
    [AdminId] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [AdminName] VARCHAR(50) DEFAULT '',
    [Password] VARCHAR(64) DEFAULT '',
    [AdminRoleId] INT NOT NULL DEFAULT 0,
    [AuthorName] VARCHAR(50) DEFAULT '',
    [RealName] VARCHAR(50) DEFAULT '',
    [Email] VARCHAR(100) DEFAULT '',
    [Categories] VARCHAR(1000) DEFAULT '',
    [SequCode] VARCHAR(50) DEFAULT '',
    [IsShow] INT NOT NULL DEFAULT 0,
    [LastIp] VARCHAR(50) DEFAULT '',
    [LastTime] DATETIME DEFAULT NULL,
    [LoginTimes] INT NOT NULL DEFAULT 0,
    KEY [IX_Admin_AdminName] ([AdminName])
) DEFAULT CHARSET=utf8mb4;

-- Admin groups; RankId is chosen when the group is created. Powers "admin_allPower" grants every right.
CREATE TABLE IF NOT EXISTS [Symevik_AdminRole] (
    [RankId] INT NOT NULL PRIMARY KEY,
    [TypeName] VARCHAR(50) DEFAULT '',
    [Powers] VARCHAR(2000) DEFAULT '',
    [System] INT NOT NULL DEFAULT 0
) DEFAULT CHARSET=utf8mb4;

-- Rights of admin groups on objects, e.g. (RoleId 2, Priv 'edit', Field 'catid', Value '12').
CREATE TABLE IF NOT EXISTS [Symevik_AdminRolePriv] (
    [Id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [RoleId] INT NOT NULL DEFAULT 0,
    [Priv] VARCHAR(30) DEFAULT '',
    [Field] VARCHAR(30) DEFAULT '',
    [Value] VARCHAR(50) DEFAULT '',
    KEY [IX_AdminRolePriv] ([Field], [Value], [Priv])
) DEFAULT CHARSET=utf8mb4;

-- The back-office menu: MenuId 1 is the root, its children the left-frame sections, theirs the links.
-- GroupIds lists the admin groups (AdminRole.RankId) that see an entry; empty = every group.
CREATE TABLE IF NOT EXISTS [Symevik_Menu] (
    [MenuId] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [ParentId] INT NOT NULL DEFAULT 0,
    [MenuName] VARCHAR(100) DEFAULT '',
    [Url] VARCHAR(255) DEFAULT '',
    [Target] VARCHAR(20) DEFAULT 'main',
    [Style] VARCHAR(255) DEFAULT '',
    [Js] VARCHAR(500) DEFAULT '',
    [Image] VARCHAR(255) DEFAULT '',
    [IsFolder] TINYINT(1) NOT NULL DEFAULT 0,
    [IsOpen] TINYINT(1) NOT NULL DEFAULT 0,
    [KeyId] VARCHAR(50) DEFAULT '',
    [Description] VARCHAR(500) DEFAULT '',
    [SortId] INT NOT NULL DEFAULT 0,
    [UserId] INT NOT NULL DEFAULT 0,
    [GroupIds] VARCHAR(255) DEFAULT '',
    [RoleIds] VARCHAR(255) DEFAULT '',
    KEY [IX_Menu_ParentId] ([ParentId])
) DEFAULT CHARSET=utf8mb4;
