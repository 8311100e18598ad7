using System;

namespace Symevik.Entity
{
    /// <summary>A reply to a question or complaint, by its author or by the staff (table AskAnswer).</summary>
    [Serializable]
    public class AskAnswerInfo
    {
        public int AnswerId { get; set; }
        public int AskId { get; set; }
        public int AddUser { get; set; }
        public string AddUserName { get; set; } = string.Empty;
        public string Message { get; set; } = string.Empty;
        public string Attach { get; set; } = string.Empty;
        public bool IsAdmin { get; set; }
        public bool IsRead { get; set; }
        public DateTime AddTime { get; set; }
    }
}
