/*
 * Extends ContentInfo with product columns, so a product carries every inherited content field
 * plus its own price, stock and flags. Nothing here computes or validates them.
 */
using System;

namespace Symevik.Entity
{
    /// <summary>A product (ModelId 2) or a product-shaped service item (91, 92).</summary>
    [Serializable]
    public class ProductInfo : ContentInfo
    {
        public string ProductName { get; set; } = string.Empty;
        public string ProductNo { get; set; } = string.Empty;
        /// <summary>
        /// Price and Freight are independent decimals; no combined amount is formed here.
        /// </summary>
        public decimal Price { get; set; }
        public decimal Freight { get; set; }
        public int Storage { get; set; }
        /// <summary>Units sold.</summary>
        public int Sales { get; set; }
        public string Dealer { get; set; } = string.Empty;
        /// <summary>
        /// These flags are ints, not bools.
        /// </summary>
        public int IsHot { get; set; }
        public int IsRecommand { get; set; }
        public int IsSpecialOffer { get; set; }
        public int ReadPonits { get; set; }
        /// <summary>Index of the rating choice; 0 means unrated.</summary>
        public int Rate { get; set; }
        /// <summary>
        /// UserRate is free text kept separately from the numeric Rate.
        /// </summary>
        public string UserRate { get; set; } = string.Empty;
        public string ItemLink { get; set; } = string.Empty;
        public string Intro { get; set; } = string.Empty;
    }
}
