/*
 * A prepaid card a member holds: OriginalAmount is the value it was bought with and Balance what
 * remains to spend, with StatusId telling whether it is still usable.
 */
using System;

namespace Symevik.Entity
{
    /// <summary>
    /// A prepaid card a member bought ([Symevik_UserPrepaid]). StatusId 1 usable, 2 used up.
    /// </summary>
    [Serializable]
    public class UserPrepaidInfo
    {
        public int Id { get; set; }
        public int PrepaidId { get; set; }
        public int UserId { get; set; }
        public string CardNo { get; set; } = string.Empty;
        public string CardName { get; set; } = string.Empty;
        public decimal OriginalAmount { get; set; }
        public decimal Balance { get; set; }
        public int StatusId { get; set; }
        public DateTime AddTime { get; set; }
        public string PaidTime { get; set; } = string.Empty;
    }
}
