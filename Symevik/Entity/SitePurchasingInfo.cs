namespace Symevik.Entity
{
    /// <summary>A group purchase with all its own columns (table GroupPurchasing); Message, Proof and Intro are stored HTML-encoded.</summary>
    public class SitePurchasingInfo : ShortGroupPurchasingInfo
    {
        public int Attentions { get; set; }
        public int Remarks { get; set; }
        public string Message { get; set; }
        public string Proof { get; set; }
        public string Intro { get; set; }
        public int Publisher { get; set; }
        public int IsTimeLimited { get; set; }
        public int IsVirtual { get; set; }
        public bool IsFreight { get; set; }
        public decimal ShippingPrice { get; set; }
        public decimal AddShippingPrice { get; set; }
        public int Weight { get; set; }
        public int AddWeight { get; set; }
        public int AreaId { get; set; }
        public bool AllGoods { get; set; }
    }
}
