using System;

namespace Symevik.Entity
{
    /// <summary>A visitor's question ([Symevik_Consultation]) about a goods item (ItemId) or the site (ItemId 0), with the reply.</summary>
    [Serializable]
    public class ConsultationInfo
    {
        public int CommentId { get; set; }
        public int ItemId { get; set; }
        public int TypeId { get; set; }
        public int UserId { get; set; }
        public string UserIp { get; set; } = string.Empty;
        public string Title { get; set; } = string.Empty;
        public string Message { get; set; } = string.Empty;
        /// <summary>"yyyy-MM-dd HH:mm:ss".</summary>
        public string AddTime { get; set; } = string.Empty;
        public bool Reply { get; set; }
        public string ReplyMessage { get; set; } = string.Empty;
        public string ReplyTime { get; set; } = string.Empty;
    }
}
