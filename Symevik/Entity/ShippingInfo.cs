using System;

namespace Symevik.Entity
{
    /// <summary>
    /// A shipping method (route) and its price rule: a row of [Symevik_Shipping].
    /// Price covers the first Weight; every started AddWeight above it costs AddPrice. Discount multiplies the
    /// freight (1 = none). Volume weight is length x width x height / HeavyVolume; volume weight above the actual
    /// weight plus FreeWeight costs VolumePrice per unit. RegPrice (registration) or DecPrice (declaration) is a
    /// fixed extra per order. Amounts are in the currency CurrencyId (CurrencyCode holds its symbol).
    /// </summary>
    [Serializable]
    public class ShippingInfo
    {
        public short ShippingId { get; set; }
        public string ShippingName { get; set; } = string.Empty;
        public string ShippingCode { get; set; } = string.Empty;
        public string ShippingDesc { get; set; } = string.Empty;
        public short SortId { get; set; }
        public int StatusId { get; set; }
        public byte SupportCOD { get; set; }
        public float Weight { get; set; }
        public float AddWeight { get; set; }
        public decimal Price { get; set; }
        public decimal AddPrice { get; set; }
        public float FreeWeight { get; set; }
        public int HeavyVolume { get; set; }
        public decimal VolumePrice { get; set; }
        public decimal Discount { get; set; }
        public int MinWeight { get; set; }
        public int MaxWeight { get; set; }
        public decimal MinPrice { get; set; }
        public decimal DecPrice { get; set; }
        public decimal RegPrice { get; set; }
        public int CurrencyId { get; set; }
        public string CurrencyCode { get; set; } = string.Empty;
        public int WeightId { get; set; }
        public string WeightUnit { get; set; } = string.Empty;
    }
}
