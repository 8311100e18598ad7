using System;

namespace Symevik.Entity
{
    /// <summary>A warehouse together with the name, symbol and exchange rate of its currency.</summary>
    [Serializable]
    public class WarehouseListInfo : WarehouseInfo
    {
        public string CurrencyName { get; set; } = string.Empty;
        public string Symbol { get; set; } = string.Empty;
        public double ExchangeRate { get; set; }
    }
}
