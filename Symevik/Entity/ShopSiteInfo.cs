using System;

namespace Symevik.Entity
{
    /// <summary>An overseas shopping site ([Symevik_ShopSite]) listed under a "shopsite" class.</summary>
    [Serializable]
    public class ShopSiteInfo
    {
        public int SiteId { get; set; }
        public int ClassId { get; set; }
        /// <summary>Ancestor path of the site's class ("0,3,7").</summary>
        public string ParenPath { get; set; } = string.Empty;
        public string SiteName { get; set; } = string.Empty;
        public string SiteUrl { get; set; } = string.Empty;
        public string Logo { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public int SortId { get; set; }
    }
}
