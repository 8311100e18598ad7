using System;

namespace Symevik.Entity
{
    /// <summary>
    /// An entry of table OrderLog. ItemType tells what ItemId names: 0 an order, 1 an order goods line (parcel),
    /// 2 an order service record.
    /// </summary>
    [Serializable]
    public class OrderLogInfo
    {
        public int LogId { get; set; }
        public string ActionCode { get; set; } = string.Empty;
        public string ActionTime { get; set; } = string.Empty;
        public int ItemId { get; set; }
        public int ItemType { get; set; }
        public string Remark { get; set; } = string.Empty;
        public int UserId { get; set; }
        public string UserName { get; set; } = string.Empty;
    }
}
