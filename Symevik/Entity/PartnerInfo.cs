using System;

namespace Symevik.Entity
{
    /// <summary>
    /// A third-party carrier ([Symevik_Partner]) and how its tracking page is read: ActionUrl and ParamList (URL-encoded),
    /// Method ("GET"/"POST"), Encoding, and the HTML-encoded patterns for each field of the answer.
    /// </summary>
    [Serializable]
    public class PartnerInfo
    {
        public int PartnerId { get; set; }
        public string PartnerName { get; set; } = string.Empty;
        public string PartnerCode { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public string ActionUrl { get; set; } = string.Empty;
        public string Method { get; set; } = string.Empty;
        public string ParamList { get; set; } = string.Empty;
        public string Encoding { get; set; } = string.Empty;
        public string FromWhere { get; set; } = string.Empty;
        public string ToWhere { get; set; } = string.Empty;
        public string Quantity { get; set; } = string.Empty;
        public string Status { get; set; } = string.Empty;
        public string Delivery { get; set; } = string.Empty;
        public string Signed { get; set; } = string.Empty;
        public string ItemList { get; set; } = string.Empty;
        public int StatusId { get; set; }
    }
}
