/*
 * Holds one parcel row as a property bag with no behaviour. Every string property starts as an
 * empty string, so a new instance never returns null text unless a caller assigns null. The class
 * is marked serializable, so any member type added later must be serializable as well.
 */
using System;

namespace Symevik.Entity
{
    /// <summary>
    /// One parcel (waybill) of an order: a row of [Symevik_Delivery]. StatusId 0 = not sent, 1 = sent,
    /// 99 = signed for. Country, Province and City are area ids. Sizes are in the site's size unit, Weight in its
    /// weight unit; HeavyWeight is the volume weight and HeavyFee the volume surcharge.
    /// </summary>
    [Serializable]
    public class DeliveryInfo
    {
        public int DeliveryId { get; set; }
        public string DeliveryNo { get; set; } = string.Empty;
        public int OrderId { get; set; }
        public string OrderNo { get; set; } = string.Empty;
        public int UserId { get; set; }
        public string UserName { get; set; } = string.Empty;
        public int ShippingId { get; set; }
        public string ShippingName { get; set; } = string.Empty;
        /// <summary>
        /// This is a plain int, not DeliveryStatus, whose named members stop at 1; the value 99
        /// (signed for) has no named member there.
        /// </summary>
        public int StatusId { get; set; }
        /// <summary>
        /// AddTime is a DateTime and reads DateTime.MinValue until it is set. UpTime below is free
        /// text whose format nothing here checks.
        /// </summary>
        public DateTime AddTime { get; set; }
        public string UpTime { get; set; } = string.Empty;
        public string OperateType { get; set; } = string.Empty;
        public int AgencyId { get; set; }
        public int SupplierId { get; set; }
        public string ShipTo { get; set; } = string.Empty;
        public string CompanyName { get; set; } = string.Empty;
        /// <summary>
        /// These area ids read 0 until they are set.
        /// </summary>
        public int Country { get; set; }
        public int Province { get; set; }
        public int City { get; set; }
        public int District { get; set; }
        public string Address { get; set; } = string.Empty;
        public string Zipcode { get; set; } = string.Empty;
        public string Tel { get; set; } = string.Empty;
        public string Mobile { get; set; } = string.Empty;
        public string Email { get; set; } = string.Empty;
        public string SignBuilding { get; set; } = string.Empty;
        public string BestTime { get; set; } = string.Empty;
        public string Postscript { get; set; } = string.Empty;
        public string InvoiceNo { get; set; } = string.Empty;
        public string IdCard { get; set; } = string.Empty;
        public string IdPositive { get; set; } = string.Empty;
        public string IdObverse { get; set; } = string.Empty;
        public string License { get; set; } = string.Empty;
        /// <summary>
        /// All money and size values are decimals and read 0 until set, so an unpriced parcel shows
        /// zero fees rather than null.
        /// </summary>
        public decimal ShippingFee { get; set; }
        public decimal InsureFee { get; set; }
        public decimal HeavyFee { get; set; }
        public decimal HeavyWeight { get; set; }
        public decimal Weight { get; set; }
        public decimal Length { get; set; }
        public decimal Width { get; set; }
        public decimal Height { get; set; }
        public int PartnerId { get; set; }
        public string PartnerNo { get; set; } = string.Empty;
        public string Remark { get; set; } = string.Empty;
    }
}
