/*
 * Holds one shop goods row as a property bag with no methods. It is not serializable, and its
 * strings start as null. Flags are bytes (0 to 255) or ints, and prices are decimals that read 0
 * until set.
 */
namespace Symevik.Entity
{
    /// <summary>
    /// A goods item of the shop (table Goods). AddTime, UpTime, StartTime and EndTime are kept as
    /// "yyyy-MM-dd HH:mm:ss" text, the form the back office writes and shows.
    /// </summary>
    public class GoodsInfo
    {
        public int GoodsId { get; set; }
        public string GoodsName { get; set; }
        public string NameStyle { get; set; }
        public int GoodsType { get; set; }
        /// <summary>
        /// TypeId is short, matching GoodsTypeInfo.TypeId. CategoryId below is an int even though
        /// GoodsCategoryInfo.CategoryId is short.
        /// </summary>
        public short TypeId { get; set; }
        public int CategoryId { get; set; }
        public string ParentPath { get; set; }
        public int BrandId { get; set; }
        public int ShopId { get; set; }
        /// <summary>
        /// SullpierId holds the id of the supplier named in SupplierName. Renaming it breaks every
        /// reference to this property.
        /// </summary>
        public int SullpierId { get; set; }
        public string SupplierName { get; set; }
        public string SKU { get; set; }
        public string GoodsDesc { get; set; }
        public string Message { get; set; }
        public string GoodsImage { get; set; }
        public string GoodsThumb { get; set; }
        public string Title { get; set; }
        public string MetaKey { get; set; }
        public string MetaDesc { get; set; }
        public decimal ShopPrice { get; set; }
        public decimal MarketPrice { get; set; }
        public decimal CostPrice { get; set; }
        public decimal PromotePrice { get; set; }
        public byte IsPromote { get; set; }
        /// <summary>
        /// These are text, not DateTime, so comparing them as times needs parsing. In the fixed
        /// "yyyy-MM-dd HH:mm:ss" form, plain string order matches time order, e.g. "2019-01-02
        /// 00:00:00" sorts after "2019-01-01 23:59:59".
        /// </summary>
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        /// <summary>
        /// Weight is a whole number paired with the unit stored in WeightUnit. Unlike
        /// DeliveryInfo.Weight, it cannot hold fractions.
        /// </summary>
        public int Weight { get; set; }
        public byte WeightUnit { get; set; }
        public int Stock { get; set; }
        public int WarnNumbers { get; set; }
        public string Unit { get; set; }
        public int Sales { get; set; }
        public int MinQuantity { get; set; }
        public int MaxQuantity { get; set; }
        public int AddRank { get; set; }
        public int AddIntegral { get; set; }
        public int Integral { get; set; }
        public int BonusTypeId { get; set; }
        /// <summary>
        /// These on/off flags are bytes, while IsAloneSale and IsDiscount below are ints, so mixing
        /// them in one expression needs a conversion.
        /// </summary>
        public byte IsRecommand { get; set; }
        public byte IsHot { get; set; }
        public byte IsNew { get; set; }
        public byte IsSpecialOffer { get; set; }
        public byte SaleStatus { get; set; }
        public byte IsVirtual { get; set; }
        public int IsAloneSale { get; set; }
        public int IsDiscount { get; set; }
        /// <summary>-1: no shipping, 0: own prices (table ShippingPrice), 1: standard shipping.</summary>
        public int IsShipping { get; set; }
        public bool Gurntee { get; set; }
        public bool AllowReply { get; set; }
        public bool BuyNow { get; set; }
        public bool Exchange { get; set; }
        public bool Ticket { get; set; }
        public string AfterSales { get; set; }
        public string ExtLink { get; set; }
        public string Password { get; set; }
        public string RoleIds { get; set; }
        public int Province { get; set; }
        public int City { get; set; }
        public int Hits { get; set; }
        public int Favorites { get; set; }
        public int Replies { get; set; }
        public int SortId { get; set; }
        /// <summary>0: pending, 99: approved.</summary>
        public byte StatusId { get; set; }
        /// <summary>
        /// StatusId above is a byte, so 99 fits, but any status above 255 cannot be stored.
        /// </summary>
        public int SaleType { get; set; }
        public int Colour { get; set; }
        public int AddUser { get; set; }
        public string AddUserName { get; set; }
        public string AddTime { get; set; }
        public string UpTime { get; set; }
    }
}
