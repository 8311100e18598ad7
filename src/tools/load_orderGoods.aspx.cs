/*
 * Lists the logged-in user's receipt records for one EnumId value as an HTML checkbox list. Only
 * records that have no order yet are included. Each checkbox carries the weight, dimensions and
 * storage fee as attributes for the client function CheckGoods. Each label shows the tracking
 * number, goods name, weight and days since arrival. A missing EnumId or an empty result writes an
 * empty response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using Symevik.Core;
using Symevik.Common;
using Symevik.Entity;

namespace Symevik.WebSite.tools
{
    public partial class load_orderGoods : UserPage
    {
        protected StringBuilder html = new StringBuilder();
        private int enumId = SYMEVIKRequest.GetInt("e", 0);
        
        protected void Page_Load(object sender, EventArgs e)
        {
            if (! IsPostBack)
            {
                if (enumId > 0)
                {
                    // The filter keeps the current user's records that have OrderId at or below
                    // zero, IsPayed 2 and IsConfirmed 1, and that are not shipped, cancelled,
                    // finished or marked as a problem.
                    string whereStr = "[UserId] = " + userid + " AND [OrderId] <= 0 AND [IsPayed] = 2 AND [IsShipped] = 0 AND [IsConfirmed] = 1 AND [IsCenceled] = 0 AND [IsFinished] = 0 AND [IsProblem] = 0 AND [EnumId] = " + enumId;
                    IList<ReceiptInfo> receiptList = OrderCenter.GetReceipt(0, whereStr, "ORDER BY [OrderGoodsId] DESC");

                    if (receiptList.Count > 0)
                    {
                        html.Append("<ul>");
                        for (int i = 0; i < receiptList.Count; i++)
                        {
                            html.Append("<li>");
                            html.Append("<input id=\"og-" + receiptList[i].OrderGoodsId + "\" type=\"checkbox\" value=\"" + receiptList[i].OrderGoodsId + "\" rel=\"" + receiptList[i].Weight + "\" length=\"" + receiptList[i].Length + "\" w=\"" + receiptList[i].Width + "\" h=\"" + receiptList[i].Height + "\" custodialfee=\"" + receiptList[i].CustodialFee + "\" onclick=\"CheckGoods()\" />");
                            // Numbering starts at 1 from the loop index. The day count comes from
                            // GetDays applied to CustodialTime.
                            html.Append("<lable for=\"og-" + receiptList[i].OrderGoodsId + "\">" + (i + 1) + "：" + HttpUtility.HtmlEncode(receiptList[i].ShippingOrder) + " &nbsp; " + HttpUtility.HtmlEncode(receiptList[i].GoodsName) + " &nbsp; <span class=\"red\">" + receiptList[i].Weight + config.WeightUnit + "</span> &nbsp; 到货" + GetDays(receiptList[i].CustodialTime) + "天");
                            if (receiptList[i].CustodialFee > 0)
                            {
                                html.Append("（仓储费：" + Math.Round(receiptList[i].CustodialFee, 2) + "）");
                            }
                            html.Append("</li>");
                        }
                        html.Append("</ul>");
                    }
                }
                Response.Write(html.ToString());
            }
        }

        /// <summary>
        /// Turns a stored date string into whole days elapsed until now. An empty string gives N/A.
        /// Anything under one day, including a future date, shows as 1: a date 12 hours ago gives
        /// 1, and one 3 days ago gives 3. Text that cannot be parsed makes DateTime.Parse throw.
        /// </summary>
        private string GetDays(string date)
        {
            if (date == string.Empty)
            {
                return "N/A";
            }
            int d = (DateTime.Now - DateTime.Parse(date)).Days;
            if (d <= 0)
            {
                return "1";
            }
            return d.ToString();
        }
    }
}
