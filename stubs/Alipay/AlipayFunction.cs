// Stand-in for the signing helpers of the Alipay merchant kit, written from the callers in src/alipaydual
// and src/alidirect (shared by Com.Alipay and AlipayClass in this folder). It does the kit's real work:
// MD5 signature over the sorted parameters plus the partner key, the gateway form, and the notify_id check
// (service=notify_verify) sent over HTTP to the gateway. The gateway address is the appSettings value
// "AlipayGateway" of Web.config (on this machine a local stand-in); without it, Alipay's public gateway.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using Symevik.Config;
using Symevik.Core;
using Symevik.Entity;

namespace AlipayClass
{
    public static class AlipayFunction
    {
        /// <summary>The gateway address (without query), from appSettings "AlipayGateway".</summary>
        public static string GetGateway(string transport)
        {
            string gateway = ConfigurationManager.AppSettings["AlipayGateway"];
            if (!string.IsNullOrEmpty(gateway))
            {
                return gateway.TrimEnd('?');
            }
            return (transport == "http" ? "http" : "https") + "://mapi.alipay.com/gateway.do";
        }

        /// <summary>The enabled payment of the given gateway name (alipaydual, alipaydirect), or null.</summary>
        public static PaymentInfo GetPayment(string gatewayName)
        {
            return new Payments().GetOnlinePaymentByGateway(gatewayName);
        }

        /// <summary>The site address without its trailing slash.</summary>
        public static string GetWebUrl()
        {
            GeneralConfigInfo config = GeneralConfigs.GetConfig();
            return (config.WebUrl ?? string.Empty).TrimEnd('/');
        }

        /// <summary>The parameters that are signed: all but sign and sign_type, and none with an empty value.</summary>
        public static SortedDictionary<string, string> FilterPara(IDictionary<string, string> para)
        {
            SortedDictionary<string, string> result = new SortedDictionary<string, string>(StringComparer.Ordinal);
            foreach (KeyValuePair<string, string> item in para)
            {
                string name = item.Key == null ? string.Empty : item.Key.ToLowerInvariant();
                if (name != "sign" && name != "sign_type" && !string.IsNullOrEmpty(item.Value))
                {
                    result.Add(item.Key, item.Value);
                }
            }
            return result;
        }

        /// <summary>name=value pairs in key order joined with &amp;, values as they are.</summary>
        public static string CreateLinkString(IDictionary<string, string> para)
        {
            StringBuilder builder = new StringBuilder();
            foreach (KeyValuePair<string, string> item in para)
            {
                if (builder.Length > 0)
                {
                    builder.Append('&');
                }
                builder.Append(item.Key).Append('=').Append(item.Value);
            }
            return builder.ToString();
        }

        /// <summary>The signature of the parameters: lower-case hex MD5 of the link string followed by the key (sign type MD5).</summary>
        public static string BuildMysign(IDictionary<string, string> para, string key, string signType, string inputCharset)
        {
            string text = CreateLinkString(FilterPara(para)) + (key ?? string.Empty);
            return Md5(text, inputCharset);
        }

        public static string Md5(string text, string inputCharset)
        {
            Encoding encoding = Encoding.GetEncoding(string.IsNullOrEmpty(inputCharset) ? "utf-8" : inputCharset);
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(encoding.GetBytes(text));
                StringBuilder builder = new StringBuilder(32);
                foreach (byte b in hash)
                {
                    builder.Append(b.ToString("x2"));
                }
                return builder.ToString();
            }
        }

        /// <summary>
        /// Asks the gateway whether it sent the notice notify_id; its answer ("true" or "false") is returned
        /// as read. An empty notify_id or a failed call gives "false".
        /// </summary>
        public static string CheckNotifyId(string gateway, string partner, string notifyId)
        {
            if (string.IsNullOrEmpty(notifyId))
            {
                return "false";
            }
            string url = gateway + "?service=notify_verify&partner=" + HttpUtility.UrlEncode(partner ?? string.Empty)
                + "&notify_id=" + HttpUtility.UrlEncode(notifyId);
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";
                request.Timeout = 120000;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    return reader.ReadToEnd().Trim();
                }
            }
            catch (WebException)
            {
                return "false";
            }
        }

        /// <summary>
        /// The HTML form that sends the signed parameters to the gateway; with autoSubmit it posts itself,
        /// otherwise it shows a pay button.
        /// </summary>
        public static string BuildForm(string gateway, IDictionary<string, string> para, string key, string signType, string inputCharset, bool autoSubmit)
        {
            SortedDictionary<string, string> signed = FilterPara(para);
            signed.Add("sign", BuildMysign(signed, key, signType, inputCharset));
            signed.Add("sign_type", string.IsNullOrEmpty(signType) ? "MD5" : signType);

            StringBuilder html = new StringBuilder();
            html.Append("<form id=\"alipaysubmit\" name=\"alipaysubmit\" method=\"post\" action=\"")
                .Append(HttpUtility.HtmlAttributeEncode(gateway + "?_input_charset=" + inputCharset)).Append("\">");
            foreach (KeyValuePair<string, string> item in signed)
            {
                html.Append("<input type=\"hidden\" name=\"").Append(HttpUtility.HtmlAttributeEncode(item.Key))
                    .Append("\" value=\"").Append(HttpUtility.HtmlAttributeEncode(item.Value)).Append("\" />");
            }
            html.Append("<input type=\"submit\" value=\"确认付款\" />");
            html.Append("</form>");
            if (autoSubmit)
            {
                html.Append("<script type=\"text/javascript\">document.forms['alipaysubmit'].submit();</script>");
            }
            return html.ToString();
        }
    }
}
