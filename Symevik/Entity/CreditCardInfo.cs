/*
 * Holds one member's stored card as a serializable record. The billing address is split into int
 * Country, Province and City fields plus Address and ZipCode text.
 */
using System;

namespace Symevik.Entity
{
    /// <summary>
    /// A credit card a member keeps for offline payment ([Symevik_CreditCard]).
    /// </summary>
    [Serializable]
    public class CreditCardInfo
    {
        public int CardId { get; set; }
        public int UserId { get; set; }
        public string UserName { get; set; } = string.Empty;
        public string CardType { get; set; } = string.Empty;
        public string Cardholder { get; set; } = string.Empty;
        /// <summary>
        /// CardNo and ExpirationDate are strings, so leading zeros and separators are kept as
        /// written.
        /// </summary>
        public string CardNo { get; set; } = string.Empty;
        public string ExpirationDate { get; set; } = string.Empty;
        public string CVV { get; set; } = string.Empty;
        public int Country { get; set; }
        public int Province { get; set; }
        public int City { get; set; }
        public string Address { get; set; } = string.Empty;
        public string ZipCode { get; set; } = string.Empty;
        public DateTime AddTime { get; set; }
        /// <summary>
        /// A per-card flag that marks the member's default card.
        /// </summary>
        public bool IsDefault { get; set; }
    }
}
