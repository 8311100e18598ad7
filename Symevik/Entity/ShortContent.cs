using System;

namespace Symevik.Entity
{
    /// <summary>
    /// The list columns of a content row ([Symevik_Content]); every content model (article, product, promotion,
    /// the recharge items 90-93) lives in that one table, told apart by ModelId.
    /// </summary>
    [Serializable]
    public class ShortContent
    {
        public int CntId { get; set; }
        public int CategoryId { get; set; }
        /// <summary>Content model (ModelNumber; 90-93 recharge/service items).</summary>
        public int ModelId { get; set; }
        public int TypeId { get; set; }
        public string Title { get; set; } = string.Empty;
        public string TitleImage { get; set; } = string.Empty;
        public int AddUser { get; set; }
        public string AddUserName { get; set; } = string.Empty;
        /// <summary>"yyyy-MM-dd HH:mm:ss".</summary>
        public string AddTime { get; set; } = string.Empty;
        /// <summary>"yyyy-MM-dd HH:mm:ss".</summary>
        public string UpTime { get; set; } = string.Empty;
        /// <summary>ContentStatusType: 0 pending, 1 checked, 99 published.</summary>
        public int StatusId { get; set; }
        public int Hits { get; set; }
        public int Elite { get; set; }
        public string ExtLink { get; set; } = string.Empty;
    }
}
