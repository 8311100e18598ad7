/*
 * Describes one store that offers group purchases, as a plain bag of properties. Unlike the
 * Serializable entities here, it has no attribute and no initializers.
 */
namespace Symevik.Entity
{
    /// <summary>A store or merchant that offers group purchases (table GroupStore); StoreUrl identifies it.</summary>
    public class StoreGroupInfo
    {
        /// <summary>
        /// The string properties have no initializer, so they stay null until assigned. Check them
        /// before calling string methods on them.
        /// </summary>
        public int StoreId { get; set; }
        public string StoreName { get; set; }
        public string StoreLogo { get; set; }
        public string StoreUrl { get; set; }
        public string SiteName { get; set; }
        public string SiteUrl { get; set; }
        public string Saler { get; set; }
        public string SalerRate { get; set; }
        public string RateUrl { get; set; }
        /// <summary>
        /// FavRate and the three Percent values are decimal, so they keep exact fractional values.
        /// </summary>
        public decimal FavRate { get; set; }
        public decimal GoodsPercent { get; set; }
        public decimal ServicePercent { get; set; }
        public decimal ShippingPercent { get; set; }
        public string Intro { get; set; }
        public int Good { get; set; }
        public int Bad { get; set; }
        public int Best { get; set; }
        public int Elite { get; set; }
        public int Groups { get; set; }
        public int Hits { get; set; }
        public int SortId { get; set; }
    }
}
