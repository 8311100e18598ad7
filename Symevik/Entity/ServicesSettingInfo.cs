using System;

namespace Symevik.Entity
{
    /// <summary>
    /// The price of one service in one warehouse: a row of [Symevik_ServicesSetting] (key ServiceId + WarehouseId).
    /// Unit: 0 per weight unit, 1 per piece, 2 per time.
    /// </summary>
    [Serializable]
    public class ServicesSettingInfo
    {
        public int ServiceId { get; set; }
        public int WarehouseId { get; set; }
        public decimal Price { get; set; }
        public byte Unit { get; set; }
        public bool StatusId { get; set; }
    }
}
