using System;

namespace Symevik.Entity
{
    /// <summary>A pick-up request: the user asks the warehouse to collect parcels at an address (table Packages).</summary>
    [Serializable]
    public class PackagesInfo
    {
        public int PackageId { get; set; }
        public int UserId { get; set; }
        public string RealName { get; set; } = string.Empty;
        public string Address { get; set; } = string.Empty;
        public string Zipcode { get; set; } = string.Empty;
        public string Tel { get; set; } = string.Empty;
        public int Numbers { get; set; }
        public string BestTime { get; set; } = string.Empty;
        public int StatusId { get; set; }
        public DateTime AddTime { get; set; }
    }
}
