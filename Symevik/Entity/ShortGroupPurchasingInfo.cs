using System;

namespace Symevik.Entity
{
    /// <summary>
    /// The list columns of a group purchase (table GroupPurchasing). GroupType 0 is a goods group purchase,
    /// 1 a site (voucher) group purchase. Groups counts the buyers, Totals the money taken.
    /// </summary>
    public class ShortGroupPurchasingInfo
    {
        public int GroupId { get; set; }
        public string GroupName { get; set; }
        public int GroupType { get; set; }
        public int TypeId { get; set; }
        public int CategoryId { get; set; }
        public int ShopId { get; set; }
        public string GroupImage { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public int StatusId { get; set; }
        public int Elite { get; set; }
        public int Groups { get; set; }
        public decimal Totals { get; set; }
        public int Hits { get; set; }
        public int SortId { get; set; }
        public DateTime AddTime { get; set; }
        public int AddUser { get; set; }
    }
}
