using System;

namespace Symevik.Entity
{
    /// <summary>
    /// A parcel together with the sender (buyer) data of its order: declared goods value, the order's warehouse
    /// (HouseId), note and remark (OrderRemark).
    /// </summary>
    [Serializable]
    public class DeliveryListInfo : DeliveryInfo
    {
        public string BuyerName { get; set; } = string.Empty;
        public string BuyerAddress { get; set; } = string.Empty;
        public string BuyerPhone { get; set; } = string.Empty;
        public string BuyerCellPhone { get; set; } = string.Empty;
        public string BuyerPostalcode { get; set; } = string.Empty;
        public decimal GoodsPrice { get; set; }
        public int HouseId { get; set; }
        public string Note { get; set; } = string.Empty;
        public string OrderRemark { get; set; } = string.Empty;
    }
}
