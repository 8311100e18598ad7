using System;

namespace Symevik.Entity
{
    /// <summary>A group of enum items ([Symevik_EnumGroup]); system groups (SystemIs) cannot be deleted.</summary>
    [Serializable]
    public class EnumGroupInfo
    {
        public int GroupId { get; set; }
        public string GroupName { get; set; } = string.Empty;
        public bool SystemIs { get; set; }
    }
}
