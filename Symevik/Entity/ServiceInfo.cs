using System;

namespace Symevik.Entity
{
    /// <summary>
    /// A value-added service type: a row of [Symevik_Service]. Module says where it is offered
    /// ("order" with a shipping order, "value-added" on received goods, ...).
    /// </summary>
    [Serializable]
    public class ServiceInfo
    {
        public int ServiceId { get; set; }
        public string ServiceName { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public string Module { get; set; } = string.Empty;
    }
}
