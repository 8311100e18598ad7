/*
 * Carries one goods category node with no behaviour. It is not marked serializable, and its
 * strings start as null, so callers must check text properties before using them.
 */
namespace Symevik.Entity
{
    /// <summary>
    /// A node of the goods category tree (table GoodsCategory). ParentPath lists the ancestor ids from the root
    /// ("0" for a top category, "0,5" below category 5); Children lists the direct child ids.
    /// </summary>
    public class GoodsCategoryInfo
    {
        /// <summary>
        /// CategoryId and ParentId are short, so ids must stay between -32768 and 32767.
        /// GoodsInfo.CategoryId is an int, so narrowing such an id back to short needs an explicit
        /// cast.
        /// </summary>
        public short CategoryId { get; set; }
        public string CategoryName { get; set; }
        public short ParentId { get; set; }
        /// <summary>
        /// Example: a category under category 8, which itself sits under top category 5, carries
        /// "0,5,8".
        /// </summary>
        public string ParentPath { get; set; }
        public int Depth { get; set; }
        public string Children { get; set; }
        public int SubCount { get; set; }
        public bool LastIs { get; set; }
        public int Grade { get; set; }
        public int SortId { get; set; }
        public int StatusId { get; set; }
        public int TypeId { get; set; }
        public int Unit { get; set; }
        public int ShopId { get; set; }
        public string LinkUrl { get; set; }
        public string MetaKey { get; set; }
        public string MetaDesc { get; set; }
        public string Logo { get; set; }
        public string Rewrite { get; set; }
        public string Sign { get; set; }
        public string Style { get; set; }
        public string Template { get; set; }
        public string FilterAttribute { get; set; }
        public bool ShowInTop { get; set; }
        public bool ShowInSide { get; set; }
        public bool NewWin { get; set; }
        public bool CntWin { get; set; }
        /// <summary>
        /// The ad slots come in two sets, the plain ones and the Cnt-prefixed ones, each with top,
        /// side, bottom, before and after. CntAd has no plain counterpart.
        /// </summary>
        public string TopAd { get; set; }
        public string SideAd { get; set; }
        public string BottomAd { get; set; }
        public string BeforeAd { get; set; }
        public string AfterAd { get; set; }
        public string CntAd { get; set; }
        public string CntTopAd { get; set; }
        public string CntSideAd { get; set; }
        public string CntBottomAd { get; set; }
        public string CntBeforeAd { get; set; }
        public string CntAfterAd { get; set; }
    }
}
