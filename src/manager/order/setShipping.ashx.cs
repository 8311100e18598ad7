/*
 * Handles an admin request that sets the shipping status of one order goods record and writes a
 * SETSHIPPING log entry for it. Setting the Shipped status also marks the record as Payed and
 * CanConfirm, each with its own log entry, and mails the user a GoodsNotify message. A Shipped
 * request creates three log entries in the order SETPAY, SETCONFIRM, SETSHIPPING; any other status
 * creates only the last one. The body is "1" after processing and "0" when no positive ogid was
 * given.
 */
using System;
using System.Web;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.manager.order
{
    public class setShipping : AdminPage
    {
        int ogid = SYMEVIKRequest.GetInt("ogid", 0);//订单商品记录ID
        /// <summary>
        /// The request int is cast straight to byte, so only its low eight bits are kept; for
        /// example, 258 is stored as 2.
        /// </summary>
        byte ship = (byte)SYMEVIKRequest.GetInt("shipid", 0);//货运状态
        OrderCenter oc = new OrderCenter();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (ogid > 0)
            {
                // Runs before any status on this record is written, passing the inherited userid.
                oc.CheckOrderGoodsLastModifier(ogid, userid);
                oc.SetGoodsIsShippedStatus(ogid, ship);
                //如果状态为提交货运，则同时更改付款状态及确认状态
                if (ship == (byte)OrderGoodsShippingStatus.Shipped)
                {
                    oc.SetGoodsIsPayedStatus(ogid, (byte)OrderGoodsPayStatus.Payed);
                    //生成log
                    OrderLogInfo plog = new OrderLogInfo()
                    {
                        LogId = 0,
                        ActionCode = "SETPAY",
                        ActionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        ItemId = ogid,
                        ItemType = (byte)OrderGoodsType.OrderGoodsType,
                        Remark = "支付状态更改为" + OrderCenter.GetGoodsPayString((byte)OrderGoodsPayStatus.Payed),
                        UserId = userid,
                        UserName = username
                    };
                    oc.CreateLog(plog);
                    oc.SetGoodsIsConfirmedStatus(ogid, (byte)OrderGoodsConfirmStatus.CanConfirm);
                    //生成log
                    OrderLogInfo clog = new OrderLogInfo()
                    {
                        LogId = 0,
                        ActionCode = "SETCONFIRM",
                        ActionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        ItemId = ogid,
                        ItemType = (byte)OrderGoodsType.OrderGoodsType,
                        Remark = "确认状态更改为" + OrderCenter.GetGoodsConfirmString((byte)OrderGoodsConfirmStatus.CanConfirm),
                        UserId = userid,
                        UserName = username
                    };
                    oc.CreateLog(clog);
                    // The record is loaded after the status updates only to find the owning user
                    // for the mail. Its id is passed as both the order number and the id
                    // arguments.
                    OrderGoodsInfo orderGoods = OrderCenter.GetOrderGoodsById(ogid);
                    MailCenter mail = new MailCenter();
                    UserInfo user = UserCenter.GetFullUserInfo(orderGoods.UserId);
                    //发送通知邮件给用户
                    mail.SendOrderMail("GoodsNotify", user.UserName, orderGoods.OrderGoodsId.ToString(), orderGoods.OrderGoodsId.ToString(), user.Email);
                }
                //生成log
                OrderLogInfo log = new OrderLogInfo()
                {
                    LogId = 0,
                    ActionCode = "SETSHIPPING",
                    ActionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    ItemId = ogid,
                    ItemType = (byte)OrderGoodsType.OrderGoodsType,
                    Remark = "货运状态更改为" + OrderCenter.GetGoodsShippingString(ship),
                    UserId = userid,
                    UserName = username
                };
                // This entry is written whether or not the Shipped branch ran, and always after
                // that branch's entries.
                oc.CreateLog(log);
                Response.Write("1");
                return;
            }
            Response.Write("0");
        }
    }
}
