using System;

namespace Symevik.Entity
{
    /// <summary>
    /// A recharge (ProcessType 0) or withdrawal (ProcessType 1) request of a member ([Symevik_Acount]).
    /// IsPaid: 0 pending, 1 done, 2 cancelled.
    /// </summary>
    [Serializable]
    public class AcountInfo
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public decimal Amount { get; set; }
        public string Payment { get; set; } = string.Empty;
        public int ProcessType { get; set; }
        public int IsPaid { get; set; }
        public string AddTime { get; set; } = string.Empty;
        public string PaidTime { get; set; } = string.Empty;
        public int AdminUser { get; set; }
        public string AdminNote { get; set; } = string.Empty;
        public string UserNote { get; set; } = string.Empty;
    }
}
