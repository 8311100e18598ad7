using System;

namespace Symevik.Entity
{
    /// <summary>
    /// An SMS gateway ([Symevik_SMSAPI]). ServiceUrl and SendParam may hold the tags {corpid}, {corppwd},
    /// {corpservice}, {mobile} and {content}; with a SendParam the request is a form POST of it, otherwise a GET
    /// of the URL. The send succeeded when the answer contains SendResult. Encoding is the gateway's charset.
    /// </summary>
    [Serializable]
    public class SMSAPIInfo
    {
        public int ApiId { get; set; }
        public string ApiName { get; set; } = string.Empty;
        public string ApiCode { get; set; } = string.Empty;
        public string ServiceUrl { get; set; } = string.Empty;
        public string SendParam { get; set; } = string.Empty;
        public string SendResult { get; set; } = string.Empty;
        public string Encoding { get; set; } = string.Empty;
        public int IsDefault { get; set; }
    }
}
