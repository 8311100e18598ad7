using System;

namespace Symevik.Entity
{
    /// <summary>
    /// How goods details are read from a partner shop site ([Symevik_GatherConfig]): the site, and for each field
    /// (Title, Price, ShippingPrice, CoverImage, Shopkeeper, ...) the pattern that finds it in the product page.
    /// </summary>
    [Serializable]
    public class GatherConfigInfo
    {
        public int GatherId { get; set; }
        public string SiteName { get; set; } = string.Empty;
        public string Domain { get; set; } = string.Empty;
        public string SiteLogo { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public string Message { get; set; } = string.Empty;
        public int SortId { get; set; }
        public int StatusId { get; set; }
        public int TypeId { get; set; }
        public int CategoryId { get; set; }
        public bool IsFree { get; set; }
        public string Encoding { get; set; } = string.Empty;
        public string Shopkeeper { get; set; } = string.Empty;
        public string Title { get; set; } = string.Empty;
        public string Price { get; set; } = string.Empty;
        public string ShippingPrice { get; set; } = string.Empty;
        public string CoverImage { get; set; } = string.Empty;
        public string ProductUrl { get; set; } = string.Empty;
        public string CurrentDist { get; set; } = string.Empty;
    }
}
