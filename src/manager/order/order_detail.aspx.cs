/*
 * Shows one order to an admin: the payment time and remark from its first ORDERPAY log, its goods
 * receipts, its full log, and one HTML table row per delivery gathered in html. The order id comes
 * from the orderid query value. A zero or unknown id redirects to admin_order.aspx. All loading
 * runs only on the first request and ends with a page-wide DataBind, after the fields are filled.
 * GetOrderType turns a model id into a bracketed label.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Entity;
using Symevik.Common;
using Symevik.Core;
using System.Text;

namespace Symevik.WebSite.manager.order
{
    public partial class order_detail : AdminPage
    {
        protected OrderInfo orderInfo = null;
        protected OrderLogInfo logInfo = null;
        /// <summary>
        /// Read when the page object is built, before Page_Load; it falls back to 0, which the load
        /// treats as no order.
        /// </summary>
        protected int orderId = SYMEVIKRequest.GetInt("orderid", 0);
        protected StringBuilder html = new StringBuilder();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (orderId > 0)
                {
                    orderInfo = OrderCenter.GetOrderById(orderId);
                    if (orderInfo == null)
                    {
                        Response.Redirect("admin_order.aspx");
                        return;
                    }

                    // First() throws when no log has the ORDERPAY code; the empty catch leaves
                    // logInfo null, so the N/A branch below runs.
                    try { logInfo = OrderCenter.GetLogByOrderId(orderId).Where(p => p.ActionCode == "ORDERPAY").First(); }
                    catch { }

                    if (logInfo != null)
                    {
                        payTime.Text = logInfo.ActionTime;
                        payInfo.Text = logInfo.Remark;
                    }
                    else
                    {
                        payTime.Text = "N/A";
                        payInfo.Text = "N/A";
                    }

                    // Goods receipt lines for this order only, newest line first.
                    cgv.DataSource = OrderCenter.GetReceipt(0, 1000, "[OrderId] = " + orderId, "ORDER BY [OrderGoodsId] DESC");
                    cgv.DataBind();

                    LogView.DataSource = OrderCenter.GetLogByOrderId(orderId);
                    LogView.DataBind();

                    var deliveries = DeliveryCenter.GetDelivery(0, "[OrderId] = " + orderId, "");
                    foreach (var item in deliveries)
                    {
                        html.Append("<tr>");
                        html.Append("<th>发货单号：</th>");
                        // An empty DeliveryNo shows a not-shipped label and a print button with no
                        // click handler. Otherwise the number is shown, and the button calls
                        // printDelivery with the order id and delivery id. Element ids include
                        // DeliveryId, so each row's cells and buttons are distinct.
                        if (item.DeliveryNo == string.Empty) { html.Append("<td id=\"no" + item.DeliveryId + "\">未发货"); }
                        else { html.Append("<td id=\"no" + item.DeliveryId + "\">" + item.DeliveryNo); }
                        html.Append(" &nbsp; ");
                        if (item.DeliveryNo == string.Empty) { html.Append("<input id=\"printbtn" + item.DeliveryId + "\" type=\"button\" value=\"打印运单\" />"); }
                        else { html.Append("<input id=\"ptn" + item.DeliveryId + "\" onclick=\"printDelivery(" + orderId + "," + item.DeliveryId + ")\" type=\"button\" value=\"打印运单\" />"); }
                        html.Append("</td>");
                        html.Append("<th>收货地址：</th>");
                        // The country, province and city ids are turned into names; only the
                        // free-text street address is HTML-encoded.
                        html.Append("<td>" + Symevik.Core.AreaCenter.GetAreaName(item.Country) + " " + Symevik.Core.AreaCenter.GetAreaName(item.Province) + " " + Symevik.Core.AreaCenter.GetAreaName(item.City) + " " + HttpUtility.HtmlEncode(item.Address));
                        html.Append(" &nbsp; <a href=\"../shipping/edit_delivery.aspx?id=" + item.DeliveryId + "\" target=\"_blank\">运单详细</a>");
                        html.Append("</td></tr>");
                    }
                    // Binds the whole page once orderInfo, the logs and html are filled; the
                    // return skips the redirect below.
                    DataBind();
                    return;
                }
                Response.Redirect("admin_order.aspx");
            }
        }
        protected string GetOrderType(int ModelId)
        {
            // Model ids 0, 1 and 2 each map to their own bracketed label; any other id gives an
            // empty string.
            switch (ModelId)
            {
                case 0: return "[商品]";
                case 1: return "[代购]";
                case 2: return "[代运]";
                default: return string.Empty;
            }
        }
    }
}
