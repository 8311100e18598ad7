/*
 * Carries one order review with two sides as a serializable record whose strings start empty: the
 * buyer's fields, and the Saler-prefixed fields of the other party.
 */
using System;

namespace Symevik.Entity
{
    /// <summary>
    /// A review of an order (table Appraise). Appraise 0 bad, 1 neutral, 2 good; StatusId 0 waiting, 99 published.
    /// </summary>
    [Serializable]
    public class AppraiseInfo
    {
        public int AppraiseId { get; set; }
        public int ItemId { get; set; }
        public int ItemType { get; set; }
        public int ShopId { get; set; }
        public int UserId { get; set; }
        public string UserName { get; set; } = string.Empty;
        public string UserIp { get; set; } = string.Empty;
        public string Tel { get; set; } = string.Empty;
        public string Title { get; set; } = string.Empty;
        public string Message { get; set; } = string.Empty;
        public string Explanation { get; set; } = string.Empty;
        /// <summary>
        /// Rating scale from the summary: 0 bad, 1 neutral, 2 good; SalerAppraise uses the same int
        /// type.
        /// </summary>
        public int Appraise { get; set; }
        public bool ComeAgain { get; set; }
        /// <summary>
        /// AddTime and SalerAddTime are strings rather than DateTime values, so their format is
        /// whatever text is stored in them.
        /// </summary>
        public string AddTime { get; set; } = string.Empty;
        public int Saler { get; set; }
        public string SalerName { get; set; } = string.Empty;
        public string SalerMessage { get; set; } = string.Empty;
        public string SalerExplanation { get; set; } = string.Empty;
        public int SalerAppraise { get; set; }
        public string SalerAddTime { get; set; } = string.Empty;
        /// <summary>
        /// The summary names only two values, 0 for waiting and 99 for published.
        /// </summary>
        public int StatusId { get; set; }
    }
}
