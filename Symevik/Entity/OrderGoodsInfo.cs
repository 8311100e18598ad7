using System;

namespace Symevik.Entity
{
    /// <summary>
    /// A line of table OrderGoods. One table holds the parcels users announce and the warehouse receives
    /// (ModelId 2, OrderId -1 while stored, the order's id once packed into an order), the value-added
    /// services chosen for an order, bought-for goods and group-buy goods.
    /// Flags as the pages use them: IsPayed 0 unpaid, 1 paid, 2 bought/stored; IsConfirmed 0 new, 99 processing,
    /// 2 arrived, 1 in storage, 3 waiting for the buyer; IsShipped 0 no, 1 shipped, 2 packed, 3 partly shipped;
    /// IsCenceled 0 no, 1 cancelled, 3 destroyed.
    /// </summary>
    [Serializable]
    public class OrderGoodsInfo
    {
        public int OrderGoodsId { get; set; }
        public int OrderId { get; set; }
        public string OrderNo { get; set; } = string.Empty;
        public int ModelId { get; set; }
        public int UserId { get; set; }
        public string UserIp { get; set; } = string.Empty;
        public int GoodsId { get; set; }
        public string GoodsName { get; set; } = string.Empty;
        public string SKU { get; set; } = string.Empty;
        public string Thumb { get; set; } = string.Empty;
        public string Attribute { get; set; } = string.Empty;
        public string Remark { get; set; } = string.Empty;
        public string AddTime { get; set; } = string.Empty;
        public int Quantity { get; set; }
        public int ShippingQuantity { get; set; }
        public decimal Weight { get; set; }
        public decimal ListPrice { get; set; }
        public decimal AdjustedPrice { get; set; }
        public decimal ItemAdjustedPrice { get; set; }
        public decimal CostPrice { get; set; }
        public decimal ShippingPrice { get; set; }
        public int Deduct { get; set; }
        public int IsDiscount { get; set; }
        public int IsPayed { get; set; }
        public int IsConfirmed { get; set; }
        public int IsShipped { get; set; }
        public int IsFinished { get; set; }
        public int IsCenceled { get; set; }
        public int IsProblem { get; set; }
        public int LastModifier { get; set; }
        public int EnumId { get; set; }
        public string StorageNo { get; set; } = string.Empty;
        public string CodeNo { get; set; } = string.Empty;
        public string Location { get; set; } = string.Empty;
        public string CustodialTime { get; set; } = string.Empty;
        public decimal CustodialFee { get; set; }
    }
}
