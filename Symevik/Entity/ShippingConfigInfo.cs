using System;

namespace Symevik.Entity
{
    /// <summary>A shipping method together with its route config (origin, destination, agreement, template).</summary>
    [Serializable]
    public class ShippingConfigInfo : ShippingInfo
    {
        public int Origin { get; set; }
        public int Destination { get; set; }
        public string Agreement { get; set; } = string.Empty;
        public byte MustAgree { get; set; }
        public byte UseRegPoints { get; set; }
        public string PrintTemplate { get; set; } = string.Empty;
    }
}
