using System;

namespace Symevik.Entity
{
    /// <summary>A group of friend links ([Symevik_LinkType]); LinkTypeId is the kind of link it takes (0 any, 1 text, 2 image).</summary>
    [Serializable]
    public class LinkType
    {
        public int TypeId { get; set; }
        public string TypeName { get; set; } = string.Empty;
        public int LinkTypeId { get; set; }
        public int SortId { get; set; }
        public bool Disabled { get; set; }
    }
}
