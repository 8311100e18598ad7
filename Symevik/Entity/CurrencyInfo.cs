using System;

namespace Symevik.Entity
{
    /// <summary>
    /// A currency: a row of [Symevik_Currency]. ExchangeRate is the amount of this currency worth one yuan
    /// (RMB = amount / ExchangeRate).
    /// </summary>
    [Serializable]
    public class CurrencyInfo
    {
        public int CId { get; set; }
        public string Name { get; set; } = string.Empty;
        public string Code { get; set; } = string.Empty;
        public string Symbol { get; set; } = string.Empty;
        public double ExchangeRate { get; set; }
        public int IsDefault { get; set; }
    }
}
