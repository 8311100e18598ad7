/*
 * Holds one journal line as a plain serializable record; its string fields start empty, so they
 * are not null on a new instance, and its numeric fields start at zero.
 */
using System;

namespace Symevik.Entity
{
    /// <summary>
    /// One line of a member's fund and points journal ([Symevik_AcountLog]).
    /// </summary>
    [Serializable]
    public class AcountLogInfo
    {
        public int LogId { get; set; }
        public int UserId { get; set; }
        public decimal UserMoney { get; set; }
        public decimal FrozenMoney { get; set; }
        public decimal RankPoints { get; set; }
        public decimal PayPoints { get; set; }
        /// <summary>
        /// Each of the four balances has an Old field of the same type; points are decimal here,
        /// whereas AcountDetail counts them as int.
        /// </summary>
        public decimal OldUserMoney { get; set; }
        public decimal OldFrozenMoney { get; set; }
        public decimal OldRankPoints { get; set; }
        public decimal OldPayPoints { get; set; }
        public string ChangeTime { get; set; } = string.Empty;
        public string ChangeDesc { get; set; } = string.Empty;
        public int ChangeType { get; set; }
        public string ActionCode { get; set; } = string.Empty;
        public int ItemId { get; set; }
        public string ItemNo { get; set; } = string.Empty;
    }
}
