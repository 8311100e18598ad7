using System;

namespace Symevik.Entity
{
    /// <summary>
    /// An SMS account at a gateway ([Symevik_SMS]). Filter lists words (separated by "|" or ",") removed from texts.
    /// </summary>
    [Serializable]
    public class SMSInfo
    {
        public int SMSId { get; set; }
        public string SMSName { get; set; } = string.Empty;
        public int ApiId { get; set; }
        public string CorpId { get; set; } = string.Empty;
        public string CorpPwd { get; set; } = string.Empty;
        public string CorpService { get; set; } = string.Empty;
        public string Filter { get; set; } = string.Empty;
    }
}
