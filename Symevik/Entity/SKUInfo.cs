namespace Symevik.Entity
{
    /// <summary>One specification combination of a goods item (table SKU) with its own price, stock and code.</summary>
    public class SKUInfo
    {
        public int SKUId { get; set; }
        public int GoodsId { get; set; }
        public string UniqueSign { get; set; }
        public string AttrIds { get; set; }
        public string AttrValues { get; set; }
        public decimal Price { get; set; }
        public int Stock { get; set; }
        public string SKU { get; set; }
    }
}
