using System;

namespace Symevik.Entity
{
    /// <summary>
    /// A message template ([Symevik_MailTemplate]): TemplateType 0 mail, 1 SMS; TemplateCode names the event
    /// (Register, Active, ResetPassword, OrderCreate, OrderPay, OrderProcess, OrderShipping, OrderFinish, GoodsNotify).
    /// Subject and MsgBody carry tags such as {username}, {orderno}, {remark} (see Tags).
    /// </summary>
    [Serializable]
    public class MailTemplateInfo
    {
        public int TemplateId { get; set; }
        public string TemplateCode { get; set; } = string.Empty;
        public int TemplateType { get; set; }
        public string MailDesc { get; set; } = string.Empty;
        public string Subject { get; set; } = string.Empty;
        public string MsgBody { get; set; } = string.Empty;
        public string Tags { get; set; } = string.Empty;
        public int IsHtml { get; set; }
        public int MailTo { get; set; }
        public int Priority { get; set; }
        public string AddUser { get; set; } = string.Empty;
        public string AddTime { get; set; } = string.Empty;
        public string LastPost { get; set; } = string.Empty;
        public DateTime UpTime { get; set; }
    }
}
