using System;

namespace Symevik.Entity
{
    /// <summary>
    /// A parcel (a row of table OrderGoods with ModelId 2) with the columns that describe its inbound shipment.
    /// </summary>
    [Serializable]
    public class ReceiptInfo : OrderGoodsInfo
    {
        public string ShippingName { get; set; } = string.Empty;
        public string ShippingOrder { get; set; } = string.Empty;
        public string ShippingTel { get; set; } = string.Empty;
        public string Saler { get; set; } = string.Empty;
        public string SalerNumber { get; set; } = string.Empty;
        public string LinkUrl { get; set; } = string.Empty;
        public string OrderTime { get; set; } = string.Empty;
        /// <summary>When the parcel was first announced (the pages filter on [PreAddTime]).</summary>
        public string PreAddTime { get; set; } = string.Empty;
        public decimal Length { get; set; }
        public decimal Width { get; set; }
        public decimal Height { get; set; }
        /// <summary>JSON list of BaseClass (ItemName original file name, ItemValue stored path) of the purchase proofs.</summary>
        public string Attaches { get; set; } = string.Empty;
    }
}
