using System;

namespace Symevik.Entity
{
    /// <summary>
    /// A member group ([Symevik_Role]): discount, rebate and the notice rights ("mail", "message") in Powers.
    /// </summary>
    [Serializable]
    public class RoleInfo
    {
        public int RoleId { get; set; }
        public string RoleName { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public string Color { get; set; } = string.Empty;
        public string RoleAvatar { get; set; } = string.Empty;
        public int LowCredit { get; set; }
        public int LowGolden { get; set; }
        public int CheckRemark { get; set; }
        public int MaxRemarkLen { get; set; }
        public string AllowExt { get; set; } = string.Empty;
        public int MaxSize { get; set; }
        public int MaxSpace { get; set; }
        /// <summary>Price factor: 1 means no discount, 0.9 is 10% off.</summary>
        public decimal Discount { get; set; }
        public int Billing { get; set; }
        public int Subtract { get; set; }
        public int CheckType { get; set; }
        public int AllowReg { get; set; }
        /// <summary>Comma separated rights, e.g. "mail,message".</summary>
        public string Powers { get; set; } = string.Empty;
        public int IsMerchant { get; set; }
        /// <summary>Share of the profit paid back to the member (0.05 = 5%).</summary>
        public decimal Rebate { get; set; }
        /// <summary>Greater than 0 for the built-in groups, which cannot be deleted.</summary>
        public int System { get; set; }
        /// <summary>Number of members in the group (filled by the lists, not stored).</summary>
        public int UserCount { get; set; }

        /// <summary>True when Powers holds the given right.</summary>
        public bool this[string power]
        {
            get { return HasPower(Powers, power); }
        }

        internal static bool HasPower(string powers, string power)
        {
            if (string.IsNullOrEmpty(powers) || string.IsNullOrEmpty(power))
            {
                return false;
            }
            foreach (string p in powers.Split(','))
            {
                if (p.Trim() == power)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
