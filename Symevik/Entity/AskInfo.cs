using System;

namespace Symevik.Entity
{
    /// <summary>
    /// A question (ModelId 0) or complaint (ModelId 1) a user raises about an order or parcel (table Ask).
    /// ReplyStatus 1 when the staff answered last; StatusId 0 open, 1 in hand, 2 done.
    /// </summary>
    [Serializable]
    public class AskInfo
    {
        public int AskId { get; set; }
        public int CategoryId { get; set; }
        public string ParentPath { get; set; } = string.Empty;
        public int ModelId { get; set; }
        public string Title { get; set; } = string.Empty;
        public string Message { get; set; } = string.Empty;
        public string Attach { get; set; } = string.Empty;
        public int OrderId { get; set; }
        public string OrderNo { get; set; } = string.Empty;
        public string ShippingNo { get; set; } = string.Empty;
        public int OrderGoodsId { get; set; }
        public string OrderGoodsNo { get; set; } = string.Empty;
        public int AddUser { get; set; }
        public string AddUserName { get; set; } = string.Empty;
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
        public int AdminId { get; set; }
        public string AdminName { get; set; } = string.Empty;
        public int Replies { get; set; }
        public int ReplyStatus { get; set; }
        public int StatusId { get; set; }
        public int AppraiseLevel { get; set; }
        public string AppraiseInfo { get; set; } = string.Empty;
    }
}
