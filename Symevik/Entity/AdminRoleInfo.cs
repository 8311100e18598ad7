using System;

namespace Symevik.Entity
{
    /// <summary>
    /// A back-office admin group ([Symevik_AdminRole]); RankId is chosen by the admin when the group is created.
    /// </summary>
    [Serializable]
    public class AdminRoleInfo
    {
        public int RankId { get; set; }
        public string TypeName { get; set; } = string.Empty;
        /// <summary>Comma separated rights; "admin_allPower" grants everything.</summary>
        public string Powers { get; set; } = string.Empty;
        /// <summary>Greater than 0 for the built-in groups, which cannot be deleted.</summary>
        public int System { get; set; }

        /// <summary>True when Powers holds the given right.</summary>
        public bool this[string power]
        {
            get { return RoleInfo.HasPower(Powers, power); }
        }
    }
}
