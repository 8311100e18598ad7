namespace Symevik.Entity
{
    /// <summary>The value a goods item has for one attribute (table GoodsAttribute); specification values are comma separated.</summary>
    public class GoodsAttributeInfo
    {
        public int Id { get; set; }
        public int GoodsId { get; set; }
        public int AttrId { get; set; }
        public string AttrValue { get; set; }
    }
}
