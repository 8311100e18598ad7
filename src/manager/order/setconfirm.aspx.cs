/*
 * Sets the confirm status of one order item (ogid) to confirmid and answers 1, 0 or -1. For items
 * with ModelId below 2 it also moves the payment status: 99 raises an IsPayed of 0 to 1 and mails
 * the member, while 1 or 2 raises an IsPayed of 0 or 1 to 2. Each payment change gets a SETPAY
 * log, and every accepted call ends with a SETCONFIRM log.
 */
using System;
using System.Web;
using System.Web.UI;
using Symevik.Core;
using Symevik.Common;
using Symevik.Entity;

namespace Symevik.WebSite.manager.order
{
    public partial class setconfirm : Symevik.Core.AdminPage
    {
        int ogid = SYMEVIKRequest.GetInt("ogid", 0);
        /// <summary>
        /// Defaults to 0, and unlike in setcenceled a 0 is accepted and written. Convert.ToByte
        /// throws for values outside 0–255.
        /// </summary>
        byte confirm = Convert.ToByte(SYMEVIKRequest.GetInt("confirmid",0));

        OrderCenter oc = new OrderCenter();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (ogid > 0)
            {
                OrderGoodsInfo info = OrderCenter.GetOrderGoodsById(ogid);
                if (info != null)
                {
                    // CheckOrderGoodsLastModifier runs on every accepted call here, not only while
                    // LastModifier is 0 as in setcenceled and setfinish.
                    if (info.LastModifier == userid || info.LastModifier == 0)
                    {
                        oc.CheckOrderGoodsLastModifier(ogid, userid);
                        // Written before the payment checks, which use the IsPayed value read
                        // before this call.
                        oc.SetGoodsIsConfirmedStatus(ogid, confirm);
                        if (info.ModelId < 2)
                        {
                            // The mail goes out for 99 whether or not the payment status changed.
                            if (confirm == 99) //确认且确认付款
                            {
                                if (info.IsPayed == 0)
                                {
                                    oc.SetGoodsIsPayedStatus(ogid, 1);
                                    OrderLogInfo log = new OrderLogInfo()
                                    {
                                        ActionCode = "SETPAY",
                                        ActionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                        ItemId = ogid,
                                        ItemType = 1,
                                        LogId = 0,
                                        Remark = "支付状态由管理员" + username + "更改为" + OrderCenter.GetGoodsPayString(1),
                                        UserId = userid,
                                        UserName = username
                                    };
                                    oc.CreateLog(log);
                                }
                                MailCenter mc = new MailCenter();
                                UserInfo member = UserCenter.GetFullUserInfo(info.UserId);
                                mc.SendOrderMail("OrderProcess", member.UserName, info.OrderGoodsId.ToString(), info.OrderGoodsId.ToString(), member.Email);
                            }
                            else if (confirm == 2 || confirm == 1)
                            {
                                // Example: IsPayed 0 or 1 becomes 2 and is logged; an item already
                                // at 2 or higher is left alone and gets no SETPAY log.
                                if (info.IsPayed <= 1)
                                {
                                    oc.SetGoodsIsPayedStatus(ogid, 2);
                                    OrderLogInfo log = new OrderLogInfo()
                                    {
                                        ActionCode = "SETPAY",
                                        ActionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                        ItemId = ogid,
                                        ItemType = 1,
                                        LogId = 0,
                                        Remark = "支付状态由管理员" + username + "更改为" + OrderCenter.GetGoodsPayString(2),
                                        UserId = userid,
                                        UserName = username
                                    };
                                    oc.CreateLog(log);
                                }
                            }
                        }
                        // Logged for every accepted call, even when confirm equals the stored
                        // value.
                        OrderLogInfo log2 = new OrderLogInfo()
                        {
                            ActionCode = "SETCONFIRM",
                            ActionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            ItemId = ogid,
                            ItemType = 1,
                            LogId = 0,
                            Remark = "确认状态更改为" + OrderCenter.GetGoodsConfirmString(confirm),
                            UserId = userid,
                            UserName = username
                        };
                        oc.CreateLog(log2);
                        Response.Write("1");
                    }
                    else
                    {
                        // Here 0 means another user is the LastModifier and -1 means the item was
                        // not found, the reverse of setcenceled.
                        Response.Write("0");
                    }
                }
                else
                {
                    Response.Write("-1");
                }
            }
            else
            {
                Response.Write("0");
            }
        }
    }
}
