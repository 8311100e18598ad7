using System;

namespace Symevik.Entity
{
    /// <summary>
    /// One tracking event of a parcel or order: a row of [Symevik_Delivery_Track]. DeliverId is the parcel's
    /// DeliveryId (the table also answers to [DeliveryId]). ActionTime is text "yyyy-MM-dd HH:mm:ss".
    /// </summary>
    [Serializable]
    public class TrackInfo
    {
        public int TackId { get; set; }
        public int DeliverId { get; set; }
        public string DeliveryNo { get; set; } = string.Empty;
        public int OrderId { get; set; }
        public string OrderNo { get; set; } = string.Empty;
        public string ActionCode { get; set; } = string.Empty;
        public string ActionTime { get; set; } = string.Empty;
        public string Message { get; set; } = string.Empty;
        public int OperatorId { get; set; }
        public string Operator { get; set; } = string.Empty;
    }
}
