using System;

namespace Symevik.Entity
{
    /// <summary>
    /// A payment method: a row of [Symevik_Payment]. Gateway names the interface ("alipaydual", "alipaydirect",
    /// "alipayassure", "chinabank", "yeepay_common", "paypal", "99bill", "bank", "creditcard", "COD", ...);
    /// MerchantCode, SecretKey, SecondKey, Partner and Email are its credentials.
    /// </summary>
    [Serializable]
    public class PaymentInfo
    {
        public int PaymentId { get; set; }
        public string PaymentName { get; set; } = string.Empty;
        public string Gateway { get; set; } = string.Empty;
        public decimal Charge { get; set; }
        public bool IsPercent { get; set; }
        public bool IsOnline { get; set; }
        public bool IsCOD { get; set; }
        public string Description { get; set; } = string.Empty;
        public string Logo { get; set; } = string.Empty;
        public string MerchantCode { get; set; } = string.Empty;
        public string SecretKey { get; set; } = string.Empty;
        public string SecondKey { get; set; } = string.Empty;
        public string Partner { get; set; } = string.Empty;
        public string Email { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;
        public short SortId { get; set; }
        public bool StatusId { get; set; }
    }
}
