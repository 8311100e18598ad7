using System;

namespace Symevik.Entity
{
    /// <summary>
    /// A private message ([Symevik_PrivateMessage]). Folder 0 inbox of MsgToId, 1 sent copy of MsgFromId,
    /// 4/5 system notices. NewIs is 1 while unread.
    /// </summary>
    [Serializable]
    public class PrivateMessageInfo
    {
        public int MessageId { get; set; }
        public string MsgFrom { get; set; } = string.Empty;
        public int MsgFromId { get; set; }
        public string MsgTo { get; set; } = string.Empty;
        public int MsgToId { get; set; }
        public int Folder { get; set; }
        public int NewIs { get; set; }
        public string Subject { get; set; } = string.Empty;
        public string Message { get; set; } = string.Empty;
        public string PostDateTime { get; set; } = string.Empty;
        public int ReplyId { get; set; }
    }
}
