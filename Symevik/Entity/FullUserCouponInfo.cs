/*
 * Flattens an issued coupon and its coupon kind into one serializable object, so a page can read
 * both status fields side by side. All text properties start empty rather than null.
 */
using System;

namespace Symevik.Entity
{
    /// <summary>
    /// An issued coupon with its kind: UseStatusId is the issued coupon's status (99 valid, 1 used, 0 expired),
    /// StatusId the kind's.
    /// </summary>
    [Serializable]
    public class FullUserCouponInfo
    {
        public string SN { get; set; } = string.Empty;
        public int CouponId { get; set; }
        public int OwnerId { get; set; }
        public int UserId { get; set; }
        /// <summary>
        /// Both times read DateTime.MinValue until set, so an unset ExpireTime lies in the past.
        /// </summary>
        public DateTime CreateTime { get; set; }
        public DateTime ExpireTime { get; set; }
        public string LastUse { get; set; } = string.Empty;
        public int UseStatusId { get; set; }
        public string Description { get; set; } = string.Empty;
        public string Source { get; set; } = string.Empty;
        public string CouponName { get; set; } = string.Empty;
        public string Message { get; set; } = string.Empty;
        public decimal CouponValue { get; set; }
        public int RebatePoints { get; set; }
        /// <summary>
        /// MinAmount and MaxAmount read 0 until set.
        /// </summary>
        public decimal MinAmount { get; set; }
        public decimal MaxAmount { get; set; }
        public int StatusId { get; set; }
    }
}
