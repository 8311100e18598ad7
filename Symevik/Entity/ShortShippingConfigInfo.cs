using System;

namespace Symevik.Entity
{
    /// <summary>
    /// Where a shipping method runs and how it is used: a row of [Symevik_ShippingConfig].
    /// Origin and Destination are top-level area ids; MustAgree = 1 makes the buyer accept Agreement;
    /// UseRegPoints = 1 lets registration points pay for it; PrintTemplate is the label template file.
    /// </summary>
    [Serializable]
    public class ShortShippingConfigInfo
    {
        public short ShippingId { get; set; }
        public int Origin { get; set; }
        public int Destination { get; set; }
        public string Agreement { get; set; } = string.Empty;
        public byte MustAgree { get; set; }
        public byte UseRegPoints { get; set; }
        public string PrintTemplate { get; set; } = string.Empty;
    }
}
