namespace Symevik.Common
{
    /// <summary>Enumerations grouped under one class (used as Symevik.Common.EnumClass.X).</summary>
    public class EnumClass
    {
        /// <summary>Kind of an order (OrderInfo.ModelId): goods bought in the shop, bought on behalf, shipped on behalf.</summary>
        public enum OrderType
        {
            NORMAL = 0,
            BUY_FOR = 1,
            SHIPPING_FOR = 2
        }
    }

    /// <summary>Account log change types (AcountLogInfo.ChangeType) as the prepaid card purchase uses them.</summary>
    public enum LogChangeType
    {
        Recharge = 0,
        Cash = 1,
        Rebate = 2,
        /// <summary>A payment out of the balance (order, card purchase).</summary>
        NomalOrder = 3,
        Coupon = 4,
        Points = 5,
        PrepaidCard = 6
    }
}
