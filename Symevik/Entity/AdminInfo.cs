using System;

namespace Symevik.Entity
{
    /// <summary>
    /// A back-office administrator ([Symevik_Admin]); AdminName is also the name of the member account it logs in with.
    /// </summary>
    [Serializable]
    public class AdminInfo
    {
        public int AdminId { get; set; }
        public string AdminName { get; set; } = string.Empty;
        /// <summary>The stored password: Utils.SHA256 of the plain text.</summary>
        public string Password { get; set; } = string.Empty;
        public int AdminRoleId { get; set; }
        public string AuthorName { get; set; } = string.Empty;
        public string RealName { get; set; } = string.Empty;
        public string Email { get; set; } = string.Empty;
        /// <summary>Comma separated category ids the admin may manage.</summary>
        public string Categories { get; set; } = string.Empty;
        public string SequCode { get; set; } = string.Empty;
        /// <summary>1 when the admin is offered to members as their service contact.</summary>
        public int IsShow { get; set; }
        public string LastIp { get; set; } = string.Empty;
        public DateTime LastTime { get; set; }
        public int LoginTimes { get; set; }
    }
}
