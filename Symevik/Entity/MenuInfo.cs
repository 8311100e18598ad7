using System;

namespace Symevik.Entity
{
    /// <summary>
    /// A back-office menu entry ([Symevik_Menu]). Menu 1 is the root; its children are the sections of the left frame.
    /// GroupIds lists the admin groups (AdminRoleInfo.RankId) that see the entry; empty means every group.
    /// </summary>
    [Serializable]
    public class MenuInfo
    {
        public int MenuId { get; set; }
        public int ParentId { get; set; }
        public string MenuName { get; set; } = string.Empty;
        public string Url { get; set; } = string.Empty;
        public string Target { get; set; } = string.Empty;
        public string Style { get; set; } = string.Empty;
        public string Js { get; set; } = string.Empty;
        public string Image { get; set; } = string.Empty;
        public bool IsFolder { get; set; }
        public bool IsOpen { get; set; }
        public string KeyId { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public int SortId { get; set; }
        public int UserId { get; set; }
        public string GroupIds { get; set; } = string.Empty;
        public string RoleIds { get; set; } = string.Empty;
    }
}
