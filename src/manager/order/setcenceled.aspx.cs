/*
 * Sets the cancel status of one order item (ogid) to the value c and answers with a bare code. It
 * returns 1 when done, 0 for bad input, an unknown item or an unchanged value, and -1 when another
 * user is its LastModifier. An item with no LastModifier is first claimed for the current user. On
 * a real change it writes the status, may refund the member with a matching account log and score
 * deduction, records a SETCENCEL log and mails the member.
 */
using System;
using System.Web;
using System.Web.UI;
using Symevik.Core;
using Symevik.Common;
using Symevik.Entity;

namespace Symevik.WebSite.manager.order
{
    public partial class setcenceled : Symevik.Core.AdminPage
    {
        /// <summary>
        /// Query value defaulting to 0; ogid or c at 0 makes the page answer 0.
        /// </summary>
        int ogid = SYMEVIKRequest.GetInt("ogid", 0);
        /// <summary>
        /// Convert.ToByte throws an OverflowException for c outside 0–255, while the page object is
        /// being built.
        /// </summary>
        byte cenceled = Convert.ToByte(SYMEVIKRequest.GetInt("c", 0));

        OrderCenter oc = new OrderCenter();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (ogid > 0 && cenceled > 0)
            {
                OrderGoodsInfo info = OrderCenter.GetOrderGoodsById(ogid);
                if (info != null)
                {
                    // Only the last modifier, or anyone while LastModifier is 0, may change the
                    // item.
                    if (info.LastModifier == userid || info.LastModifier == 0)
                    {
                        if (info.LastModifier == 0)
                        {
                            // Claims the item for this user before changing it.
                            oc.CheckOrderGoodsLastModifier(ogid, userid);
                        }
                        // Same value as stored: nothing is written and the answer is 0.
                        if (cenceled != info.IsCenceled)
                        {
                            oc.SetGoodsCancelStatus(ogid, cenceled);
                            // Built now but written after the refund check, so GetLogCount below
                            // does not count this change's own entry.
                            OrderLogInfo log = new OrderLogInfo()
                            {
                                ActionCode = "SETCENCEL",
                                ActionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                ItemId = ogid,
                                ItemType = 1,
                                LogId = 0,
                                Remark = "确认状态更改为交易关闭",
                                UserId = userid,
                                UserName = username
                            };
                            // Only ModelId values below 2 are refunded, once: a change after an earlier one
                            // from this page (which wrote a SETCENCEL log) pays nothing. A member's own
                            // cancel (1) is refunded when it is confirmed here. The refund is unit price
                            // times quantity plus shipping, e.g. 30×2+10 = 70.
                            if (info.ModelId < 2 && OrderCenter.GetLogCount("[ActionCode] = 'SETCENCEL' AND [ItemType] = 1 AND [ItemId] = " + ogid) == 0)
                            {
                                UserCenter user = new UserCenter();
                                // Only AddIn is non-zero; UpdateUserAcount credits it to the
                                // member.
                                AcountDetail acc = new AcountDetail()
                                {
                                    AddIn = info.ItemAdjustedPrice * info.Quantity + info.ShippingPrice,
                                    AddInPoints = 0,
                                    Earn = 0,
                                    Promotion = 0,
                                    PromotionPoints = 0,
                                    UpPoints = 0,
                                    UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                    UserId = info.UserId
                                };
                                user.UpdateUserAcount(acc);
                                //记录会员账号变动历史
                                AcountLogInfo al = new AcountLogInfo()
                                {
                                    UserId = info.UserId,
                                    UserMoney = acc.AddIn,
                                    FrozenMoney = 0,
                                    RankPoints = 0,
                                    PayPoints = 0,
                                    ChangeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                    ChangeDesc = "代购商品 [单号]" + info.OrderGoodsId + "已退款，订单费用已返还",
                                    ChangeType = 3,
                                    LogId = 0
                                };
                                // The score drops by the refund truncated to an int; for example,
                                // 70.5 gives -70.
                                user.AddUserScore(info.UserId, -(int)acc.AddIn);
                                user.CreateAcountLog(al);
                            }
                            // Written for every change, refunded or not, so any later change of
                            // this item finds a SETCENCEL log.
                            oc.CreateLog(log);
                            MailCenter mc = new MailCenter();
                            UserInfo member = UserCenter.GetFullUserInfo(info.UserId);
                            // The notice passes the item id for both id arguments and the log
                            // remark as its text.
                            mc.SendProcessMail(member.UserName, info.OrderGoodsId.ToString(), info.OrderGoodsId.ToString(), log.Remark, member.Email);
                            Response.Write("1");
                        }
                        else
                        {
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
            else
            {
                Response.Write("0");
            }
        }
    }
}
