using System;

namespace Symevik.Entity
{
    /// <summary>An item of an enum group ([Symevik_Enum]): couriers (group 2), weight units (3), track phrases (4), shopping sites (5), ...</summary>
    [Serializable]
    public class EnumInfo
    {
        public int EnumId { get; set; }
        public int GroupId { get; set; }
        public int ParentId { get; set; }
        public string ItemName { get; set; } = string.Empty;
        public string ItemValue { get; set; } = string.Empty;
        public int SortId { get; set; }
        public int Sign { get; set; }
    }
}
