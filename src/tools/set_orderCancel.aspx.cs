/*
 * Lets a user cancel one of their own orders. It writes 1 after cancelling, 0 when the order is
 * missing, belongs to someone else or has moved on, and -1 when no positive orderid was sent.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.tools
{
    /// <summary>
    /// 取消订单
    /// </summary>
    public partial class set_orderCancel : UserPage
    {
        private int orderId = SYMEVIKRequest.GetInt("orderid", 0);
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (this.orderId > 0)
                {
                    OrderInfo o = OrderCenter.GetOrderById(this.orderId);
                    // Cancelling needs status, refund status and shipping status all at 0; any
                    // nonzero value returns 0, the same code as a missing order.
                    if (o != null && o.UserId == this.userid
                        && o.StatusId == 0 && o.RefundStatus == 0 && o.ShippingStatus == 0)
                    {
                        OrderCenter oc = new OrderCenter();
                        oc.SetOrderCancel(this.orderId, this.userid, this.username);
                        Response.Write("1");
                        return;
                    }
                    else
                    {
                        Response.Write("0");
                        return;
                    }
                }
                else
                {
                    Response.Write("-1");
                    return;
                }
            }
        }
    }
}
