using System;

namespace Symevik.Entity
{
    /// <summary>
    /// One right of an admin group on one object ([Symevik_AdminRolePriv]), e.g. RoleId 2, Priv "edit", Field "catid", Value "12".
    /// </summary>
    [Serializable]
    public class AdminRolePriv
    {
        public int RoleId { get; set; }
        public string Priv { get; set; } = string.Empty;
        public string Field { get; set; } = string.Empty;
        public string Value { get; set; } = string.Empty;
    }
}
