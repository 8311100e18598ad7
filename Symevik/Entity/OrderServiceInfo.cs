/*
 * Carries one service-request row as a serializable record with no behaviour: who asked, for which
 * item, in which warehouse, which service, its price and its progress. Strings start empty.
 */
using System;

namespace Symevik.Entity
{
    /// <summary>
    /// A service a user asks the warehouse to perform on a stored parcel (photos, repacking, return): table OrderService.
    /// </summary>
    [Serializable]
    public class OrderServiceInfo
    {
        public int RecordId { get; set; }
        public string RecordNo { get; set; } = string.Empty;
        public int UserId { get; set; }
        public string Tel { get; set; } = string.Empty;
        public int ItemId { get; set; }
        public int ItemType { get; set; }
        public string Module { get; set; } = string.Empty;
        public string ShippingOrder { get; set; } = string.Empty;
        public decimal Weight { get; set; }
        public int HouseId { get; set; }
        public string HouseName { get; set; } = string.Empty;
        public int ServiceId { get; set; }
        public string ServiceName { get; set; } = string.Empty;
        public decimal ServicePrice { get; set; }
        /// <summary>
        /// IsPhoto is a bool while IsPaid is an int, so the two flags are tested differently.
        /// </summary>
        public bool IsPhoto { get; set; }
        public int IsPaid { get; set; }
        public string Description { get; set; } = string.Empty;
        public string Attach { get; set; } = string.Empty;
        public int StatusId { get; set; }
        /// <summary>
        /// AddTime is a DateTime but CheckTime is a string.
        /// </summary>
        public DateTime AddTime { get; set; }
        public int AdminId { get; set; }
        public string CheckTime { get; set; } = string.Empty;
    }
}
