using System;

namespace Symevik.Entity
{
    /// <summary>
    /// An issued coupon ([Symevik_UserCoupon], key SN). OwnerId holds it, UserId used it.
    /// StatusId 99 valid, 1 used, 0 expired.
    /// </summary>
    [Serializable]
    public class UserCouponInfo
    {
        public string SN { get; set; } = string.Empty;
        public int CouponId { get; set; }
        public int OwnerId { get; set; }
        public int UserId { get; set; }
        public DateTime CreateTime { get; set; }
        public DateTime ExpireTime { get; set; }
        public string LastUse { get; set; } = string.Empty;
        public int StatusId { get; set; }
        public string Description { get; set; } = string.Empty;
        public string Source { get; set; } = string.Empty;
    }
}
