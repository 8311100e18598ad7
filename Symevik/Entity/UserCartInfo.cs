using System;

namespace Symevik.Entity
{
    /// <summary>A shopping-cart line: table UserCart for members, a cookie for visitors.</summary>
    [Serializable]
    public class UserCartInfo
    {
        public Guid CartId { get; set; }
        public int UserId { get; set; }
        public int GoodsId { get; set; }
        public string GoodsName { get; set; } = string.Empty;
        public decimal Price { get; set; }
        public int Quantity { get; set; }
    }
}
