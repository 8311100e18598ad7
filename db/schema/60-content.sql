-- Content: categories (one tree per module, ids counted per module), content of every model (articles, products,
-- promotions, recharge/service items) in one table, classifications, shopping sites, consultations, friend links,
-- focus pictures and their code templates, attachments, enum lists, word filters, third-party carriers, gather
-- settings, stored templates.
-- MariaDB run with sql_mode=MSSQL: [Bracket] names. Every column has a default so partial inserts work.
-- Times the pages handle as text (content AddTime/UpTime, consultation times) are stored as "yyyy-MM-dd HH:mm:ss".

CREATE TABLE IF NOT EXISTS [Symevik_Category] (
    [Module] VARCHAR(20) NOT NULL DEFAULT 'majcms',
    [CategoryId] INT NOT NULL DEFAULT 0,
    [CategoryName] VARCHAR(100) DEFAULT '',
    [ShortName] VARCHAR(50) DEFAULT '',
    [Title] VARCHAR(255) DEFAULT '',
    [LinkUrl] VARCHAR(255) DEFAULT '',
    [CType] INT NOT NULL DEFAULT 0,
    [ModelId] INT NOT NULL DEFAULT 0,
    [GoodsType] INT NOT NULL DEFAULT 0,
    [ParentId] INT NOT NULL DEFAULT 0,
    [ParentPath] VARCHAR(255) DEFAULT '0',
    [ParentDir] VARCHAR(255) DEFAULT '',
    [StaticPath] VARCHAR(100) DEFAULT '',
    [Domain] VARCHAR(100) DEFAULT '',
    [PicList] TEXT DEFAULT '',
    [RootType] INT NOT NULL DEFAULT 0,
    [SubCount] INT NOT NULL DEFAULT 0,
    [Children] VARCHAR(1000) DEFAULT '',
    [Depth] INT NOT NULL DEFAULT 1,
    [LastIs] TINYINT(1) NOT NULL DEFAULT 1,
    [MultiSite] TINYINT(1) NOT NULL DEFAULT 0,
    [ChannelTemplate] VARCHAR(255) DEFAULT '',
    [ListTemplate] VARCHAR(255) DEFAULT '',
    [CntTemplate] VARCHAR(255) DEFAULT '',
    [ArticleRegular] VARCHAR(255) DEFAULT '',
    [ListRegular] VARCHAR(255) DEFAULT '',
    [Sign] VARCHAR(50) DEFAULT '',
    [Description] TEXT DEFAULT '',
    [MetaKey] VARCHAR(500) DEFAULT '',
    [MetaDesc] VARCHAR(1000) DEFAULT '',
    [PageSize] INT NOT NULL DEFAULT 12,
    [DisplayInTop] TINYINT(1) NOT NULL DEFAULT 0,
    [DisplayInSide] TINYINT(1) NOT NULL DEFAULT 0,
    [DisplayInBottom] TINYINT(1) NOT NULL DEFAULT 0,
    [DisplayInParent] TINYINT(1) NOT NULL DEFAULT 0,
    [DiscplayInNav] TINYINT(1) NOT NULL DEFAULT 0,
    [DisplayInRelate] TINYINT(1) NOT NULL DEFAULT 0,
    [NewWin] TINYINT(1) NOT NULL DEFAULT 0,
    [CntNewWin] TINYINT(1) NOT NULL DEFAULT 0,
    [RelateType] INT NOT NULL DEFAULT 0,
    [RelationIds] VARCHAR(500) DEFAULT '',
    [Disabled] TINYINT(1) NOT NULL DEFAULT 0,
    [AllowPost] TINYINT(1) NOT NULL DEFAULT 1,
    [ChannelLogo] VARCHAR(255) DEFAULT '',
    [SortId] INT NOT NULL DEFAULT 0,
    [SideAd] TEXT DEFAULT '',
    [TopAd] TEXT DEFAULT '',
    [BottomAd] TEXT DEFAULT '',
    [BeforeAd] TEXT DEFAULT '',
    [AfterAd] TEXT DEFAULT '',
    [CntTopAd] TEXT DEFAULT '',
    [CntBottomAd] TEXT DEFAULT '',
    [CntSideAd] TEXT DEFAULT '',
    [CntBeforeAd] TEXT DEFAULT '',
    [CntAfterAd] TEXT DEFAULT '',
    [CntAd] TEXT DEFAULT '',
    [ListStyle] INT NOT NULL DEFAULT 0,
    [PostCredits] VARCHAR(255) DEFAULT '',
    [ReplyCredits] VARCHAR(255) DEFAULT '',
    [ViewPerm] VARCHAR(500) DEFAULT '',
    [PostPerm] VARCHAR(500) DEFAULT '',
    [ReplyPerm] VARCHAR(500) DEFAULT '',
    [NeedCheckPerm] VARCHAR(500) DEFAULT '',
    [EditPerm] VARCHAR(500) DEFAULT '',
    [AutoNeedCheckPerm] VARCHAR(500) DEFAULT '',
    [ReplyNeedCheck] VARCHAR(500) DEFAULT '',
    [Percents] INT NOT NULL DEFAULT 0,
    [Message] MEDIUMTEXT DEFAULT '',
    PRIMARY KEY ([Module], [CategoryId])
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS [Symevik_Content] (
    [CntId] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [CategoryId] INT NOT NULL DEFAULT 0,
    [ModelId] INT NOT NULL DEFAULT 1,
    [TypeId] INT NOT NULL DEFAULT 0,
    [Title] VARCHAR(255) DEFAULT '',
    [TitleImage] VARCHAR(255) DEFAULT '',
    [AddUser] INT NOT NULL DEFAULT 0,
    [AddUserName] VARCHAR(50) DEFAULT '',
    [AddTime] VARCHAR(20) DEFAULT '',
    [UpTime] VARCHAR(20) DEFAULT '',
    [StatusId] INT NOT NULL DEFAULT 0,
    [Hits] INT NOT NULL DEFAULT 0,
    [Elite] INT NOT NULL DEFAULT 0,
    [ExtLink] VARCHAR(255) DEFAULT '',
    [ParentPath] VARCHAR(255) DEFAULT '',
    [Description] TEXT DEFAULT '',
    [Message] MEDIUMTEXT DEFAULT '',
    [SourceUrl] VARCHAR(255) DEFAULT '',
    [SourceWeb] VARCHAR(100) DEFAULT '',
    [AllowReply] INT NOT NULL DEFAULT 0,
    [Favorites] INT NOT NULL DEFAULT 0,
    [Replies] INT NOT NULL DEFAULT 0,
    [GroupsView] VARCHAR(255) DEFAULT '',
    [MetaKey] VARCHAR(500) DEFAULT '',
    [MetaDesc] VARCHAR(1000) DEFAULT '',
    [Password] VARCHAR(50) DEFAULT '',
    [Style] VARCHAR(100) DEFAULT '',
    [Template] VARCHAR(100) DEFAULT '',
    [Author] VARCHAR(50) DEFAULT '',
    [AuthorEmail] VARCHAR(100) DEFAULT '',
    [FullTitle] VARCHAR(255) DEFAULT '',
    [ReadPoints] INT NOT NULL DEFAULT 0,
    [ProductName] VARCHAR(255) DEFAULT '',
    [ProductNo] VARCHAR(50) DEFAULT '',
    -- Text, because a promotion's price is text ("5折"); a product's price is a number written as text.
    [Price] VARCHAR(50) NOT NULL DEFAULT '0',
    [Freight] DECIMAL(18,2) NOT NULL DEFAULT 0,
    [Storage] INT NOT NULL DEFAULT 0,
    [Sales] INT NOT NULL DEFAULT 0,
    [Dealer] VARCHAR(100) DEFAULT '',
    [IsHot] INT NOT NULL DEFAULT 0,
    [IsRecommand] INT NOT NULL DEFAULT 0,
    [IsSpecialOffer] INT NOT NULL DEFAULT 0,
    [ReadPonits] INT NOT NULL DEFAULT 0,
    [Rate] INT NOT NULL DEFAULT 0,
    [UserRate] VARCHAR(255) DEFAULT '',
    [ItemLink] VARCHAR(500) DEFAULT '',
    [Intro] TEXT DEFAULT '',
    [SiteName] VARCHAR(100) DEFAULT '',
    [SiteLink] VARCHAR(255) DEFAULT '',
    [StartTime] DATETIME DEFAULT NULL,
    [EndTime] DATETIME DEFAULT NULL,
    KEY [IX_Content_Category] ([CategoryId]),
    KEY [IX_Content_Model] ([ModelId])
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS [Symevik_Class] (
    [ClassId] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [ClassName] VARCHAR(100) DEFAULT '',
    [Module] VARCHAR(20) DEFAULT '',
    [ParentId] INT NOT NULL DEFAULT 0,
    [ParentPath] VARCHAR(255) DEFAULT '0',
    [Depth] INT NOT NULL DEFAULT 1,
    [Children] VARCHAR(1000) DEFAULT '',
    [SubCount] INT NOT NULL DEFAULT 0,
    [LastIs] TINYINT(1) NOT NULL DEFAULT 1,
    [Logo] VARCHAR(255) DEFAULT '',
    [Message] TEXT DEFAULT '',
    [Sign] VARCHAR(50) DEFAULT '',
    [SortId] INT NOT NULL DEFAULT 0
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS [Symevik_ShopSite] (
    [SiteId] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [ClassId] INT NOT NULL DEFAULT 0,
    [ParenPath] VARCHAR(255) DEFAULT '',
    [SiteName] VARCHAR(100) DEFAULT '',
    [SiteUrl] VARCHAR(255) DEFAULT '',
    [Logo] VARCHAR(255) DEFAULT '',
    [Description] VARCHAR(1000) DEFAULT '',
    [SortId] INT NOT NULL DEFAULT 0
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS [Symevik_Consultation] (
    [CommentId] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [ItemId] INT NOT NULL DEFAULT 0,
    [TypeId] INT NOT NULL DEFAULT 0,
    [UserId] INT NOT NULL DEFAULT 0,
    [UserIp] VARCHAR(50) DEFAULT '',
    [Title] VARCHAR(255) DEFAULT '',
    [Message] TEXT DEFAULT '',
    [AddTime] VARCHAR(20) DEFAULT '',
    [Reply] TINYINT(1) NOT NULL DEFAULT 0,
    [ReplyMessage] TEXT DEFAULT '',
    [ReplyTime] VARCHAR(20) DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS [Symevik_Link] (
    [LinkId] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [TypeId] INT NOT NULL DEFAULT 0,
    [LinkType] INT NOT NULL DEFAULT 0,
    [AreaId] INT NOT NULL DEFAULT 0,
    [LinkName] VARCHAR(100) DEFAULT '',
    [LinkUrl] VARCHAR(255) DEFAULT '',
    [Logo] VARCHAR(255) DEFAULT '',
    [Remark] VARCHAR(500) DEFAULT '',
    [Name] VARCHAR(50) DEFAULT '',
    [QQ] VARCHAR(30) DEFAULT '',
    [Connects] VARCHAR(255) DEFAULT '',
    [InDefault] TINYINT(1) NOT NULL DEFAULT 0,
    [Passed] INT NOT NULL DEFAULT 0,
    [SortId] INT NOT NULL DEFAULT 0,
    [Style] VARCHAR(100) DEFAULT '',
    [Hits] INT NOT NULL DEFAULT 0,
    [AddUser] INT NOT NULL DEFAULT 0,
    [AddTime] DATETIME DEFAULT NULL
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS [Symevik_LinkType] (
    [TypeId] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [TypeName] VARCHAR(100) DEFAULT '',
    [LinkTypeId] INT NOT NULL DEFAULT 0,
    [SortId] INT NOT NULL DEFAULT 0,
    [Disabled] TINYINT(1) NOT NULL DEFAULT 0
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS [Symevik_FocusAd] (
    [FocusId] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [CategoryId] INT NOT NULL DEFAULT 0,
    [CityId] INT NOT NULL DEFAULT 0,
    [Title] VARCHAR(255) DEFAULT '',
    [Description] VARCHAR(1000) DEFAULT '',
    [ImgUrl] VARCHAR(255) DEFAULT '',
    [Thumb] VARCHAR(255) DEFAULT '',
    [LinkUrl] VARCHAR(255) DEFAULT '',
    [SortId] INT NOT NULL DEFAULT 0
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS [Symevik_FocusCode] (
    [CodeId] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [CodeName] VARCHAR(100) DEFAULT '',
    [Description] VARCHAR(1000) DEFAULT '',
    [Format] INT NOT NULL DEFAULT 0,
    [PageContent] TEXT DEFAULT '',
    [BeforeCnt] TEXT DEFAULT '',
    [RepeaterCnt] TEXT DEFAULT '',
    [Splitter] VARCHAR(255) DEFAULT '',
    [AfterCnt] TEXT DEFAULT '',
    [MaxNumber] INT NOT NULL DEFAULT 5,
    [StatusId] INT NOT NULL DEFAULT 0
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS [Symevik_Attachment] (
    [AId] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [CntId] INT NOT NULL DEFAULT 0,
    [CategoryId] INT NOT NULL DEFAULT 0,
    [UserId] INT NOT NULL DEFAULT 0,
    [Module] VARCHAR(20) DEFAULT '',
    [Field] VARCHAR(50) DEFAULT '',
    [FileName] VARCHAR(255) DEFAULT '',
    [FilePath] VARCHAR(500) DEFAULT '',
    [FileExt] VARCHAR(20) DEFAULT '',
    [FileType] VARCHAR(100) DEFAULT '',
    [FileSize] BIGINT NOT NULL DEFAULT 0,
    [IsImage] TINYINT(1) NOT NULL DEFAULT 0,
    [IsThumb] TINYINT(1) NOT NULL DEFAULT 0,
    [Description] VARCHAR(1000) DEFAULT '',
    [Downloads] INT NOT NULL DEFAULT 0,
    [SortId] INT NOT NULL DEFAULT 0,
    [UpIp] VARCHAR(50) DEFAULT '',
    [AddTime] DATETIME DEFAULT NULL,
    KEY [IX_Attachment_Cnt] ([CntId])
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS [Symevik_EnumGroup] (
    [GroupId] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [GroupName] VARCHAR(100) DEFAULT '',
    [SystemIs] TINYINT(1) NOT NULL DEFAULT 0
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS [Symevik_Enum] (
    [EnumId] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [GroupId] INT NOT NULL DEFAULT 0,
    [ParentId] INT NOT NULL DEFAULT 0,
    [ItemName] VARCHAR(255) DEFAULT '',
    [ItemValue] VARCHAR(255) DEFAULT '',
    [SortId] INT NOT NULL DEFAULT 0,
    [Sign] INT NOT NULL DEFAULT 0,
    KEY [IX_Enum_Group] ([GroupId])
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS [Symevik_FilterWords] (
    [FilterId] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [FilterWords] TEXT DEFAULT '',
    [ReplaceWords] VARCHAR(255) DEFAULT '',
    [Module] VARCHAR(20) DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS [Symevik_Partner] (
    [PartnerId] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [PartnerName] VARCHAR(100) DEFAULT '',
    [PartnerCode] VARCHAR(50) DEFAULT '',
    [Description] VARCHAR(1000) DEFAULT '',
    [ActionUrl] VARCHAR(1000) DEFAULT '',
    [Method] VARCHAR(10) DEFAULT 'GET',
    [ParamList] VARCHAR(1000) DEFAULT '',
    [Encoding] VARCHAR(20) DEFAULT 'utf-8',
    [FromWhere] TEXT DEFAULT '',
    [ToWhere] TEXT DEFAULT '',
    [Quantity] TEXT DEFAULT '',
    [Status] TEXT DEFAULT '',
    [Delivery] TEXT DEFAULT '',
    [Signed] TEXT DEFAULT '',
    [ItemList] TEXT DEFAULT '',
    [StatusId] INT NOT NULL DEFAULT 0
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS [Symevik_GatherConfig] (
    [GatherId] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [SiteName] VARCHAR(100) DEFAULT '',
    [Domain] VARCHAR(255) DEFAULT '',
    [SiteLogo] VARCHAR(255) DEFAULT '',
    [Description] VARCHAR(1000) DEFAULT '',
    [Message] TEXT DEFAULT '',
    [SortId] INT NOT NULL DEFAULT 0,
    [StatusId] INT NOT NULL DEFAULT 0,
    [TypeId] INT NOT NULL DEFAULT 0,
    [CategoryId] INT NOT NULL DEFAULT 0,
    [IsFree] TINYINT(1) NOT NULL DEFAULT 0,
    [Encoding] VARCHAR(20) DEFAULT '',
    [Shopkeeper] TEXT DEFAULT '',
    [Title] TEXT DEFAULT '',
    [Price] TEXT DEFAULT '',
    [ShippingPrice] TEXT DEFAULT '',
    [CoverImage] TEXT DEFAULT '',
    [ProductUrl] VARCHAR(500) DEFAULT '',
    [CurrentDist] TEXT DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS [Symevik_Template] (
    [Id] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [Name] VARCHAR(100) DEFAULT '',
    [Folder] VARCHAR(100) DEFAULT '',
    [Description] VARCHAR(1000) DEFAULT '',
    [Copyright] VARCHAR(255) DEFAULT '',
    [IsDefault] INT NOT NULL DEFAULT 0,
    [UpdateTime] DATETIME DEFAULT NULL
) DEFAULT CHARSET=utf8mb4;
