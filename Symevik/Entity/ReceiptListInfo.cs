using System;

namespace Symevik.Entity
{
    /// <summary>
    /// What the back office's tracking-number check (manager/inc/check_shippingNo.aspx) answers as JSON:
    /// the announced parcel with its owner, so the storage form can be filled in.
    /// </summary>
    [Serializable]
    public class ReceiptListInfo
    {
        public int OrderGoodsId { get; set; }
        public int UserId { get; set; }
        public string UserName { get; set; } = string.Empty;
        public string StorageNo { get; set; } = string.Empty;
        public string CodeNo { get; set; } = string.Empty;
        public string GoodsName { get; set; } = string.Empty;
        public string ShippingName { get; set; } = string.Empty;
        public string ShippingOrder { get; set; } = string.Empty;
        public int Quantity { get; set; }
        public decimal Weight { get; set; }
        public decimal Length { get; set; }
        public decimal Width { get; set; }
        public decimal Height { get; set; }
        public int EnumId { get; set; }
        public string Location { get; set; } = string.Empty;
        public int IsConfirmed { get; set; }
        public int IsProblem { get; set; }
        public string Remark { get; set; } = string.Empty;
    }
}
