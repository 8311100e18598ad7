/*
 * Handles an admin request that marks a whole order as paid, writes a SETPAY log entry and
 * notifies the order's user by SMS or mail. Which channel is used depends on the user's power
 * string. The order is loaded, its payment status is changed in memory, and then it is saved with
 * UpdateOrder. The log remark built afterwards becomes the text of every notice. The body is "1"
 * when the order exists and "0" when the id is missing or no order is found.
 */
using System;
using System.Web;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.manager.order
{
    /// <summary>
    /// setPaymentStatus 的摘要说明
    /// </summary>
    public class setPaymentStatus : AdminPage
    {
        int orderid = SYMEVIKRequest.GetInt("orderid", 0);//订单id
        OrderCenter oc = new OrderCenter();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (orderid > 0)
            {
                OrderInfo order = OrderCenter.GetOrderById(orderid);
                if (order != null)
                {
                    //修改订单支付状态为已支付
                    if (order.PaymentStatus == (byte)OrderPaymentStatus.PaidNo)
                    {
                        // Only an unpaid order is flipped. Any other status is left as it is, but
                        // the order is still saved, and the log and notice still go out.
                        order.PaymentStatus = (byte)OrderPaymentStatus.PaidYes;
                    }
                    oc.UpdateOrder(order);
                    //生成log
                    OrderLogInfo log = new OrderLogInfo()
                    {
                        LogId = 0,
                        ActionCode = "SETPAY",
                        ActionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        ItemId = orderid,
                        ItemType = (byte)OrderGoodsType.OrderType,
                        Remark = "订单费用已由管理员" + username + "由未支付状态更改为已支付。",
                        UserId = userid,
                        UserName = username
                    };
                    oc.CreateLog(log);
                    MailCenter mail = new MailCenter();
                    SMSCenter message = new SMSCenter();
                    UserInfo user = UserCenter.GetFullUserInfo(order.UserId);
                    string power = UserCenter.GetUserPower(user.UserId);//读取会员权限字符串
                    // The "message" power takes precedence: SMS is tried first, and mail follows
                    // only when the SMS call returns an empty string. A user with neither power
                    // gets no notice.
                    if (UserCenter.HavePower(power, "message"))
                    {
                        //发送通知短信给用户
                        if (message.SendProcessMail(user.UserName, order.OrderNo, order.OrderId.ToString(), log.Remark, user.Mobile) == string.Empty)
                            mail.SendProcessMail(user.UserName, order.OrderNo, order.OrderId.ToString(), log.Remark, user.Email);
                    }
                    else if (UserCenter.HavePower(power, "mail"))
                        mail.SendProcessMail(user.UserName, order.OrderNo, order.OrderId.ToString(), log.Remark, user.Email);
                    Response.Write("1");
                    return;
                }
                Response.Write("0");
                return;
            }
            Response.Write("0");
        }

    }
}
