using System;

namespace Symevik.Entity
{
    /// <summary>
    /// A category ([Symevik_Category]) of one module: "majcms" (site channels), "majhelp" (help centre; its second level
    /// are the help entries) or "majshop". Ids count per module. The tree: ParentId (0 at the top), ParentPath the
    /// ancestor ids from the root ("0" at the top, "0,5" below category 5), Depth (1 at the top), Children the ids of
    /// the direct subcategories, SubCount their number, LastIs true while there are none.
    /// CType: 0 list, 1 channel, 2 external link (LinkUrl), 3 single page.
    /// </summary>
    [Serializable]
    public class CategoryInfo
    {
        public int CategoryId { get; set; }
        public string Module { get; set; } = string.Empty;
        public string CategoryName { get; set; } = string.Empty;
        public string ShortName { get; set; } = string.Empty;
        public string Title { get; set; } = string.Empty;
        public string LinkUrl { get; set; } = string.Empty;
        public int CType { get; set; }
        public int ModelId { get; set; }
        public int GoodsType { get; set; }
        public int ParentId { get; set; }
        public string ParentPath { get; set; } = string.Empty;
        public string ParentDir { get; set; } = string.Empty;
        public string StaticPath { get; set; } = string.Empty;
        public string Domain { get; set; } = string.Empty;
        public string PicList { get; set; } = string.Empty;
        public int RootType { get; set; }
        public int SubCount { get; set; }
        /// <summary>Sent by the editors with SubCount; not stored.</summary>
        public int Subcount { get; set; }
        public string Children { get; set; } = string.Empty;
        public int Depth { get; set; }
        public bool LastIs { get; set; }
        public bool MultiSite { get; set; }
        public string ChannelTemplate { get; set; } = string.Empty;
        public string ListTemplate { get; set; } = string.Empty;
        public string CntTemplate { get; set; } = string.Empty;
        public string ArticleRegular { get; set; } = string.Empty;
        public string ListRegular { get; set; } = string.Empty;
        public string Sign { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public string MetaKey { get; set; } = string.Empty;
        public string MetaDesc { get; set; } = string.Empty;
        public int PageSize { get; set; }
        public bool DisplayInTop { get; set; }
        public bool DisplayInSide { get; set; }
        public bool DisplayInBottom { get; set; }
        public bool DisplayInParent { get; set; }
        public bool DiscplayInNav { get; set; }
        public bool DisplayInRelate { get; set; }
        public bool NewWin { get; set; }
        public bool CntNewWin { get; set; }
        public int RelateType { get; set; }
        public string RelationIds { get; set; } = string.Empty;
        public bool Disabled { get; set; }
        public bool AllowPost { get; set; }
        public string ChannelLogo { get; set; } = string.Empty;
        public int SortId { get; set; }
        public string SideAd { get; set; } = string.Empty;
        public string TopAd { get; set; } = string.Empty;
        public string BottomAd { get; set; } = string.Empty;
        public string BeforeAd { get; set; } = string.Empty;
        public string AfterAd { get; set; } = string.Empty;
        public string CntTopAd { get; set; } = string.Empty;
        public string CntBottomAd { get; set; } = string.Empty;
        public string CntSideAd { get; set; } = string.Empty;
        public string CntBeforeAd { get; set; } = string.Empty;
        public string CntAfterAd { get; set; } = string.Empty;
        public string CntAd { get; set; } = string.Empty;
        public int ListStyle { get; set; }
        public string PostCredits { get; set; } = string.Empty;
        public string ReplyCredits { get; set; } = string.Empty;
        public string ViewPerm { get; set; } = string.Empty;
        public string PostPerm { get; set; } = string.Empty;
        public string ReplyPerm { get; set; } = string.Empty;
        public string NeedCheckPerm { get; set; } = string.Empty;
        public string EditPerm { get; set; } = string.Empty;
        public string AutoNeedCheckPerm { get; set; } = string.Empty;
        public string ReplyNeedCheck { get; set; } = string.Empty;
        public int Percents { get; set; }
        /// <summary>HTML-encoded text of the category (the body of a help entry or single page).</summary>
        public string Message { get; set; } = string.Empty;
    }
}
