/*
 * Holds one order row as a serializable record with no logic of its own. It carries integer keys
 * and status codes, buyer and recipient contact text, shipping and payment choices, flags, and
 * decimal amounts. Every string property starts as an empty string, so text left unset reads as
 * empty rather than null. Numbers start at zero and OrderTime at DateTime.MinValue. Nothing here
 * ties the amount fields together, so whoever sets them must keep them consistent.
 */
using System;

namespace Symevik.Entity
{
    /// <summary>
    /// An order (table Order): a parcel-forwarding order made of the user's stored parcels, or a shop order.
    /// Status columns as the pages read them: PaymentStatus 0 unpaid, 1 paid, 99 not yet processed;
    /// ShippingStatus 0 not shipped, 1 shipped, 2 packed, 3 partly shipped; StatusId 0 open, 1 closed, 2 finished.
    /// </summary>
    [Serializable]
    public class OrderInfo
    {
        /// <summary>
        /// OrderId is the integer key and OrderNo a separate text number; neither is generated
        /// here, so callers must set both.
        /// </summary>
        public int OrderId { get; set; }
        public string OrderNo { get; set; } = string.Empty;
        public int ModelId { get; set; }
        public int UserId { get; set; }
        public string UserName { get; set; } = string.Empty;
        /// <summary>
        /// OrderTime is a DateTime while ShipTime further down is kept as a string, so the two need
        /// different handling when compared or formatted.
        /// </summary>
        public DateTime OrderTime { get; set; }
        /// <summary>
        /// These status fields are plain ints with no check, so any value a caller stores is kept
        /// as is, including codes outside the documented ones.
        /// </summary>
        public int StatusId { get; set; }
        public int PaymentStatus { get; set; }
        public int ShippingStatus { get; set; }
        public int RefundStatus { get; set; }
        public int PrintStatus { get; set; }
        public int LastModifier { get; set; }

        /// <summary>
        /// The Buyer group is stored apart from the recipient group that begins at ShipTo; setting
        /// one leaves the other unchanged.
        /// </summary>
        public string BuyerName { get; set; } = string.Empty;
        public string BuyerEmail { get; set; } = string.Empty;
        public string BuyerPhone { get; set; } = string.Empty;
        public string BuyerCellPhone { get; set; } = string.Empty;
        public string BuyerPostalcode { get; set; } = string.Empty;
        public string BuyerAddress { get; set; } = string.Empty;
        public string BuyerMsn { get; set; } = string.Empty;
        public string BuyerQQ { get; set; } = string.Empty;
        public string BuyerCityName { get; set; } = string.Empty;
        public string BuyerCompanyName { get; set; } = string.Empty;
        public string BuyerCountryName { get; set; } = string.Empty;
        public string BuyerProvinceName { get; set; } = string.Empty;

        public string ShipTo { get; set; } = string.Empty;
        public string Address { get; set; } = string.Empty;
        public string ZipCode { get; set; } = string.Empty;
        public string Email { get; set; } = string.Empty;
        public string Mobile { get; set; } = string.Empty;
        public string Tel { get; set; } = string.Empty;
        public int AreaId { get; set; }
        public string ShippingRegion { get; set; } = string.Empty;
        public int EnumId { get; set; }
        public string Note { get; set; } = string.Empty;
        public string Remark { get; set; } = string.Empty;

        /// <summary>
        /// ShippingId/ShippingName and RealShippingId/RealShippingName are two independent
        /// id-and-name pairs. No name is looked up from its id here, so each pair must be set
        /// together to stay consistent.
        /// </summary>
        public int ShippingId { get; set; }
        public string ShippingName { get; set; } = string.Empty;
        public int RealShippingId { get; set; }
        public string RealShippingName { get; set; } = string.Empty;
        public string ShippingOrder { get; set; } = string.Empty;
        public string ShipTime { get; set; } = string.Empty;

        /// <summary>
        /// PaymentType text and PaymentTypeId are likewise independent and must be updated
        /// together.
        /// </summary>
        public string PaymentType { get; set; } = string.Empty;
        public int PaymentTypeId { get; set; }
        public string GatewayOrderId { get; set; } = string.Empty;
        public string CurrencyCode { get; set; } = string.Empty;
        public string CurrencyName { get; set; } = string.Empty;

        public int Quantity { get; set; }
        public decimal Weight { get; set; }
        public decimal HeavyVolume { get; set; }
        public int ServiceType { get; set; }
        public int Cargobox { get; set; }
        public int Fixed { get; set; }
        public string FixedDesc { get; set; } = string.Empty;
        public int NewBox { get; set; }
        public int AutoPay { get; set; }
        public int NeedInvoice { get; set; }
        public int NeedInsurance { get; set; }
        public int AddPoints { get; set; }

        /// <summary>
        /// Money fields use decimal, so cent amounts add up exactly instead of drifting as float
        /// sums would.
        /// </summary>
        public decimal GoodsPrice { get; set; }
        public decimal Insurance { get; set; }
        public decimal PayCharge { get; set; }
        public decimal AdjustedPayCharge { get; set; }
        public decimal AdjustedDiscount { get; set; }
        public decimal ShippingPrice { get; set; }
        public decimal AdjustedShippingPrice { get; set; }
        public decimal ActualShippingPrice { get; set; }
        public decimal CustodialFee { get; set; }
        public decimal ServicePrice { get; set; }
        public decimal OptionPrice { get; set; }
        public decimal OperatePrice { get; set; }
        public decimal OrderCostPrice { get; set; }
        public decimal OrderProfit { get; set; }
        public decimal OtherCost { get; set; }
        /// <summary>
        /// TotalPrice is stored, not computed from the amounts above; changing any of them leaves
        /// it as it was until it is set again.
        /// </summary>
        public decimal TotalPrice { get; set; }
    }
}
