/*
 * Writes HTML tracking history for one or more orders whose numbers arrive pipe-separated in
 * orderno. Each known order with log entries gets a table of its order log. With t=1 it also lists
 * each delivery that has a delivery number, showing the recipient, destination and track table.
 * Output is built in one shared StringBuilder that is written and cleared per order, so fragments
 * for several orders follow one another in the response.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Entity;
using Symevik.Core;
using Symevik.Common;
using System.Collections.Generic;
using System.Text;

namespace Symevik.WebSite.tools
{
    public class get_orderTrack : PageBase
    {
        /// <summary>
        /// This builder is shared across the order loop and cleared after each order's write, so no
        /// fragment is written twice.
        /// </summary>
        private StringBuilder html = new StringBuilder();
        private string orderNo = SYMEVIKRequest.GetString("orderno");
        private int typeId = SYMEVIKRequest.GetInt("t", 0);
        protected void Page_Load(object sender, EventArgs e)
        {
            if (orderNo != string.Empty)
            {
                // A value like "A1|B2" is handled as two orders. An unknown number adds nothing to
                // the output.
                string[] orders = orderNo.Split('|');
                foreach (string order in orders)
                {
                    int orderId = OrderCenter.GetOrderIdByOrderNo(order);
                    if (orderId > 0)
                    {
                        IList<OrderLogInfo> logs = OrderCenter.GetLogByOrderId(orderId);
                        // An order with no log entries is skipped entirely, delivery section
                        // included, because both the delivery lookup and the write sit inside this
                        // branch.
                        if (logs.Count > 0)
                        {
                            html.Append("<table class=\"orderTb\"><tr><th>处理时间</th><th>处理信息</th><th>操作人</th></tr>");
                            foreach (OrderLogInfo log in logs)
                            {
                                html.Append("<tr>");
                                // Each log row fills three columns: action time, remark and user
                                // name.
                                html.Append("<td>" + log.ActionTime + "</td><td style=\"width:400px;text-align:left\">" 
                                    + log.Remark + "</td><td>" + HttpUtility.HtmlEncode(log.UserName) + "</td>");
                                html.Append("</tr>");
                            }
                            html.Append("</table>");

                            if (typeId == 1)
                            {
                                // As in the delivery-number links, only deliveries with a
                                // non-empty delivery number are listed.
                                IList<DeliveryInfo> dilist = DeliveryCenter.GetDelivery(0, "[OrderId] = " + orderId + " AND [DeliveryNo] != ''", string.Empty);
                                if (dilist.Count > 0)
                                {
                                    html.Append("<h2 class=\"deliveryNo\">订单【" + HttpUtility.HtmlEncode(order) + "】拆分后的运单跟踪信息</h2>");
                                    html.Append("<div class=\"pd10\">");
                                    foreach (DeliveryInfo deliver in dilist)
                                    {
                                        html.Append("<h2>运单号：" + HttpUtility.HtmlEncode(deliver.DeliveryNo) + "</h2>\r\n");
                                        // Country, province and city pass through
                                        // AreaCenter.GetAreaName to get display names before
                                        // encoding.
                                        html.Append("<div style=\"color:#f60\">收件人：" + HttpUtility.HtmlEncode(deliver.ShipTo) + " 目的地：" + HttpUtility.HtmlEncode(AreaCenter.GetAreaName(deliver.Country)) + " " + HttpUtility.HtmlEncode(AreaCenter.GetAreaName(deliver.Province)) + " " + HttpUtility.HtmlEncode(AreaCenter.GetAreaName(deliver.City)) + " " + HttpUtility.HtmlEncode(deliver.Address) + "</div>");
                                        html.Append("<div>");
                                        // Single quotes in the number are doubled for the SQL
                                        // string literal, and a null number becomes an empty
                                        // string. For example, O'1 becomes O''1.
                                        IList<TrackInfo> tracklist = DeliveryCenter.GetTrack(0, "[DeliveryNo] = '" + (deliver.DeliveryNo ?? string.Empty).Replace("'", "''") + "'", "ORDER BY [TackId] ASC");
                                        if (tracklist.Count > 0)
                                        {
                                            html.Append("<table class=\"orderTb\"><tr><th>处理时间</th><th>处理信息</th><th>操作人</th></tr>");
                                            foreach (TrackInfo track in tracklist)
                                            {
                                                html.Append("<tr>");
                                                html.Append("<td>" + track.ActionTime + "</td><td style=\"width:400px;text-align:left\">" + track.Message + "</td><td>" + HttpUtility.HtmlEncode(track.Operator) + "</td>");
                                                html.Append("</tr>");
                                            }
                                            html.Append("</table>");
                                        }
                                        html.Append("</div>");
                                        html.Append("</div>");
                                    }
                                }
                            }
                            Response.Write(html.ToString());
                            // Setting Length to 0 clears the builder, so the next order starts
                            // from empty output.
                            html.Length = 0;
                        }
                    }
                }
            }
        }
    }
}
