using System;

namespace Symevik.Entity
{
    /// <summary>
    /// A warehouse parcels are received in and shipped from: a row of [Symevik_Warehouse].
    /// AreaId/AreaName is the top-level area the warehouse sits in (the origin of its shipping routes).
    /// Storage, Operate, Fixed and Stretch are fees in the warehouse currency; the *BM fields say how a fee
    /// is counted (0 per weight unit / per parcel, 1 per package).
    /// </summary>
    [Serializable]
    public class WarehouseInfo
    {
        public int HouseId { get; set; }
        public string HouseName { get; set; } = string.Empty;
        public string HouseCode { get; set; } = string.Empty;
        public string Title { get; set; } = string.Empty;
        public string FirstName { get; set; } = string.Empty;
        public string LastName { get; set; } = string.Empty;
        public string Address { get; set; } = string.Empty;
        public string City { get; set; } = string.Empty;
        public string Province { get; set; } = string.Empty;
        public string ZipCode { get; set; } = string.Empty;
        public string Tel { get; set; } = string.Empty;
        public string Note { get; set; } = string.Empty;
        public int SortId { get; set; }
        public bool IsDefault { get; set; }
        public int AreaId { get; set; }
        public string AreaName { get; set; } = string.Empty;
        public decimal Storage { get; set; }
        public int StorageBM { get; set; }
        public decimal Warehousing { get; set; }
        public int WarehousingBM { get; set; }
        public decimal Rollover { get; set; }
        public int RolloverBM { get; set; }
        public decimal Operate { get; set; }
        public int OperateBM { get; set; }
        public decimal Fixed { get; set; }
        public int FixedBM { get; set; }
        public decimal Stretch { get; set; }
        public int CurrencyId { get; set; }
        public string CurrencyCode { get; set; } = string.Empty;
        public int DistoryDays { get; set; }
        public int WarehousingFree { get; set; }
        public string WeightUnit { get; set; } = string.Empty;
        public string SizeUnit { get; set; } = string.Empty;
        public string VolumeUnit { get; set; } = string.Empty;
    }
}
