/*
 * Represents one friend link as a serializable property bag. Text fields start empty and ints
 * start at 0. A new link therefore has LinkType 0 (any) and a Passed value that is not the
 * approved 1.
 */
using System;

namespace Symevik.Entity
{
    /// <summary>A friend link ([Symevik_Link]). LinkType: 0 any, 1 text, 2 image (Logo); Passed 1 is approved; InDefault shows it on the home page.</summary>
    [Serializable]
    public class LinkInfo
    {
        public int LinkId { get; set; }
        /// <summary>
        /// TypeId refers to a LinkType group, and that group's LinkTypeId gives the kind of link it
        /// takes.
        /// </summary>
        public int TypeId { get; set; }
        public int LinkType { get; set; }
        public int AreaId { get; set; }
        public string LinkName { get; set; } = string.Empty;
        public string LinkUrl { get; set; } = string.Empty;
        public string Logo { get; set; } = string.Empty;
        public string Remark { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public string QQ { get; set; } = string.Empty;
        public string Connects { get; set; } = string.Empty;
        public bool InDefault { get; set; }
        public int Passed { get; set; }
        public int SortId { get; set; }
        public string Style { get; set; } = string.Empty;
        public int Hits { get; set; }
        public int AddUser { get; set; }
        /// <summary>
        /// AddTime reads DateTime.MinValue until it is set.
        /// </summary>
        public DateTime AddTime { get; set; }
    }
}
