using System;

namespace Symevik.Entity
{
    /// <summary>A promotion (ModelId 3): a deal on another site, valid from StartTime to EndTime.</summary>
    [Serializable]
    public class PromotionInfo : ContentInfo
    {
        /// <summary>The price as text ("5折", "99.00").</summary>
        public string Price { get; set; } = string.Empty;
        public string SiteName { get; set; } = string.Empty;
        public string SiteLink { get; set; } = string.Empty;
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
    }
}
