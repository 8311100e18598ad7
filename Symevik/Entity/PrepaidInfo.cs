/*
 * Holds one prepaid card row for sale, with no logic. The gap between Price and ParValue is not
 * computed here.
 */
using System;

namespace Symevik.Entity
{
    /// <summary>
    /// A prepaid card on sale ([Symevik_Prepaid]): bought for Price, worth ParValue.
    /// </summary>
    [Serializable]
    public class PrepaidInfo
    {
        public int PrepaidId { get; set; }
        public string CardName { get; set; } = string.Empty;
        public string CoverImage { get; set; } = string.Empty;
        public decimal Price { get; set; }
        public decimal ParValue { get; set; }
        public string Description { get; set; } = string.Empty;
        /// <summary>
        /// The three IsFree flags are ints rather than bools, so readers compare numbers.
        /// </summary>
        public int IsFreeStorage { get; set; }
        public int IsFreePackage { get; set; }
        public int IsFreeService { get; set; }
        public int Sales { get; set; }
        public int Hits { get; set; }
        public int SortId { get; set; }
    }
}
