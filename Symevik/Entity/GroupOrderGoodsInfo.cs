using System;

namespace Symevik.Entity
{
    /// <summary>Links a group-buy order goods line to its group (table GroupOrderGoods).</summary>
    [Serializable]
    public class GroupOrderGoodsInfo
    {
        public int OrderGoodsId { get; set; }
        public int GroupId { get; set; }
        public int UserId { get; set; }
    }
}
