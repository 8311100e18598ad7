/*
 * Lets an operator enter an order number to mark that order as dispatched. addbtn_Click looks the
 * order up, sets the shipping status of the order and its goods to 1, and writes an ORDERSHIPPING
 * log entry. It then notifies the customer by SMS and mail or by mail alone, depending on the
 * customer's permissions. Finally it switches the MultiView to the result view, and a startup
 * script reloads the page after one second, ready for the next number.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Common;

namespace Symevik.WebSite.manager.order
{
    /// <summary>
    /// 快递扫描出库，快捷操作
    /// </summary>
    public partial class quick_shipping : AdminPage
    {
        /// <summary>
        /// Mail and SMS senders used for the dispatch notice.
        /// </summary>
        private MailCenter mc = new MailCenter();
        private SMSCenter sc = new SMSCenter();

        /// <summary>
        /// 页面装载事件
        /// </summary>
        /// <param name="sender">装载对象</param>
        /// <param name="e">引发事件参数</param>
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 返回订单列表
        /// </summary>
        /// <param name="sender">装载对象</param>
        /// <param name="e">引发事件参数</param>
        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_order.aspx");
        }

        /// <summary>
        /// 设置订单已出库
        /// </summary>
        /// <param name="sender">装载对象</param>
        /// <param name="e">引发事件参数</param>
        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                // The entered number is trimmed before lookup; an unknown number only shows a
                // message.
                OrderInfo info = OrderCenter.GetOrderByOrderNo(orderNotb.Text.Trim());
                if (info != null)
                {
                    var order = new OrderCenter();
                    // The status is set on the loaded object, then written for the order and for
                    // its goods through the OrderCenter instance.
                    info.ShippingStatus = (byte)1;
                    order.UpdateOrderShippingStatus(info.OrderId, (byte)1);
                    order.SetOrderGoodsIsShippedStatus(info.OrderId, (byte)1);

                    // The log records who confirmed the dispatch. The 24-hour HH format keeps
                    // morning and afternoon times apart.
                    OrderLogInfo info2 = new OrderLogInfo
                    {
                        ActionCode = "ORDERSHIPPING",
                        ActionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        ItemId = info.OrderId,
                        ItemType = (byte)0,
                        LogId = 0,
                        Remark = "订单号为" + info.OrderNo + "，已由" + username + "确认发货（出库）。",
                        UserId = userid,
                        UserName = username
                    };
                    order.CreateLog(info2);
                    var curUser = UserCenter.GetFullUserInfo(info.UserId);
                    // No notice is sent when the customer's full record cannot be loaded.
                    if (curUser != null)
                    {
                        string power = UserCenter.GetUserPower(info.UserId);
                        // With the message permission an SMS goes first and the mail follows only
                        // if the SMS call returned an empty string; with only the mail permission
                        // the mail is sent alone.
                        if (UserCenter.HavePower(power, "message"))
                        {
                            string erro = sc.SendProcessMail(curUser.UserName, info.OrderNo, info.OrderId.ToString(),"您的订单号为："+info.OrderNo+"的订单已出库发出。请及时跟踪订单信息。",curUser.Mobile);
                            if (erro == string.Empty)
                            {
                                mc.SendProcessMail(curUser.UserName, info.ShippingOrder, info.ShippingName, "您的订单号为：" + info.OrderNo + "的订单已出库发出。请及时跟踪订单信息。", curUser.Email);
                            }
                        }
                        else
                        {
                            if (UserCenter.HavePower(power, "mail"))
                            {
                                mc.SendProcessMail(curUser.UserName, info.ShippingOrder, info.ShippingName, "您的订单号为：" + info.OrderNo + "的订单已出库发出。请及时跟踪订单信息。", curUser.Email);
                            }
                        }
                    }


                    OperateInfo1.SetInfo("", "订单已成功出库！<br/>如果长时间没有响应，请<a href=\"admin_order.aspx\">点此直接返回</a>。");
                }
                else
                {
                    OperateInfo1.SetInfo("", "订单信息不存在！<br/>如果长时间没有响应，请<a href=\"admin_order.aspx\">点此直接返回</a>。");
                }
                // View index 1 is the result view; the same index is kept in ViewState.
                ViewState["v"] = MultiView1.ActiveViewIndex = 1;
                // Reloads the page after 1000 ms so the form is ready for the next order.
                ScriptManager.RegisterStartupScript(Page, GetType(), "cback", "setTimeout(\"location.href='quick_shipping.aspx'\",1000);", true);
            }
        }
    }
}
