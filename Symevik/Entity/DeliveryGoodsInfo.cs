using System;

namespace Symevik.Entity
{
    /// <summary>A goods line packed into a parcel (the pages only collect these in lists).</summary>
    [Serializable]
    public class DeliveryGoodsInfo
    {
    }
}
