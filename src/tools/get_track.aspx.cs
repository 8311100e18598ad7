/*
 * Answers a tracking lookup for the "delivery" request value and writes either an HTML fragment or
 * a short text message directly to the response. With t=1 the value is treated as an order number
 * and local track rows are listed. Otherwise it is looked up as a delivery number: deliveries
 * without a partner also list local track rows. Partner deliveries fetch the partner's tracking
 * page over HTTP, through GetPage or, for partner code HT, a WebClient GET. Fields are pulled from
 * that page with regular expressions stored on the partner record, and filter words for the
 * "track" module are replaced before the fragment is written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Net;
using System.IO;
using System.Text.RegularExpressions;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Common;

namespace Symevik.WebSite.tools
{
    public partial class get_track : PageBase
    {
        /// <summary>
        /// Buffer that every branch of Page_Load appends to. ASP.NET builds a new page instance per
        /// request, so it starts empty each time.
        /// </summary>
        private StringBuilder html = new StringBuilder();
        /// <summary>
        /// Field initializers read the request values once, when the page object is constructed and
        /// before Page_Load runs.
        /// </summary>
        private string no = SYMEVIKRequest.GetString("delivery");
        /// <summary>
        /// t selects the lookup mode. A value of 1 means order number; 0 (the default) or any other
        /// value means delivery number.
        /// </summary>
        private int type = SYMEVIKRequest.GetInt("t", 0);

        protected void Page_Load(object sender, EventArgs e)
        {
            // On postbacks, or when no delivery value was supplied, this handler writes nothing.
            if (!IsPostBack && no != string.Empty)
            {
                switch (type)
                {
                    case 1:
                        // The value goes through Utils.CleanInput and is quoted as a string
                        // literal inside the WHERE fragment passed to GetTrack.
                        string whereStr = "[OrderNo] = '" + Utils.CleanInput(no) + "'";
                        IList<TrackInfo> orderList = DeliveryCenter.GetTrack(0, whereStr, "ORDER BY [TackId] ASC");
                        // An empty result writes the plain not-found text instead of an empty
                        // table.
                        if (orderList.Count > 0)
                        {
                            html.Append("<table class=\"orderTb\"><tr><th>处理时间</th><th>处理信息</th><th>操作人</th></tr>");
                            foreach (TrackInfo orderModel in orderList)
                            {
                                html.Append("<tr>");
                                // Each row has three cells: action time, message and operator. The
                                // message cell is fixed at 400px and left-aligned.
                                html.Append("<td>" + orderModel.ActionTime + "</td><td style=\"width:400px;text-align:left\">" + orderModel.Message + "</td><td>" + orderModel.Operator + "</td>");
                                html.Append("</tr>");
                            }
                            html.Append("</table>");
                            Response.Write(html.ToString());
                        }
                        else
                        {
                            Response.Write("未能查询到该运单记录！");
                        }
                        break;
                    default:
                        // Any t other than 1, including the default 0, looks the value up as a
                        // delivery number.
                        DeliveryInfo deliveryInfo = DeliveryCenter.GetDeliveryByDeliveryNo(no);
                        if (deliveryInfo != null)
                        {
                            // A PartnerId of zero or below means the delivery is tracked locally.
                            // Rows are keyed by DeliveryNo instead of OrderNo and use the same
                            // table layout as case 1.
                            if (deliveryInfo.PartnerId <= 0)
                            {
                                string deliveryWhereStr = "[DeliveryNo] = '" + Utils.CleanInput(no) + "'";
                                IList<TrackInfo> trackList = DeliveryCenter.GetTrack(0, deliveryWhereStr, "ORDER BY [TackId] ASC");
                                if (trackList.Count > 0)
                                {
                                    html.Append("<table class=\"orderTb\"><tr><th>处理时间</th><th>处理信息</th><th>操作人</th></tr>");
                                    foreach (TrackInfo trackInfo in trackList)
                                    {
                                        html.Append("<tr>");
                                        html.Append("<td>" + trackInfo.ActionTime + "</td><td style=\"width:400px;text-align:left\">" + trackInfo.Message + "</td><td>" + trackInfo.Operator + "</td>");
                                        html.Append("</tr>");
                                    }
                                    html.Append("</table>");
                                    Response.Write(html.ToString());
                                }
                                else
                                {
                                    Response.Write("未能查询到该运单记录！");
                                }
                            }
                            else
                            {
                                #region 获取合作商家
                                // The partner record supplies the URL, the parameter template, the
                                // HTTP method, the encoding and every regex pattern used below.
                                PartnerInfo partner = PartnerCenter.GetPartnerById(deliveryInfo.PartnerId);
                                #endregion

                                if (partner != null)
                                {
                                    // Cookie receives GetPage's err out value: empty on success,
                                    // or the exception message on failure, in which case page is
                                    // an empty string.
                                    string Cookie = "";
                                    string page = string.Empty;

                                    // For partners other than HT, ActionUrl and ParamList are
                                    // URL-decoded. ParamList is then used as a format template
                                    // whose {0} is filled with the delivery's PartnerNo, and the
                                    // result is sent by GetPage with the partner's trimmed method
                                    // and encoding.
                                    if (partner.PartnerCode != "HT")
                                    {
                                        page = GetPage(Server.UrlDecode(partner.ActionUrl), string.Format(Server.UrlDecode(partner.ParamList), deliveryInfo.PartnerNo), partner.Method.Trim(), partner.Encoding.Trim(), out Cookie);
                                    }
                                    else
                                    {
                                        // HT partners use a GET instead: the formatted ParamList
                                        // becomes the query string, with {0} = PartnerNo and {1} =
                                        // the last four characters of Tel. For example, Tel
                                        // "13800001234" gives "1234".
                                        Uri uri = new Uri(Server.UrlDecode(partner.ActionUrl) + "?" + string.Format(Server.UrlDecode(partner.ParamList), deliveryInfo.PartnerNo, deliveryInfo.Tel.Substring(deliveryInfo.Tel.Length - 4)));
                                        using (WebClient wc = new WebClient())
                                        {
                                            // A fixed browser-style user-agent header is sent with
                                            // the HT request.
                                            wc.Headers.Add("user-agent", "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705;)");
                                            using (Stream resultStream = wc.OpenRead(uri))
                                            using (System.IO.StreamReader sr = new System.IO.StreamReader(resultStream, System.Text.Encoding.GetEncoding(partner.Encoding.Trim())))
                                            {
                                                // The body is decoded with the partner's trimmed
                                                // Encoding name, which must be a name
                                                // Encoding.GetEncoding recognises.
                                                page = sr.ReadToEnd();
                                            }
                                        }
                                    }

                                    // Summary block. Each optional pattern adds one span only when
                                    // the pattern is non-empty and matches. Only the first match
                                    // is used, and its value is read from a named group (from, to,
                                    // quantity, status, time or sign). If the pattern lacks that
                                    // group, Groups returns an unsuccessful group and the span
                                    // shows an empty value.
                                    html.Append("<div class=\"delivery_info\">");
                                    Regex reg = null;

                                    if (partner.FromWhere != string.Empty)
                                    {
                                        // Patterns pass through Utils.HtmlDecode before they are
                                        // compiled, with case-insensitive matching.
                                        reg = new Regex(Utils.HtmlDecode(partner.FromWhere), RegexOptions.IgnoreCase | RegexOptions.Compiled);
                                        Match regMatch = reg.Match(page);
                                        if (regMatch.Success)
                                        {
                                            // Captured values are HTML-encoded before they are
                                            // placed in the span.
                                            html.Append("<span>始发地：" + HttpUtility.HtmlEncode(regMatch.Groups["from"].ToString()) + "</span>");
                                        }
                                    }

                                    if (partner.ToWhere != string.Empty)
                                    {
                                        reg = new Regex(Utils.HtmlDecode(partner.ToWhere), RegexOptions.IgnoreCase | RegexOptions.Compiled);
                                        Match regMatch = reg.Match(page);
                                        if (regMatch.Success)
                                        {
                                            html.Append("<span>目的地：" + HttpUtility.HtmlEncode(regMatch.Groups["to"].ToString()) + "</span>");
                                        }
                                    }

                                    if (partner.Quantity != string.Empty)
                                    {
                                        reg = new Regex(Utils.HtmlDecode(partner.Quantity), RegexOptions.IgnoreCase | RegexOptions.Compiled);
                                        Match regMatch = reg.Match(page);
                                        if (regMatch.Success)
                                        {
                                            html.Append("<span>件数：" + HttpUtility.HtmlEncode(regMatch.Groups["quantity"].ToString()) + "</span>");
                                        }
                                    }

                                    // For HT, Status and Delivery are skipped here because the HT
                                    // table further down reads them differently: the time group
                                    // from Delivery and the track group from Status.
                                    if (partner.Status != string.Empty && partner.PartnerCode != "HT")
                                    {
                                        reg = new Regex(Utils.HtmlDecode(partner.Status), RegexOptions.IgnoreCase | RegexOptions.Compiled);
                                        Match regMatch = reg.Match(page);
                                        if (regMatch.Success)
                                        {
                                            html.Append("<span>状态：" + HttpUtility.HtmlEncode(regMatch.Groups["status"].ToString()) + "</span>");
                                        }
                                    }

                                    if (partner.Delivery != string.Empty && partner.PartnerCode != "HT")
                                    {
                                        reg = new Regex(Utils.HtmlDecode(partner.Delivery), RegexOptions.IgnoreCase | RegexOptions.Compiled);
                                        Match regMatch = reg.Match(page);
                                        if (regMatch.Success)
                                        {
                                            html.Append("<span>到达时间：" + HttpUtility.HtmlEncode(regMatch.Groups["time"].ToString()) + "</span>");
                                        }
                                    }

                                    if (partner.Signed != string.Empty)
                                    {
                                        reg = new Regex(Utils.HtmlDecode(partner.Signed), RegexOptions.IgnoreCase | RegexOptions.Compiled);
                                        Match regMatch = reg.Match(page);
                                        if (regMatch.Success)
                                        {
                                            html.Append("<span>签收人：" + HttpUtility.HtmlEncode(regMatch.Groups["sign"].ToString()) + "</span>");
                                        }
                                    }
                                    // The summary div is always closed and written, even when no
                                    // span was added.
                                    html.Append("</div>");

                                    // For non-HT partners, the ItemList pattern must define date,
                                    // area and status groups. Each match becomes one table row in
                                    // page order, and no matches leaves a header-only table.
                                    if (partner.PartnerCode != "HT")
                                    {
                                        reg = new Regex(Utils.HtmlDecode(partner.ItemList), RegexOptions.IgnoreCase | RegexOptions.Compiled);
                                        html.Append("<table class=\"orderTb\"><tr><th>处理时间</th><th>服务地点</th><th>详细内容</th></tr>");
                                        foreach (Match match in reg.Matches(page))
                                        {
                                            html.Append("<tr>");
                                            html.Append("<td>" + HttpUtility.HtmlEncode(match.Groups["date"].ToString()) + "</td><td>" + HttpUtility.HtmlEncode(match.Groups["area"].ToString()) + "</td><td style=\"width:400px;text-align:left\">" + HttpUtility.HtmlEncode(match.Groups["status"].ToString()) + "</td>");
                                            html.Append("</tr>");
                                        }
                                        html.Append("</table>");
                                    }
                                    else
                                    {
                                        // For HT partners, the Delivery pattern's time group fills
                                        // the shipping-date row. The Status pattern is tried for
                                        // its track group only after that match succeeds;
                                        // otherwise a no-information text replaces the table.
                                        reg = new Regex(Utils.HtmlDecode(partner.Delivery), RegexOptions.IgnoreCase | RegexOptions.Compiled);
                                        Match regMatch = reg.Match(page);
                                        if (regMatch.Success)
                                        {
                                            html.Append("<table class=\"orderTb\"><tr><th>发货日期</th><td>" + HttpUtility.HtmlEncode(regMatch.Groups["time"].ToString()) + "</td></tr>");
                                            
                                            reg = new Regex(Utils.HtmlDecode(partner.Status), RegexOptions.IgnoreCase | RegexOptions.Compiled);
                                            regMatch = reg.Match(page);
                                            if (regMatch.Success)
                                            {
                                                html.Append("<tr><th>状态：</th><td>" + HttpUtility.HtmlEncode(regMatch.Groups["track"].ToString()) + "</td></tr>");
                                            }
                                            html.Append("</table>");
                                        }
                                        else
                                        {
                                            html.Append("暂无运单查询信息");
                                        }
                                    }

                                    //过滤内容
                                    IList<FilterWordsInfo> filterwodsList = FilterWordsCenter.GetFilterWords(0, "[Module] = 'track'", string.Empty);
                                    // Replacement runs over the whole built fragment, tags
                                    // included, and only on this partner branch. Locally tracked
                                    // results are written without filtering.
                                    foreach (FilterWordsInfo filterwordsInfo in filterwodsList)
                                    {
                                        // FilterWords is a comma-separated list with empty entries
                                        // dropped. Each word is replaced everywhere by the same
                                        // ReplaceWords, in list order, so a later word can match
                                        // text produced by an earlier replacement. For example,
                                        // "ab,b" with ReplaceWords "x" turns "abb" into "xx".
                                        string[] wordsArr = filterwordsInfo.FilterWords.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                        foreach (string s in wordsArr)
                                        {
                                            html.Replace(s, filterwordsInfo.ReplaceWords);
                                        }
                                    }

                                    Response.Write(html.ToString());
                                }
                                else
                                {
                                    // A PartnerId with no matching partner record writes this
                                    // message.
                                    Response.Write("合作商家不存在！");
                                }
                            }
                        }
                        else
                        {
                            // This is the only message that echoes the requested value, and it
                            // HTML-encodes it first.
                            Response.Write("运单" + Server.HtmlEncode(no) + "不存在！");
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// GetPage
        /// </summary>
        /// <param name="url"></param>
        /// <param name="postData"></param>
        /// <param name="err"></param>
        /// <returns></returns>
        public static string GetPage(string url, string postData, string method, string encodeType, out string err)
        {
            // Sends postData, encoded with encodeType, as a form-urlencoded body using the given
            // method, follows redirects, and returns the whole response decoded with the same
            // encoding. Any exception inside the try is caught: err gets its message and the
            // result is an empty string. On success err is empty.
            Stream outstream = null;
            Stream instream = null;
            StreamReader sr = null;
            HttpWebResponse response = null;
            HttpWebRequest request = null;
            // This one encoding serves both the request body and the response text. An unknown
            // encodeType throws here, before the try, so that error reaches the caller instead of
            // err.
            Encoding encoding = Encoding.GetEncoding(encodeType);
            byte[] data = encoding.GetBytes(postData);

            try
            {
                request = WebRequest.Create(url) as HttpWebRequest;
                // A fresh CookieContainer per call lets cookies set during redirects travel within
                // this request, but none carry over between calls.
                CookieContainer cookieContainer = new CookieContainer();
                request.CookieContainer = cookieContainer;
                request.AllowAutoRedirect = true;
                request.Method = method;
                request.ContentType = "application/x-www-form-urlencoded";
                // ContentLength is the byte count after encoding. For example, "id=5" in a
                // single-byte encoding is 4 bytes.
                request.ContentLength = data.Length;
                outstream = request.GetRequestStream();
                outstream.Write(data, 0, data.Length);
                // The request stream is written and closed before GetResponse is called.
                outstream.Close();

                // A non-success status makes GetResponse throw WebException, which the catch turns
                // into an empty result.
                response = request.GetResponse() as HttpWebResponse;

                instream = response.GetResponseStream();
                sr = new StreamReader(instream, encoding);
                string content = sr.ReadToEnd();
                err = string.Empty;
                return content;
            }
            catch (Exception ex)
            {
                err = ex.Message;
                return string.Empty;
            }
            finally
            {
                // The reader, the response stream and the response are closed whatever the
                // outcome.
                if (sr != null) sr.Close();
                if (instream != null) instream.Close();
                if (response != null) response.Close();
            }
        }

    }
}
