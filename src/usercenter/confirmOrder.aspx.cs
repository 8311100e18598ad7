/*
 * Runs the receipt-confirmation flow for one order across a four-view MultiView. Page_Load reads
 * the order from the "id" query value, sends away orders that belong to other users, and shows the
 * shipping details. Confirming sets the status to 2 and may award points to the buyer and to the
 * buyer's referrer. A rating can then be submitted once per order and may earn more points. The
 * active view index is kept in ViewState["v"]. Page_Load runs on postbacks too, so it restores the
 * view and loads oi before any click handler moves the view on.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Entity;
using Symevik.Common;
using Symevik.Core;
using Symevik.Config;
using Symevik.Cache;
using Symevik;

namespace Symevik.WebSite.usercenter
{
    public partial class confirmOrder : UserPage
    {
        /// <summary>
        /// Read when the page object is created, with 0 as the default. With a value of 0 or less,
        /// Page_Load skips all loading.
        /// </summary>
        int orderid = SYMEVIKRequest.GetInt("id", 0);
        protected ShippingInfo si;
        protected OrderInfo oi;
        /// <summary>
        /// Text shown for shipping: the carrier code, followed by the tracking number in a red span
        /// when one exists.
        /// </summary>
        protected string siInfo = string.Empty;
        OrderCenter oc = new OrderCenter();
        UserCenter uc = new UserCenter();
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Title = "确认订单-" + pagetitle;
            if (orderid > 0)
            {
                oi = OrderCenter.GetOrderById(orderid);
                if (oi != null)
                {
                    // Response.Redirect ends the response, so someone else's order is never bound
                    // or shown.
                    if (oi.UserId != userid)
                        Response.Redirect("myOrder.aspx");

                    si = ShippingCenter.GetShippingInfoById(oi.ShippingId);
                    if (si != null)
                        siInfo = si.ShippingCode;
                    if(oi.ShippingOrder!=string.Empty)
                        siInfo= siInfo + " <span style=\"color:#f00\">货运单号：" + oi.ShippingOrder + "</span>";


                    // On postbacks, restores the view saved by the last handler. The handler for
                    // the current click then overrides it.
                    if (ViewState["v"] != null)
                        MultiView1.ActiveViewIndex = Utils.StrToInt(ViewState["v"], 0);
                    else
                        ViewState["v"] = MultiView1.ActiveViewIndex = 0;
                    
                    DataBind();
                }
                else
                    Response.Redirect("myOrder.aspx");
            }
        }
        /// <summary>
        /// The finish flag takes priority over the shipping step s. When finish is 0, s picks the
        /// label, with any s other than 0 or 1 shown as in delivery; for example (5, 0) gives
        /// "配送中". A finish of 1 means closed, and any other finish means delivered; for example (0,
        /// 2) gives "已送达".
        /// </summary>
        protected string GetShippingStatus(int s,int finish)
        {
            if (finish == 0)
            {
                switch (s)
                {
                    case 0:
                        return "未发货";
                    case 1:
                        return "已发货";
                    default:
                        return "配送中";
                }

            }
            else if (finish == 1)
                return "已关闭";
            else
                return "已送达";
        }

        /// <summary>
        /// Reloads the order and awards points only if its status is not already 2, so a repeat
        /// click does not award twice. The view still moves to 1 either way.
        /// </summary>
        protected void confirmBtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                oi = OrderCenter.GetOrderById(orderid);
                if (oi.StatusId != 2)
                {
                    oi.StatusId = 2;
                    oc.UpdateOrder(oi);//修改订单状态

                    //赠送积分
                    int up = 0,down=0;
                    // Type 0 uses the config values as fixed point counts. Type 1 scales them by
                    // ShippingPrice: with a price of 12.5, RecommandedPoints "2" gives up = 25,
                    // and PromotionValue "0.5" gives down = (int)6.25 = 6. Any other type leaves
                    // both at 0, so nothing is awarded. Both config strings must parse as
                    // decimals.
                    switch (config.PromotionType)
                    { 
                        case 0:
                            up = (int)decimal.Parse(config.RecommandedPoints);
                            down = (int)decimal.Parse(config.PromotionValue);
                            break;
                        case 1:
                            up = (int)(oi.ShippingPrice * decimal.Parse(config.RecommandedPoints));
                            down = (int)(oi.ShippingPrice * decimal.Parse(config.PromotionValue));
                            break;
                    }

                    // The buyer's points are logged first. The balance is updated only when the
                    // log returns a positive id, which keeps each credit tied to a log entry.
                    if (up > 0)
                    {
                        // ChangeType 5 with ActionCode SETCONFIRM marks a receipt confirmation. up
                        // goes to both rank points and pay points.
                        AcountLogInfo acet = new AcountLogInfo()
                        {
                            UserId = userid,
                            UserMoney = 0M,
                            FrozenMoney = 0M,
                            RankPoints = up,
                            PayPoints = up,
                            ChangeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            ChangeDesc = "确认订单（单号：" + oi.OrderNo + "）收货,获得 " + (int)(up) + "点积分",
                            ChangeType = 5,
                            LogId = 0,
                            ActionCode = "SETCONFIRM",
                            ItemId = oi.OrderId,
                            ItemNo = oi.OrderNo,
                            OldFrozenMoney = 0M,
                            OldPayPoints = 0M,
                            OldRankPoints = 0M,
                            OldUserMoney = 0M
                        };
                        int alid = uc.CreateAcountLog(acet);
                        if (alid > 0)
                        {
                            AcountDetail ad = new AcountDetail()
                            {
                                AddIn = 0,
                                AddInPoints = 0,
                                Earn = 0,
                                Promotion = 0,
                                PromotionPoints = 0,
                                UpPoints = up,
                                UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                UserId = userid,
                                RegPoints = 0
                            };
                            // Adds up through UpPoints. Every other counter in the detail stays 0.
                            uc.UpdateUserAcount(ad);
                        }
                    }
                    //推广奖励
                    if (down > 0)
                    {
                        // The referral reward goes to the referrer stored on the current user, not
                        // to the buyer, and raises pay points only.
                        AcountLogInfo acet = new AcountLogInfo()
                        {
                            UserId = oluserinfo.Refencer,
                            UserMoney = 0M,
                            FrozenMoney = 0M,
                            RankPoints = 0M,
                            PayPoints = down,
                            ChangeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            ChangeDesc = "您的推荐对象" + username + "确认订单（单号：" + oi.OrderNo + "）收货,系统赠送您" + (int)(down) + "点积分",
                            ChangeType = 5,
                            LogId = 0,
                            ActionCode = "SETCONFIRM",
                            ItemId = oi.OrderId,
                            ItemNo = oi.OrderNo,
                            OldFrozenMoney = 0M,
                            OldPayPoints = 0M,
                            OldRankPoints = 0M,
                            OldUserMoney = 0M
                        };
                        // Same rule as the buyer's award: the balance changes only after a log
                        // entry is created.
                        int alid = uc.CreateAcountLog(acet);
                        if (alid > 0)
                        {
                            AcountDetail ad = new AcountDetail()
                            {
                                AddIn = 0,
                                AddInPoints = 0,
                                Earn = 0,
                                Promotion = 0,
                                PromotionPoints = 0,
                                UpPoints = down,
                                UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                UserId = oluserinfo.Refencer,
                                RegPoints = 0
                            };
                            uc.UpdateUserAcount(ad);
                        }
                    }
                }

                // Chained assignment sets both the view and the saved index, so the next postback
                // reopens view 1.
                ViewState["v"] = MultiView1.ActiveViewIndex = 1;
            }
        }

        /// <summary>
        /// Opens view 2, the rating form.
        /// </summary>
        protected void confirm2_Click(object sender, EventArgs e)
        {
            ViewState["v"] = MultiView1.ActiveViewIndex = 2;
        }

        /// <summary>
        /// Allows at most one appraisal per order: it creates one only when none exists with
        /// ItemType 1 and this order's id. The message is HTML-encoded before it is stored.
        /// </summary>
        protected void addappraiseBtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {

                if (AppraiseCenter.GetAppraiseCount("[ItemType] = 1 AND [ItemId] = " + oi.OrderId) == 0)
                {
                    // The seller side is filled with the founder uid, the site title and
                    // SalerAppraise 99. Its text fields stay empty.
                    AppraiseInfo ai = new AppraiseInfo()
                    {
                        AddTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        Appraise = (byte)Utils.StrToInt(appraiseCb.SelectedValue, 0),
                        AppraiseId = 0,
                        ComeAgain = true,
                        Explanation = string.Empty,
                        ItemId = oi.OrderId,
                        ItemType = 1,
                        Message = Server.HtmlEncode(msgtb.Text.Trim()),
                        Saler = BaseConfigs.GetFounderUid,
                        SalerAddTime = string.Empty,
                        SalerAppraise = 99,
                        SalerExplanation = string.Empty,
                        SalerMessage = string.Empty,
                        SalerName = config.WebTitle,
                        ShopId = 0,
                        StatusId = 0,
                        Tel = string.Empty,
                        UserId = userid,
                        UserIp = SYMEVIKRequest.GetIP(),
                        UserName = username,
                        Title = string.Empty
                    };
                    AppraiseCenter ac = new AppraiseCenter();
                    if (ac.CreateAppraise(ai) > 0)
                    {
                        // Points are awarded only when AppraisePoints is positive. The order is
                        // reloaded so the current ShippingPrice is used. For example, a price of
                        // 12.5 with AppraisePoints 2 gives (int)25 = 25 pay points.
                        if (config.AppraisePoints > 0)
                        {
                            oi = OrderCenter.GetOrderById(orderid);
                            //添加日志
                            AcountLogInfo acet = new AcountLogInfo()
                            {
                                UserId = userid,
                                UserMoney = 0M,
                                FrozenMoney = 0M,
                                RankPoints = 0M,
                                PayPoints = (int)(oi.ShippingPrice * config.AppraisePoints),
                                ChangeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                ChangeDesc = "评价订单" + oi.OrderNo + ",获得 " + (int)(oi.ShippingPrice * config.AppraisePoints) + "点积分（运费：" + oi.ShippingPrice + "*" + config.AppraisePoints + "）",
                                ChangeType = 3,
                                LogId = 0,
                                ActionCode = "SETAPPRAISE",
                                ItemId = oi.OrderId,
                                ItemNo = oi.OrderNo,
                                OldFrozenMoney = 0M,
                                OldPayPoints = 0M,
                                OldRankPoints = 0M,
                                OldUserMoney = 0M
                            };
                            int alid = uc.CreateAcountLog(acet);
                            // The balance is updated only after the log entry exists, with the
                            // same point count as the log.
                            if (alid > 0 && config.AppraisePoints > 0)
                            {
                                AcountDetail ad = new AcountDetail()
                                {
                                    AddIn = 0,
                                    AddInPoints = 0,
                                    Earn = 0,
                                    Promotion = 0,
                                    PromotionPoints = 0,
                                    UpPoints = (int)(oi.ShippingPrice * config.AppraisePoints),
                                    UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                    UserId = userid,
                                    RegPoints = 0
                                };
                                uc.UpdateUserAcount(ad);
                            }
                        }
                        // Shown only when CreateAppraise returns an id greater than 0.
                        appInfo.Text = "恭喜你，你的评论已成功提交，感谢你对本站的支持！";
                    }
                    else
                        appInfo.Text = "对不起，评论未能成功提交，请确认之前是否已经提交过？或与管理员联系！";
                }
                else
                    appInfo.Text = "对不起，您已经提交过评价，请勿重复提交！";

                // Always ends on view 3, where appInfo shows whichever outcome message was set.
                ViewState["v"] = MultiView1.ActiveViewIndex = 3;
            }
        }

        /// <summary>
        /// Leaves the flow for the order list.
        /// </summary>
        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("myOrder.aspx");
        }

        
    }
}
