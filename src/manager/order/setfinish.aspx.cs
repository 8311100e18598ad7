/*
 * Marks one order item (ogid) finished when its IsConfirmed is 3, logs SETFINISHED, mails the
 * member and answers 1; it answers 0 for a bad id, an unknown item or any other confirm value, and
 * -1 when another user last modified the item.
 */
using System;
using System.Web;
using System.Web.UI;
using Symevik.Core;
using Symevik.Common;
using Symevik.Entity;
namespace Symevik.WebSite.manager.order
{
    public partial class setfinish : Symevik.Core.AdminPage
    {
        int ogid = SYMEVIKRequest.GetInt("ogid", 0);

        OrderCenter oc = new OrderCenter();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (ogid > 0)
            {
                OrderGoodsInfo info = OrderCenter.GetOrderGoodsById(ogid);
                if (info != null)
                {
                    // Same ownership rule as setcenceled: an unclaimed item is claimed for the
                    // current user even if the confirm check below then fails.
                    if (info.LastModifier == userid || info.LastModifier == 0)
                    {
                        if (info.LastModifier == 0)
                        {
                            oc.CheckOrderGoodsLastModifier(ogid, userid);
                        }
                        // Any other IsConfirmed value writes nothing beyond the claim above.
                        if (info.IsConfirmed == 3)
                        {
                            oc.SetGoodsIsFinishedStatus(ogid, 1);
                            OrderLogInfo log = new OrderLogInfo()
                            {
                                ActionCode = "SETFINISHED",
                                ActionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                ItemId = ogid,
                                ItemType = 1,
                                LogId = 0,
                                Remark = "确认状态更改为交易完成",
                                UserId = userid,
                                UserName = username
                            };
                            oc.CreateLog(log);
                            MailCenter mc = new MailCenter();
                            UserInfo member = UserCenter.GetFullUserInfo(info.UserId);
                            // Passes the item id for both id arguments and the log remark as the
                            // mail text.
                            mc.SendFinishMail(member.UserName, info.OrderGoodsId.ToString(), info.OrderGoodsId.ToString(), log.Remark, member.Email);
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
