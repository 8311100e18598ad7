/*
 * Holds one member account row as plain settable properties. Every string property starts as an
 * empty string rather than null, so a new instance can be read, compared or concatenated before it
 * is filled. Numbers start at zero and dates start at DateTime.MinValue until they are assigned.
 * UserInfo builds on this class with the profile fields.
 */
using System;

namespace Symevik.Entity
{
    /// <summary>
    /// A member's account row: the columns of [Symevik_User] (name, password hash, mail, role, balances, codes).
    /// </summary>
    [Serializable]
    public class ShortUserInfo
    {
        public int UserId { get; set; }
        public string UserName { get; set; } = string.Empty;
        /// <summary>The stored password: Utils.SHA256 of the plain text.</summary>
        public string Password { get; set; } = string.Empty;
        public string Email { get; set; } = string.Empty;
        public int RoleId { get; set; }
        public int Status { get; set; }
        public int TypeId { get; set; }
        public int Gender { get; set; }
        /// <summary>
        /// Birthday is a non-nullable DateTime, so an unset birthday reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime Birthday { get; set; }
        public string Ask { get; set; } = string.Empty;
        public string Ansower { get; set; } = string.Empty;
        public string Mobile { get; set; } = string.Empty;
        public string FirstName { get; set; } = string.Empty;
        public string LastName { get; set; } = string.Empty;
        public string StorageNo { get; set; } = string.Empty;
        public string CodeNo { get; set; } = string.Empty;
        public int Refencer { get; set; }
        /// <summary>
        /// UserMoney and FrozenMoeny are decimal but AdvancePayment is double, so arithmetic that
        /// mixes them needs an explicit conversion.
        /// </summary>
        public decimal UserMoney { get; set; }
        public decimal FrozenMoeny { get; set; }
        public double AdvancePayment { get; set; }
        public int CreditLine { get; set; }
        public int PayPoints { get; set; }
        public int Score { get; set; }
        public DateTime JoinDate { get; set; }
        public DateTime LastLog { get; set; }
        public string LastIp { get; set; } = string.Empty;
        public string RegIP { get; set; } = string.Empty;
        public int LogTimes { get; set; }
        public bool NewPM { get; set; }
        public int NewPMCount { get; set; }
        public int PMSound { get; set; }
        public bool HideEmail { get; set; }
        public bool NewsLetter { get; set; }
    }
}
