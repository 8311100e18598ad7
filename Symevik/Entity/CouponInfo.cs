using System;

namespace Symevik.Entity
{
    /// <summary>
    /// A coupon kind ([Symevik_Coupon]); StatusId 99 (published) kinds can be issued.
    /// </summary>
    [Serializable]
    public class CouponInfo
    {
        public int CouponId { get; set; }
        public int TypeId { get; set; }
        public string CouponName { get; set; } = string.Empty;
        public string CouponImage { get; set; } = string.Empty;
        public string Message { get; set; } = string.Empty;
        public decimal CouponValue { get; set; }
        /// <summary>Points paid to the coupon's owner when it is used.</summary>
        public int RebatePoints { get; set; }
        public int Days { get; set; }
        public string Roles { get; set; } = string.Empty;
        public decimal MinAmount { get; set; }
        public decimal MaxAmount { get; set; }
        public int StatusId { get; set; }
    }
}
