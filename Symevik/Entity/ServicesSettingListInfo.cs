using System;

namespace Symevik.Entity
{
    /// <summary>A service setting joined with its service (name, description, module) and warehouse (name, area).</summary>
    [Serializable]
    public class ServicesSettingListInfo : ServicesSettingInfo
    {
        public string ServiceName { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public string Module { get; set; } = string.Empty;
        public string HouseName { get; set; } = string.Empty;
        public string AreaName { get; set; } = string.Empty;
    }
}
