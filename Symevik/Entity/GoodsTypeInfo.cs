using System;

namespace Symevik.Entity
{
    /// <summary>A goods type (table GoodsType); GroupList holds the attribute group names, one a line. Kept in view state, so serializable.</summary>
    [Serializable]
    public class GoodsTypeInfo
    {
        public short TypeId { get; set; }
        public string TypeName { get; set; }
        public string GroupList { get; set; }
        public int StatusId { get; set; }
    }
}
