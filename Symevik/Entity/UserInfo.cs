/*
 * Extends the account row with profile fields, so one instance carries both sets of columns. As in
 * the base class, each string starts empty, each number at zero and each date at
 * DateTime.MinValue. Code that takes a ShortUserInfo also accepts a UserInfo, and sees only the
 * account columns.
 */
using System;

namespace Symevik.Entity
{
    /// <summary>
    /// A member with the profile fields of [Symevik_UserFields] added to the account row.
    /// </summary>
    [Serializable]
    public class UserInfo : ShortUserInfo
    {
        public string RealName { get; set; } = string.Empty;
        public string Qq { get; set; } = string.Empty;
        public string Msn { get; set; } = string.Empty;
        public string Icq { get; set; } = string.Empty;
        public string Weixin { get; set; } = string.Empty;
        public string WebSite { get; set; } = string.Empty;
        public string Avatar { get; set; } = string.Empty;
        public string Bio { get; set; } = string.Empty;
        public int BlogId { get; set; }
        public string IdCard { get; set; } = string.Empty;
        public string Phone { get; set; } = string.Empty;
        public string IgnorePM { get; set; } = string.Empty;
        public string Address1 { get; set; } = string.Empty;
        public string Address2 { get; set; } = string.Empty;
        public string Zipcode { get; set; } = string.Empty;
        /// <summary>
        /// Country, Province and City are int values, while the address lines and Zipcode above
        /// them are strings.
        /// </summary>
        public int Country { get; set; }
        public int Province { get; set; }
        public int City { get; set; }
        public string Remark { get; set; } = string.Empty;
        public string Alipay { get; set; } = string.Empty;
        public string AlipayHolder { get; set; } = string.Empty;
        /// <summary>Token of the activation / password-reset mail.</summary>
        public string Authstr { get; set; } = string.Empty;
        /// <summary>
        /// AuthTime pairs with Authstr. It is a non-nullable DateTime, so it reads
        /// DateTime.MinValue until it is assigned.
        /// </summary>
        public DateTime AuthTime { get; set; }
        /// <summary>0 active, 1 waiting for activation, 2 password reset requested.</summary>
        public int AuthFlag { get; set; }
    }
}
