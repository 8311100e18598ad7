/*
 * Ships, in one postback, each not-yet-shipped order placed within an admin-chosen date range.
 * Page_Load fills the range with the past month. addbtn_Click builds a SQL filter from the two
 * dates and the payment choice. For each matching order it updates the shipping status and goods
 * shipped flag through the shared OrderCenter, writes a log, and optionally notifies the buyer by
 * SMS or mail. It then shows the result view, and a client script reloads the page one second
 * later.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Core;
using Symevik.Common;
using Symevik.Entity;

namespace Symevik.WebSite.manager.order
{
    public partial class order_batch_shipping : AdminPage
    {
        private OrderCenter oc = new OrderCenter();
        private MailCenter mc = new MailCenter();
        private SMSCenter sc = new SMSCenter();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The defaults are set only on the first request, so a range the admin typed
                // survives the postback.
                starttb.Text = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");
                endtb.Text = DateTime.Now.ToString("yyyy-MM-dd");
            }
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                DateTime start, end;
                // If either date fails to parse, the click ends with no orders changed.
                if (!DateTime.TryParse(starttb.Text.Trim(), out start) || !DateTime.TryParse(endtb.Text.Trim(), out end))
                {
                    return;
                }
                // Both sides are cast to DATE, so the range covers whole days: an order placed
                // late on the end date still matches. Orders whose ShippingStatus is already 1 are
                // left out, so a second click does not ship or log them again.
                string w = " CAST([OrderTime] AS DATE) >= CAST('" + start.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture) + "' AS DATE) AND CAST('" + end.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture) +"' AS DATE) >= CAST([OrderTime] AS DATE) AND [ShippingStatus] != 1 ";
                // Only the first payment option limits the batch to PaymentStatus 1; any other
                // choice ships orders whatever their payment status.
                if (payStatuscb.SelectedIndex == 0)
                {
                    w += " AND [PaymentStatus] = 1 ";
                }

                var list = OrderCenter.GetOrder(0, w, "ORDER BY [OrderId] DESC");
                foreach (var item in list)
                {
                    // The storage updates come first, then the log, then the notices; this
                    // assignment changes only the loaded copy.
                    item.ShippingStatus = 1;
                    oc.UpdateOrderShippingStatus(item.OrderId, 1);
                    oc.SetOrderGoodsIsShippedStatus(item.OrderId, 1);
                    var log = new OrderLogInfo() { 
                        ActionCode = "ORDERSHIPPING",
                        ActionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        ItemId = item.OrderId,
                        ItemType = 0,
                        LogId = 0,
                        Remark = "订单号为" + item.OrderNo + "，已由" + username + "确认发货（出库）。",
                        UserId = userid,
                        UserName = username
                    };
                    oc.CreateLog(log);

                    // Items[0] goes with the "message" power and SMS, Items[1] with "mail".
                    // Because the mail branch is an else-if, a user with the message power and the
                    // first box ticked never reaches it, even when the second box is ticked too.
                    if (othercb.Items[0].Selected || othercb.Items[1].Selected)
                    {
                        var user = UserCenter.GetFullUserInfo(item.UserId);
                        if (user != null) {
                            string power = UserCenter.GetUserPower(item.UserId); // 获取权限
                            if (UserCenter.HavePower(power, "message") && othercb.Items[0].Selected)
                            {
                                string b = sc.SendProcessMail(user.UserName, item.OrderNo, item.OrderId.ToString(), "您的订单号为：" + item.OrderNo + "的订单已出库发出。请及时跟踪订单信息。", user.Mobile);
                                // When the SMS call returns an empty string, the same notice is
                                // also emailed to the user.
                                if (b == string.Empty)
                                {
                                    mc.SendProcessMail(user.UserName, item.ShippingOrder, item.ShippingName, "您的订单号为：" + item.OrderNo + "的订单已出库发出。请及时跟踪订单信息。", user.Email);
                                }
                            }
                            else if (UserCenter.HavePower(power, "mail") && othercb.Items[1].Selected)
                            {
                                mc.SendProcessMail(user.UserName, item.ShippingOrder, item.ShippingName, "您的订单号为：" + item.OrderNo + "的订单已出库发出。请及时跟踪订单信息。", user.Email);
                            }
                        }
                    }
                }

                
                OperateInfo1.SetInfo("", "订单已成功出库！<br/>如果长时间没有响应，请<a href=\"order_batch_shipping.aspx\">点此直接返回</a>。");
                // Shows the second view, which holds the result message, and also stores index 1
                // in view state.
                ViewState["v"] = MultiView1.ActiveViewIndex = 1;
                // After 1000 ms the browser reloads the page, which brings the form back to its
                // first view.
                ScriptManager.RegisterStartupScript(Page, GetType(), "cback", "setTimeout(\"location.href='order_batch_shipping.aspx'\",1000);", true);
            }
        }

        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("order_batch_shipping.aspx");
        }
    }
}
