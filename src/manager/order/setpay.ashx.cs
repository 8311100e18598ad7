/*
 * Handles an admin request that sets the payment status of one order goods record, writes a SETPAY
 * log entry and mails the owning user a process notice whose text is that log remark. The record
 * is loaded first and changed only when it was last modified by the current admin or by nobody.
 * Marking it Payed also sets its confirm status to 99, with a separate SETCONFIRM entry, unless it
 * already holds 99. The body is "1" on success and "0" for a missing id, a missing record or a
 * record last modified by another admin.
 */
using System;
using System.Web;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.manager.order
{
    public class setpay : AdminPage
    {
        int ogid = SYMEVIKRequest.GetInt("ogid", 0);//订单商品记录ID
        /// <summary>
        /// The cast from int to byte keeps only the low eight bits, so 256 becomes 0.
        /// </summary>
        byte pay = (byte)SYMEVIKRequest.GetInt("payid", 0);//支付状态
        OrderCenter oc = new OrderCenter();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (ogid > 0)
            {
                OrderGoodsInfo orderGoods = OrderCenter.GetOrderGoodsById(ogid);
                if (orderGoods != null)
                {
                    // A LastModifier of 0 lets the first admin through. A record held by a
                    // different admin id falls to the "0" response below without any write.
                    if (orderGoods.LastModifier == userid || orderGoods.LastModifier == 0)
                    {
                        oc.CheckOrderGoodsLastModifier(ogid, userid);
                        oc.SetGoodsIsPayedStatus(ogid, pay);
                        //如果是已付款，则判断情况是否需要同时更改确认状态
                        if (pay == (byte)OrderGoodsPayStatus.Payed && orderGoods.IsConfirmed != 99)
                        {
                            oc.SetGoodsIsConfirmedStatus(ogid, 99);
                            //生成log
                            OrderLogInfo clog = new OrderLogInfo()
                            {
                                LogId = 0,
                                ActionCode = "SETCONFIRM",
                                ActionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                ItemId = ogid,
                                ItemType = (byte)OrderGoodsType.OrderGoodsType,
                                Remark = "确认状态由管理员" + username + "更改为" + OrderCenter.GetGoodsConfirmString(99),
                                UserId = userid,
                                UserName = username
                            };
                            oc.CreateLog(clog);
                        }
                        //生成log
                        OrderLogInfo log = new OrderLogInfo()
                        {
                            LogId = 0,
                            ActionCode = "SETPAY",
                            ActionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            ItemId = ogid,
                            ItemType = (byte)OrderGoodsType.OrderGoodsType,
                            Remark = "支付状态由管理员" + username + "更改为" + OrderCenter.GetGoodsPayString(pay),
                            UserId = userid,
                            UserName = username
                        };
                        oc.CreateLog(log);
                        MailCenter mail = new MailCenter();
                        UserInfo user = UserCenter.GetFullUserInfo(orderGoods.UserId);
                        //发送通知邮件给用户
                        mail.SendProcessMail(user.UserName, orderGoods.OrderGoodsId.ToString(), orderGoods.OrderGoodsId.ToString(), log.Remark, user.Email);
                        Response.Write("1");
                        return;
                    }
                    Response.Write("0");
                    return;
                }
                Response.Write("0");
                return;
            }
            Response.Write("0");
        }
    }
}
