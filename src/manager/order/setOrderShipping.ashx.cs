/*
 * Handles an admin request that sets an order's shipping status, logs the change and mails the
 * order's user. The order id and status come from the query fields below. The log remark is built
 * from the new status, and the shipping mail reuses it as its text. The body is "1" after an
 * update and "0" when no positive order id was given.
 */
using System;
using System.Web;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.manager.order
{
    /// <summary>
    /// setOrderShipping 的摘要说明
    /// </summary>
    public class setOrderShipping : AdminPage
    {
        int orderid = SYMEVIKRequest.GetInt("orderid", 0);//订单id
        /// <summary>
        /// The int is cast to byte where it is used, so only its low eight bits are kept; for
        /// example, 257 becomes 1.
        /// </summary>
        int status = SYMEVIKRequest.GetInt("st", 0);//货运状态
        OrderCenter oc = new OrderCenter();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (orderid > 0)
            {
                OrderInfo order = OrderCenter.GetOrderById(orderid);
                oc.CheckOrderLastModifier(orderid, userid);
                oc.UpdateOrderShippingStatus(orderid, (byte)status);
                //生成log
                OrderLogInfo log = new OrderLogInfo()
                {
                    LogId = 0,
                    ActionCode = "ORDERSHIPPING",
                    ActionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    ItemId = orderid,
                    ItemType = (byte)OrderGoodsType.OrderType,
                    Remark = "订单状态更改为" + OrderCenter.GetOrderShippingString((byte)status),
                    UserId = userid,
                    UserName = username
                };
                oc.CreateLog(log);
                MailCenter mail = new MailCenter();
                UserInfo user = UserCenter.GetFullUserInfo(order.UserId);
                // For status 2 the user gets a process mail with a fixed remark instead of the
                // shipping mail.
                if (status != 2)
                    //发送通知邮件给用户
                    mail.SendShippingMail(user.UserName, order.OrderNo, order.OrderId.ToString(), log.Remark, user.Email);
                else
                    mail.SendProcessMail(user.UserName, order.OrderNo, order.OrderId.ToString(), "订单状态更新为配货中", user.Email);
                Response.Write("1");
                return;
            }
            Response.Write("0");
        }

    }
}
