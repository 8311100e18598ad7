using System;

namespace Symevik.Entity
{
    /// <summary>Fixed shipping prices of one goods item by mail, express and EMS: a row of [Symevik_ShippingPrice].</summary>
    [Serializable]
    public class ShippingPriceInfo
    {
        public int GoodsId { get; set; }
        public decimal Mail { get; set; }
        public decimal Express { get; set; }
        public decimal EMS { get; set; }
    }
}
