using System;

namespace Symevik.Entity
{
    /// <summary>
    /// A change of a member's balances, and the running totals per source kept in [Symevik_AcountDetail] (one row per user).
    /// AddIn and Promotion move the available money (UserMoney), Earn the rebate money (FrozenMoeny);
    /// AddInPoints, PromotionPoints, UpPoints and RegPoints move the points (PayPoints).
    /// </summary>
    [Serializable]
    public class AcountDetail
    {
        public int UserId { get; set; }
        public decimal AddIn { get; set; }
        public int AddInPoints { get; set; }
        public decimal Earn { get; set; }
        public decimal Promotion { get; set; }
        public int PromotionPoints { get; set; }
        public int UpPoints { get; set; }
        public int RegPoints { get; set; }
        public string UpTime { get; set; } = string.Empty;
    }
}
