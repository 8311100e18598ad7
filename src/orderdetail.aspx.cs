/*
 * Shows one order to its owner. On first load it fetches the order by the orderid query value and
 * redirects to the site root if the order is missing or belongs to another user. Otherwise it
 * binds receipts, deliveries and the order log to grids and fills the price labels. The Get
 * helpers turn raw bound values into display text.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Symevik.Core;
using Symevik.Entity;
using System.Web.Caching;
using System.Security.Cryptography;
using Symevik.Common;
using System.Data.SqlClient;
using Discuz.Toolkit;

namespace Symevik.WebSite
{
    public partial class orderdetail : UserPage
    {
        protected OrderInfo oi = null;
        private int orderId = SYMEVIKRequest.GetInt("orderid", 0);
        protected ShippingInfo si = null;
        protected string siInfo = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                oi = OrderCenter.GetOrderById(orderId);
                if (oi == null)
                {
                    // Redirects and then returns, so nothing below runs when no order is found.
                    Response.Redirect(config.WebUrl);
                    return;
                }
                // Compares against the logged-in user's id; every order that fails this check
                // falls through to the redirect at the end.
                if (oi.UserId == userid)
                {
                    // When no shipping method is found, siInfo stays empty and only the tracking
                    // number, if any, is appended.
                    si = ShippingCenter.GetShippingInfoById((int)oi.ShippingId);
                    if (si != null)
                    {
                        siInfo = si.ShippingCode;
                    }
                    if (oi.ShippingOrder != string.Empty)
                    {
                        siInfo += " <span style=\"color:#f00\">货运单号：" + oi.ShippingOrder + "</span>";
                    }
                    // Fetches up to 1000 receipts, newest goods line first; the filter is built
                    // from the integer orderId.
                    IList<ReceiptInfo> rl = OrderCenter.GetReceipt(0, 1000, "[OrderId] = " + orderId, "ORDER BY [OrderGoodsId] DESC");

                    cgv.DataSource = rl;
                    cgv.DataBind();

                    this.deliveryRp.DataSource = Symevik.Core.DeliveryCenter.GetDelivery(0, "[OrderId] = " + orderId, "ORDER BY [DeliveryId] DESC");
                    this.deliveryRp.DataBind();

                    this.LogView.DataSource = OrderCenter.GetLogByOrderId(orderId);
                    this.LogView.DataBind();

                    totalPrice2.Text = totalPrice.Text = "合计费用： $" + oi.TotalPrice.ToString("N2");
                    // Both label pairs show TotalPrice formatted with N2, that is, two decimals
                    // with group separators, so 12.5 shows as 12.50.
                    payedPrice2.Text = payedPrice.Text = "支付费用：$" + oi.TotalPrice.ToString("N2");

                    Title = "订单" + oi.OrderNo + "-" + pagetitle;
                    this.DataBind();
                    return;
                }
                Response.Redirect(config.WebUrl);
            }
        }

        /// <summary>
        /// An empty value gets the not-yet-sent label; any other value is shown as is.
        /// </summary>
        protected string GetDeliveryNo(object no)
        {
            if (no.ToString() != string.Empty)
            {
                return no.ToString();
            }
            return "尚未发出";
        }

        /// <summary>
        /// Status values 0 and 1 map to the two labels, and anything else shows as unknown.
        /// </summary>
        protected string GetStatus(object status)
        {
            switch (Utils.StrToInt(status, 0))
            {
                case 0://未发出
                    return "未发出";
                case 1://已发出
                    return "已发出";
                default:
                    return "未知";
            }
        }

        /// <summary>
        /// 取得订单送货状态
        /// </summary>
        /// <param name="s"></param>
        /// <param name="payment"></param>
        /// <param name="finish"></param>
        /// <returns></returns>
        protected string GetShippingStatus(int s, int payment,int finish)
        {
            // Checks run in priority order: a confirmed order wins regardless of payment. Paid
            // orders are then labeled by ship status, with done, partial, or packing for anything
            // else. Payment value 99 gets its own label, and everything else is unpaid. Example:
            // finish not confirmed, payment Paid and s Partially gives the partial label.
            if (finish == (int)Enum_OrdferStatus.Comfirmed)
            {
                return "已确认";
            }
            if (payment == (int)PayStatus.Paid)
            {
                switch ((ShipStatus)s)
                {
                    case ShipStatus.Done:
                        return "已发货";
                        case ShipStatus.Partially:
                        return "部分发出";
                }
                return "打包中";
            }
            if( payment == 99)
            {
                return "未处理";
            }
            return "未付款";
        }
    }
}
