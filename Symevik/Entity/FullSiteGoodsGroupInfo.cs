namespace Symevik.Entity
{
    /// <summary>A goods group purchase (GroupType 0): a group purchase plus the goods it sells and its prices.</summary>
    public class FullSiteGoodsGroupInfo : SitePurchasingInfo
    {
        public int GoodsId { get; set; }
        public string GoodsName { get; set; }
        public string GoodsLink { get; set; }
        public decimal ShopPrice { get; set; }
        public decimal SpecialPrice { get; set; }
        /// <summary>SpecialPrice divided by ShopPrice, e.g. 0.75.</summary>
        public decimal Discount { get; set; }
        public int MinQuantity { get; set; }
        public int MaxPerUser { get; set; }
    }
}
