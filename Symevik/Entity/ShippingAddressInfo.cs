/*
 * Holds one saved delivery address with no behaviour. It stores recipient name and address in two
 * text forms, region codes with matching names, contacts, identity document fields and company
 * fields. Strings start empty. Nothing here links the codes to the names or enforces one default
 * address per member.
 */
using System;

namespace Symevik.Entity
{
    /// <summary>
    /// A member's delivery address ([Symevik_ShippingAddress]).
    /// </summary>
    [Serializable]
    public class ShippingAddressInfo
    {
        public int ShippingId { get; set; }
        public int UserId { get; set; }
        public int TypeId { get; set; }
        public string AddressName { get; set; } = string.Empty;
        public string ShipTo { get; set; } = string.Empty;
        /// <summary>
        /// ShipToEn and AddressEn are separate from ShipTo and Address; neither form is derived
        /// from the other.
        /// </summary>
        public string ShipToEn { get; set; } = string.Empty;
        /// <summary>
        /// Country, Province and City are short codes while the Name fields hold text. The class
        /// does not keep them in step, so changing a code means updating its name too.
        /// </summary>
        public short Country { get; set; }
        public short Province { get; set; }
        public short City { get; set; }
        public string CountryName { get; set; } = string.Empty;
        public string ProvinceName { get; set; } = string.Empty;
        public string CityName { get; set; } = string.Empty;
        public string Address { get; set; } = string.Empty;
        public string AddressEn { get; set; } = string.Empty;
        public string Zipcode { get; set; } = string.Empty;
        public string Tel { get; set; } = string.Empty;
        public string Mobile { get; set; } = string.Empty;
        public string Email { get; set; } = string.Empty;
        public string BestTime { get; set; } = string.Empty;
        public string SignBuilding { get; set; } = string.Empty;
        /// <summary>
        /// IsDefault is a bool while StatusId and IsCompany are ints.
        /// </summary>
        public bool IsDefault { get; set; }
        public string IdNo { get; set; } = string.Empty;
        public string IdPositive { get; set; } = string.Empty;
        public string IdObverse { get; set; } = string.Empty;
        public int StatusId { get; set; }
        /// <summary>
        /// CompanyName and License are not cleared when IsCompany is zero.
        /// </summary>
        public int IsCompany { get; set; }
        public string CompanyName { get; set; } = string.Empty;
        public string License { get; set; } = string.Empty;
    }
}
