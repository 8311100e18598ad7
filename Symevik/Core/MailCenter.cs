using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Web;
using Symevik.Config;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>
    /// Message templates ([Symevik_MailTemplate]; TemplateType 0 mail, 1 SMS) and the site's mails, sent with SmtpClient
    /// through the SMTP server of general.config. A mail is built from the template of its code; these tags are replaced in
    /// subject and body: {username} {email} {authstr} {orderno} {orderid} {remark} {goodsname} {shippingorder}
    /// {shippingname} {webtitle} {weburl} {time}.
    /// </summary>
    public class MailCenter
    {
        #region templates

        /// <summary>The templates of a type (0 mail, 1 SMS).</summary>
        public static IList<MailTemplateInfo> GetTemplate(int templateType)
        {
            return DbHelper.List<MailTemplateInfo>("SELECT * FROM " + DbHelper.Table("MailTemplate") + " WHERE [TemplateType]=@p0 ORDER BY [TemplateId]", templateType);
        }

        public static MailTemplateInfo GetTemplateById(int templateId)
        {
            return DbHelper.Single<MailTemplateInfo>("SELECT * FROM " + DbHelper.Table("MailTemplate") + " WHERE [TemplateId]=@p0", templateId);
        }

        /// <summary>The template of an event code and type, or null.</summary>
        internal static MailTemplateInfo GetTemplateByCode(string templateCode, int templateType)
        {
            return DbHelper.Single<MailTemplateInfo>("SELECT * FROM " + DbHelper.Table("MailTemplate") + " WHERE [TemplateCode]=@p0 AND [TemplateType]=@p1 ORDER BY [TemplateId] LIMIT 1",
                templateCode ?? string.Empty, templateType);
        }

        /// <summary>Adds a template and returns its id.</summary>
        public int CreateTemplate(MailTemplateInfo template)
        {
            template.TemplateId = DbHelper.Insert("MailTemplate", template, "TemplateId");
            return template.TemplateId;
        }

        /// <summary>Saves a template's subject and body (code, type, tags and description stay as they were created).</summary>
        public void UpdateTemplate(MailTemplateInfo template)
        {
            DbHelper.Execute("UPDATE " + DbHelper.Table("MailTemplate") + " SET [Subject]=@p0,[MsgBody]=@p1,[IsHtml]=@p2,[Priority]=@p3,[AddUser]=@p4,[UpTime]=@p5 WHERE [TemplateId]=@p6",
                template.Subject ?? string.Empty, template.MsgBody ?? string.Empty, template.IsHtml, template.Priority, template.AddUser ?? string.Empty,
                template.UpTime == DateTime.MinValue ? DateTime.Now : template.UpTime, template.TemplateId);
        }

        /// <summary>The values of the tags every message can use, plus the given ones.</summary>
        internal static Dictionary<string, string> Tags(string userName, string email)
        {
            GeneralConfigInfo config = GeneralConfigs.GetConfig();
            string webUrl = config.WebUrl ?? string.Empty;
            if (webUrl != string.Empty && !webUrl.EndsWith("/"))
            {
                webUrl += "/";
            }
            Dictionary<string, string> tags = new Dictionary<string, string>();
            tags["{username}"] = userName ?? string.Empty;
            tags["{email}"] = email ?? string.Empty;
            tags["{webtitle}"] = config.WebTitle ?? string.Empty;
            tags["{weburl}"] = webUrl;
            tags["{time}"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            return tags;
        }

        /// <summary>Replaces the tags (ignoring case) in a template text.</summary>
        internal static string ReplaceTags(string text, Dictionary<string, string> tags)
        {
            string result = text ?? string.Empty;
            foreach (KeyValuePair<string, string> tag in tags)
            {
                int at = result.IndexOf(tag.Key, StringComparison.OrdinalIgnoreCase);
                while (at >= 0)
                {
                    result = result.Substring(0, at) + tag.Value + result.Substring(at + tag.Key.Length);
                    at = result.IndexOf(tag.Key, at + tag.Value.Length, StringComparison.OrdinalIgnoreCase);
                }
            }
            return result;
        }

        #endregion

        #region sending

        /// <summary>Sends the mail template of the code to the address; false when there is no template, address or SMTP server, or sending failed.</summary>
        private static bool SendTemplate(string templateCode, Dictionary<string, string> tags, string email)
        {
            if (string.IsNullOrEmpty(email) || email.Trim() == string.Empty)
            {
                return false;
            }
            MailTemplateInfo template = GetTemplateByCode(templateCode, 0);
            if (template == null)
            {
                return false;
            }
            string subject = ReplaceTags(HttpUtility.HtmlDecode(template.Subject), tags);
            string body = ReplaceTags(HttpUtility.HtmlDecode(template.MsgBody), tags);
            return Send(new string[] { email.Trim() }, subject, body, template.IsHtml != 0);
        }

        /// <summary>Sends one mail to each address through the configured SMTP server; false if any failed.</summary>
        private static bool Send(IEnumerable<string> addresses, string subject, string body, bool isHtml)
        {
            GeneralConfigInfo config = GeneralConfigs.GetConfig();
            if (string.IsNullOrEmpty(config.SMTPHost))
            {
                return false;
            }
            string from = string.IsNullOrEmpty(config.SMTPMail) ? config.SMTPUserName : config.SMTPMail;
            string user = string.IsNullOrEmpty(config.SMTPUserName) ? from : config.SMTPUserName;
            bool ok = true;
            foreach (string to in addresses)
            {
                try
                {
                    Deliver(config.SMTPHost, config.SMTPPort, from, config.WebTitle, user, config.SMTPPassword, config.SMTPCheck == 1, to, subject, body, isHtml);
                }
                catch (Exception)
                {
                    ok = false;
                }
            }
            return ok;
        }

        /// <summary>Sends one mail; the host may carry its port ("smtp.example.com:587"), else port (25 when 0) is used. Throws on failure.</summary>
        private static void Deliver(string host, int port, string from, string fromName, string user, string password, bool authenticate,
            string to, string subject, string body, bool isHtml)
        {
            host = (host ?? string.Empty).Trim();
            int colon = host.LastIndexOf(':');
            if (colon > 0)
            {
                int hostPort;
                if (int.TryParse(host.Substring(colon + 1), out hostPort))
                {
                    port = hostPort;
                }
                host = host.Substring(0, colon);
            }
            using (MailMessage message = new MailMessage())
            {
                message.From = string.IsNullOrEmpty(fromName) ? new MailAddress(from) : new MailAddress(from, fromName, Encoding.UTF8);
                message.To.Add(to);
                message.Subject = subject ?? string.Empty;
                message.SubjectEncoding = Encoding.UTF8;
                message.Body = body ?? string.Empty;
                message.BodyEncoding = Encoding.UTF8;
                message.IsBodyHtml = isHtml;
                using (SmtpClient client = new SmtpClient(host, port > 0 ? port : 25))
                {
                    client.DeliveryMethod = SmtpDeliveryMethod.Network;
                    client.Timeout = 20000;
                    if (authenticate)
                    {
                        client.UseDefaultCredentials = false;
                        client.Credentials = new NetworkCredential(user, password);
                    }
                    client.Send(message);
                }
            }
        }

        /// <summary>
        /// Sends a test mail with the given server settings (the SMTP test of the settings page). userName is the SMTP
        /// login, the sender address when empty; the port is the one in the host text or general.config's. Throws when the
        /// mail cannot be sent.
        /// </summary>
        public void SendSMTPEMail(string host, string from, string password, string to, string subject, string body, string userName, bool authenticate)
        {
            Deliver(host, GeneralConfigs.GetConfig().SMTPPort, from, string.Empty, string.IsNullOrEmpty(userName) ? from : userName, password, authenticate,
                to, subject, body, true);
        }

        /// <summary>Sends the same mail to every address of the list.</summary>
        public void SendGroupMail(ArrayList addresses, string subject, string body)
        {
            List<string> list = new List<string>();
            foreach (object o in addresses)
            {
                if (o != null && o.ToString().Trim() != string.Empty)
                {
                    list.Add(o.ToString().Trim());
                }
            }
            Send(list, subject, body, true);
        }

        /// <summary>Mails the activation code of a new account (template "Active").</summary>
        public void SendActiveMail(string userName, string authstr, string email)
        {
            Dictionary<string, string> tags = Tags(userName, email);
            tags["{authstr}"] = authstr ?? string.Empty;
            SendTemplate("Active", tags, email);
        }

        /// <summary>Mails the welcome of a new account (template "Register").</summary>
        public void SendRegSuccessMail(string userName, string authstr, string email)
        {
            Dictionary<string, string> tags = Tags(userName, email);
            tags["{authstr}"] = authstr ?? string.Empty;
            SendTemplate("Register", tags, email);
        }

        /// <summary>Mails the password-reset link (template "ResetPassword"); 1 when sent, 0 otherwise.</summary>
        public int SendResetPasswordMail(string userName, string authstr, string email)
        {
            Dictionary<string, string> tags = Tags(userName, email);
            tags["{authstr}"] = authstr ?? string.Empty;
            return SendTemplate("ResetPassword", tags, email) ? 1 : 0;
        }

        private static Dictionary<string, string> OrderTags(string userName, string orderNo, string orderId, string remark, string email)
        {
            Dictionary<string, string> tags = Tags(userName, email);
            tags["{orderno}"] = orderNo ?? string.Empty;
            tags["{orderid}"] = orderId ?? string.Empty;
            tags["{remark}"] = remark ?? string.Empty;
            tags["{shippingorder}"] = orderNo ?? string.Empty;
            tags["{shippingname}"] = string.Empty;
            tags["{goodsname}"] = string.Empty;
            return tags;
        }

        /// <summary>Mails an order event by template code (OrderCreate, OrderPay, OrderProcess, GoodsNotify, ...).</summary>
        public void SendOrderMail(string templateCode, string userName, string orderNo, string orderId, string email)
        {
            SendTemplate(templateCode, OrderTags(userName, orderNo, orderId, string.Empty, email), email);
        }

        /// <summary>Mails a change of an order's state with its note (template "OrderProcess").</summary>
        public void SendProcessMail(string userName, string orderNo, string orderId, string remark, string email)
        {
            SendTemplate("OrderProcess", OrderTags(userName, orderNo, orderId, remark, email), email);
        }

        /// <summary>Mails the dispatch of an order (template "OrderShipping").</summary>
        public void SendShippingMail(string userName, string orderNo, string orderId, string remark, string email)
        {
            SendTemplate("OrderShipping", OrderTags(userName, orderNo, orderId, remark, email), email);
        }

        /// <summary>Mails the completion of an order (template "OrderFinish").</summary>
        public void SendFinishMail(string userName, string orderNo, string orderId, string remark, string email)
        {
            SendTemplate("OrderFinish", OrderTags(userName, orderNo, orderId, remark, email), email);
        }

        /// <summary>Mails that a parcel arrived at the warehouse (template "GoodsNotify").</summary>
        public void SendGoodsNotifyMail(string userName, string shippingOrder, string shippingName, string goodsName, string email)
        {
            Dictionary<string, string> tags = Tags(userName, email);
            tags["{shippingorder}"] = shippingOrder ?? string.Empty;
            tags["{shippingname}"] = shippingName ?? string.Empty;
            tags["{goodsname}"] = goodsName ?? string.Empty;
            tags["{orderno}"] = shippingOrder ?? string.Empty;
            SendTemplate("GoodsNotify", tags, email);
        }

        #endregion
    }
}
