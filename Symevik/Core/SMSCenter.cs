using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Web;
using Symevik.Common;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>
    /// SMS gateways ([Symevik_SMSAPI]), the accounts at them ([Symevik_SMS]) and the text messages sent through them.
    /// A text is built from the SMS template (MailTemplate, TemplateType 1) of its code and sent over HTTP to the default
    /// gateway as its ServiceUrl / SendParam describe (see SMSAPIInfo). The senders return the gateway's answer, or ""
    /// when nothing was sent.
    /// </summary>
    public class SMSCenter
    {
        #region accounts

        /// <summary>The accounts registered for a gateway.</summary>
        public static IList<SMSInfo> GetSMS(int apiId)
        {
            return DbHelper.List<SMSInfo>("SELECT * FROM " + DbHelper.Table("SMS") + " WHERE [ApiId]=@p0 ORDER BY [SMSId]", apiId);
        }

        public static SMSInfo GetSMSInfoById(int smsId)
        {
            return DbHelper.Single<SMSInfo>("SELECT * FROM " + DbHelper.Table("SMS") + " WHERE [SMSId]=@p0", smsId);
        }

        /// <summary>Adds an account and returns its id.</summary>
        public int CreateSMS(SMSInfo sms)
        {
            sms.SMSId = DbHelper.Insert("SMS", sms, "SMSId");
            return sms.SMSId;
        }

        /// <summary>Saves an account; an empty name (a locked field that did not post back) keeps the stored one.</summary>
        public void UpdateSMS(SMSInfo sms)
        {
            if (string.IsNullOrEmpty(sms.SMSName))
            {
                SMSInfo old = GetSMSInfoById(sms.SMSId);
                if (old != null)
                {
                    sms.SMSName = old.SMSName;
                }
            }
            DbHelper.Update("SMS", sms, "SMSId");
        }

        public void DeleteSMS(int smsId)
        {
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("SMS") + " WHERE [SMSId]=@p0", smsId);
        }

        #endregion

        #region gateways

        /// <summary>One page (0-based) of gateways.</summary>
        public static IList<SMSAPIInfo> GetSMSAPI(int pageIndex, int pageSize, string where, string order)
        {
            return DbHelper.Page<SMSAPIInfo>("SMSAPI", pageIndex, pageSize, where, order);
        }

        public static int GetSMSAPICount(string where)
        {
            return DbHelper.Count("SMSAPI", where);
        }

        public static SMSAPIInfo GetSMSAPIById(int apiId)
        {
            return DbHelper.Single<SMSAPIInfo>("SELECT * FROM " + DbHelper.Table("SMSAPI") + " WHERE [ApiId]=@p0", apiId);
        }

        /// <summary>Adds a gateway and returns its id; a new default gateway replaces the old default.</summary>
        public int CreateSMSAPI(SMSAPIInfo api)
        {
            api.ApiId = DbHelper.Insert("SMSAPI", api, "ApiId");
            KeepOneDefault(api);
            return api.ApiId;
        }

        /// <summary>Saves a gateway; a default gateway replaces the old default.</summary>
        public void UpdateSMSAPI(SMSAPIInfo api)
        {
            DbHelper.Update("SMSAPI", api, "ApiId");
            KeepOneDefault(api);
        }

        private static void KeepOneDefault(SMSAPIInfo api)
        {
            if (api.ApiId > 0 && api.IsDefault == 1)
            {
                DbHelper.Execute("UPDATE " + DbHelper.Table("SMSAPI") + " SET [IsDefault]=0 WHERE [ApiId]<>@p0", api.ApiId);
            }
        }

        /// <summary>Deletes the gateways of a comma separated id list.</summary>
        public void DeleteSMSAPI(string ids)
        {
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("SMSAPI") + " WHERE [ApiId] IN (" + Utils.GetIdList(ids) + ")");
        }

        #endregion

        #region sending

        /// <summary>Texts that a parcel arrived at the warehouse (SMS template "GoodsNotify").</summary>
        public string SendGoodsNotifyMail(string userName, string shippingOrder, string shippingName, string goodsName, string mobile)
        {
            Dictionary<string, string> tags = MailCenter.Tags(userName, string.Empty);
            tags["{shippingorder}"] = shippingOrder ?? string.Empty;
            tags["{shippingname}"] = shippingName ?? string.Empty;
            tags["{goodsname}"] = goodsName ?? string.Empty;
            tags["{orderno}"] = shippingOrder ?? string.Empty;
            return SendTemplate("GoodsNotify", tags, mobile);
        }

        /// <summary>Texts a change of an order's state with its note (SMS template "OrderProcess").</summary>
        public string SendProcessMail(string userName, string orderNo, string orderId, string remark, string mobile)
        {
            Dictionary<string, string> tags = MailCenter.Tags(userName, string.Empty);
            tags["{orderno}"] = orderNo ?? string.Empty;
            tags["{orderid}"] = orderId ?? string.Empty;
            tags["{remark}"] = remark ?? string.Empty;
            return SendTemplate("OrderProcess", tags, mobile);
        }

        private static string SendTemplate(string templateCode, Dictionary<string, string> tags, string mobile)
        {
            if (string.IsNullOrEmpty(mobile) || mobile.Trim() == string.Empty)
            {
                return string.Empty;
            }
            MailTemplateInfo template = MailCenter.GetTemplateByCode(templateCode, 1);
            if (template == null)
            {
                return string.Empty;
            }
            return Send(mobile.Trim(), MailCenter.ReplaceTags(template.MsgBody, tags));
        }

        /// <summary>Sends a text through the default gateway with its account; the gateway's answer, or "" on failure.</summary>
        private static string Send(string mobile, string content)
        {
            SMSAPIInfo api = DbHelper.Single<SMSAPIInfo>("SELECT * FROM " + DbHelper.Table("SMSAPI") + " ORDER BY [IsDefault] DESC,[ApiId] LIMIT 1");
            if (api == null || string.IsNullOrEmpty(api.ServiceUrl))
            {
                return string.Empty;
            }
            SMSInfo account = DbHelper.Single<SMSInfo>("SELECT * FROM " + DbHelper.Table("SMS") + " ORDER BY ([ApiId]=@p0) DESC,[SMSId] LIMIT 1", api.ApiId) ?? new SMSInfo();
            foreach (string word in (account.Filter ?? string.Empty).Split(new char[] { '|', ',', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (word.Trim() != string.Empty)
                {
                    content = content.Replace(word.Trim(), string.Empty);
                }
            }

            Encoding encoding = Encoding.UTF8;
            if (!string.IsNullOrEmpty(api.Encoding))
            {
                try
                {
                    encoding = Encoding.GetEncoding(api.Encoding.Trim());
                }
                catch (ArgumentException)
                {
                    encoding = Encoding.UTF8;
                }
            }
            Dictionary<string, string> values = new Dictionary<string, string>();
            values["{corpid}"] = HttpUtility.UrlEncode(account.CorpId ?? string.Empty, encoding);
            values["{corppwd}"] = HttpUtility.UrlEncode(account.CorpPwd ?? string.Empty, encoding);
            values["{corpservice}"] = HttpUtility.UrlEncode(account.CorpService ?? string.Empty, encoding);
            values["{mobile}"] = HttpUtility.UrlEncode(mobile, encoding);
            values["{content}"] = HttpUtility.UrlEncode(content, encoding);

            string answer;
            try
            {
                using (TimedWebClient client = new TimedWebClient())
                {
                    client.Encoding = encoding;
                    string url = MailCenter.ReplaceTags(api.ServiceUrl.Trim(), values);
                    if (!string.IsNullOrEmpty(api.SendParam) && api.SendParam.Trim() != string.Empty)
                    {
                        client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                        answer = client.UploadString(url, "POST", MailCenter.ReplaceTags(api.SendParam.Trim(), values));
                    }
                    else
                    {
                        answer = client.DownloadString(url);
                    }
                }
            }
            catch (WebException)
            {
                return string.Empty;
            }
            catch (UriFormatException)
            {
                return string.Empty;
            }
            catch (NotSupportedException)
            {
                return string.Empty;
            }
            answer = (answer ?? string.Empty).Trim();
            if (!string.IsNullOrEmpty(api.SendResult) && answer.IndexOf(api.SendResult.Trim(), StringComparison.OrdinalIgnoreCase) < 0)
            {
                return string.Empty;
            }
            return answer == string.Empty ? "OK" : answer;
        }

        /// <summary>A WebClient that gives up after 15 seconds.</summary>
        private class TimedWebClient : WebClient
        {
            protected override WebRequest GetWebRequest(Uri address)
            {
                WebRequest request = base.GetWebRequest(address);
                request.Timeout = 15000;
                return request;
            }
        }

        #endregion
    }
}
