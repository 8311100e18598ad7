/*
 * Lets a signed-in user pay an unpaid order from their account balance, optionally offsetting part
 * of it with points and a coupon. Page_Load checks the order on first display, converts its total
 * to RMB, renders the fee breakdown and works out how many points may be used, keeping the
 * exchange rate, shipping config and point cap in ViewState. paybtn_Click reloads the order and
 * reads those ViewState values back, then applies the coupon and points. If the balance covers the
 * rest, it debits the account, writes account logs, marks the order and its goods paid, and logs
 * and mails the payment.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Symevik.Core;
using Symevik.Common;
using Symevik.Entity;
using Symevik.Config;
using System.Text;

namespace Symevik.WebSite.usercenter
{
    public partial class pay_order : UserPage
    {
        /// <summary>
        /// Order being paid; set in Page_Load and fetched again in paybtn_Click from orderId.
        /// </summary>
        protected OrderInfo orderInfo;
        /// <summary>
        /// Point cap for this order: shipping price times PointPercent, lowered to MaxPointPerOrder
        /// and then to the user's available points; stays 0 when PointPercent is not positive.
        /// </summary>
        protected int max;
        /// <summary>
        /// Points the user may spend here: PayPoints, minus registration points when the shipping
        /// config does not accept them.
        /// </summary>
        protected int actualPoints;

        /// <summary>
        /// Order id from the "order" query value, 0 when absent; read as the page object is built,
        /// so both Page_Load and the click postback see it.
        /// </summary>
        private int orderId = SYMEVIKRequest.GetInt("order", 0);
        /// <summary>
        /// Multiplier from the order currency to RMB; defaults to 1, is replaced in Page_Load and
        /// is restored from ViewState on postback.
        /// </summary>
        double exchange = 1;

        /// <summary>
        /// Accumulates the HTML for the total and the fee breakdown shown in the literal.
        /// </summary>
        protected StringBuilder tp = new StringBuilder();

        protected void Page_Load(object sender, EventArgs e)
        {
            this.Title = this.Title + "-" + this.pagetitle;

            // Setup runs only on the first request; on postback the controls and ViewState keep
            // what was set here.
            if (!Page.IsPostBack)
            {
                // A missing or non-positive order id sends the user back to the order list.
                if (orderId > 0)
                {
                    orderInfo = OrderCenter.GetOrderById(orderId);

                    // Only the user's own order that is unpaid, not refunded and has StatusId 0 is
                    // shown; anything else, including a null lookup, redirects.
                    if (orderInfo != null && orderInfo.UserId == userid && orderInfo.PaymentStatus != 1 && orderInfo.RefundStatus == 0 && orderInfo.StatusId == 0)
                    {
                        // With a currency name the rate is inverted, e.g. a lookup returning 0.5
                        // gives exchange 2, so a total of 10.00 shows as 20.00 RMB; without one
                        // config.Exchange is used. ViewState keeps the value so the click handler
                        // converts with the same rate.
                        if (orderInfo.CurrencyName!=string.Empty)
                            this.ViewState["ex"] = exchange = 1/Currency.GetExchangeByCurrencyName(orderInfo.CurrencyName);
                        else
                            this.ViewState["ex"] = exchange = (double)config.Exchange;

                        // Hidden fields carry the balance and the RMB total, rounded to two
                        // places, into the page.
                        userMoneytb.Value = oluserinfo.UserMoney.ToString();
                        orderNoL.Text = orderInfo.OrderNo + "(ID:" + orderId + ")";
                        totalPrictb.Value = Math.Round(
                            (double)orderInfo.TotalPrice*exchange,2
                        ).ToString();

                        // The headline shows the RMB amount first, then the original amount in the
                        // order currency.
                        tp.Append(
                            "<strong>" + ((double)orderInfo.TotalPrice*exchange).ToString("N2") + "</strong> 人民币（" + orderInfo.CurrencyName + "："+
                            orderInfo.TotalPrice.ToString("N2") + "）"
                        );
                        tp.Append("<div class=\"pay_detail\">\r\n");
                        tp.Append("<h2>费用详细</h2>");
                        // Each fee line shows the amount in the order currency, then its RMB
                        // equivalent rounded to two decimals; insurance appears only when
                        // NeedInsurance is 1 and the value-added fee only when positive.
                        tp.Append("运费：<span>" + orderInfo.ActualShippingPrice.ToString("N2") + " " + orderInfo.CurrencyName + "(人民币：" + Math.Round((double)orderInfo.ActualShippingPrice * exchange, 2) + "）" + "<br/>");
                        if (orderInfo.NeedInsurance==1)
                        {
                            tp.Append("保险：<span>" + orderInfo.Insurance.ToString("N2") + " " + orderInfo.CurrencyName + "(人民币：" + Math.Round((double)orderInfo.Insurance * exchange, 2) + "）" + "<br/>");
                        }

                        if (orderInfo.ServicePrice > 0)
                        {
                            tp.Append("增值服务费：<span>" + orderInfo.ServicePrice.ToString("N2") + " " + orderInfo.CurrencyName + "（人民币：" + Math.Round((double)orderInfo.ServicePrice * exchange, 2) + "）" + "<br/>");
                        }

                        if (config.Services>0)
                        {
                            tp.Append("系统服务费：<span>" + orderInfo.ServicePrice.ToString("N2") + " " + orderInfo.CurrencyName + "（人民币：" + Math.Round((double)orderInfo.ServicePrice * exchange, 2) + "）" + "<br/>");
                        }

                        tp.Append("</div>");

                        totalPriceL.Text = tp.ToString();
                        usermoneyL.Text = oluserinfo.UserMoney.ToString("N2") + " 元人民币";

                        // Shipping config of the order's shipping method; saved to ViewState
                        // because the click handler needs its UseRegPoints flag.
                        ShortShippingConfigInfo sci = ShippingCenter.GetShortShippingConfigById(orderInfo.ShippingId);

                        this.ViewState["sci"] = sci;

                        actualPoints = oluserinfo.PayPoints;

                        // This shipping method does not accept registration points, so they are
                        // taken out of the spendable total.
                        if (sci.UseRegPoints == 0 && acountDetail.RegPoints > 0)
                        {
                            actualPoints -= acountDetail.RegPoints;
                        }

                        // Worked cap: shipping 50 with PointPercent 2 gives 100, MaxPointPerOrder
                        // 80 lowers it to 80, and 60 available points lowers it to 60; the int
                        // cast drops any fraction.
                        if (config.PointPercent > 0)
                        {
                            max = (int)(orderInfo.ActualShippingPrice * config.PointPercent);

                            if (config.MaxPointPerOrder < max)
                                max = config.MaxPointPerOrder;

                            if (actualPoints < max)
                                max = actualPoints;

                            // The range validator holds entered points to the cap; a cap of 0 or
                            // less hides the points row and disables its box.
                            payPointsRange.MaximumValue = max.ToString();
                            payPointsRange.ErrorMessage = "请输入0-" + max + "之间的整数！";
                            if (max <= 0)
                            {
                                paypointTr.Visible = false;
                                paypointstb.Enabled = false;
                            }
                            maxPointstb.Value = max.ToString();
                        }
                        // Stored even when PointPercent is not positive, in which case it is 0 and
                        // the click handler allows no points.
                        this.ViewState["paypoints"] = max;
                    }
                    else
                    {
                        Response.Redirect("myOrder.aspx");
                    }
                }
                else
                {
                    Response.Redirect("myOrder.aspx");
                }
            }
        }

        /// <summary>
        /// Runs on the pay button postback; all work is skipped when page validation, including the
        /// points range, fails.
        /// </summary>
        protected void paybtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                // The order is fetched again, so the payment status check reflects the current
                // stored state rather than the first load.
                orderInfo = OrderCenter.GetOrderById(orderId);

                ShortShippingConfigInfo sci = (ShortShippingConfigInfo)this.ViewState["sci"];

                if (orderInfo != null && orderInfo.UserId == userid && orderInfo.PaymentStatus != 1)
                {
                    // Only the presence of a currency record for the order's code is checked; its
                    // values go unused, and conversion uses the stored rate.
                    CurrencyInfo cinfo = Currency.GetCurrencyByCode(orderInfo.CurrencyCode);

                    if(cinfo != null)
                    {
                        // Uses the rate saved in Page_Load, so the charged total matches the
                        // figures the user saw.
                        exchange = Double.Parse(this.ViewState["ex"].ToString());

                        UserPrepaidInfo upinfo = null;

                        FullUserCouponInfo couponinfo = null;
                        //总价转换成人民币
                        decimal totalrmb = Math.Round((decimal)(((double)orderInfo.TotalPrice) * exchange), 2);

                        //使用积分
                        int usepoints = Utils.StrToInt(paypointstb.Text.Trim(),0);

                        // Entered points are clamped to the range from 0 to the cap in ViewState;
                        // non-numeric input parses as 0, and a missing ViewState entry means no
                        // points.
                        int maxpoints = this.ViewState["paypoints"] != null ? (int)this.ViewState["paypoints"] : 0;
                        if (usepoints < 0)
                            usepoints = 0;
                        if (usepoints > maxpoints)
                            usepoints = maxpoints;

                        //充值卡扣除
                        decimal prepaidcard = 0;
                        //优惠券扣除
                        decimal usecoupon = 0;

                        //积分抵扣
                        decimal points2rmb = (usepoints) * config.PayPoints;

                        // A coupon is looked up only when a serial was entered and some amount is
                        // left to pay.
                        if (couponSNtb.Text.Trim() != string.Empty && (totalrmb-prepaidcard)>0)
                        {
                            couponinfo = CouponCenter.GetFullUserCouponBySN(couponSNtb.Text.Trim());

                            // The coupon counts only if it exists, has not expired, has no
                            // recorded last use and has UseStatusId 99; it is capped at the
                            // remaining amount, so a total of 20 with a coupon of 25 uses 20.
                            if (couponinfo != null && couponinfo.ExpireTime >= DateTime.Now && couponinfo.LastUse == string.Empty && couponinfo.UseStatusId == 99)
                            {
                                if((totalrmb-prepaidcard) < couponinfo.CouponValue)
                                {
                                    usecoupon = (totalrmb - prepaidcard);
                                }
                                else
                                {
                                    usecoupon = couponinfo.CouponValue;
                                }
                            }
                        }

                        // Points may cover no more than the coupon leaves. Example: total 20,
                        // coupon 15, PayPoints 0.1 and 60 points (6 RMB) give points2rmb 5 and
                        // usepoints (int)(5/0.1) = 50.
                        if (points2rmb > 0 && totalrmb - prepaidcard - usecoupon < points2rmb)
                        {
                            points2rmb = totalrmb - prepaidcard - usecoupon;

                            usepoints = (int)(points2rmb / config.PayPoints);
                        }

                        // The remainder after deductions must come from the balance; nothing is
                        // written when it exceeds UserMoney.
                        decimal realpayrmb = totalrmb - prepaidcard - usecoupon - points2rmb;

                        if (realpayrmb <= oluserinfo.UserMoney)
                        {
                            OrderCenter oc = new OrderCenter();

                            UserCenter ucenter = new UserCenter();

                            int regUse = 0;

                            // When the shipping method accepts registration points they are spent
                            // first: 50 points with RegPoints 30 give regUse 30 and usepoints 20,
                            // while 20 points with RegPoints 30 give regUse 20 and usepoints 0.
                            if (sci.UseRegPoints > 0 && usepoints > 0)
                            {
                                regUse = acountDetail.RegPoints;
                                if (usepoints > regUse)
                                {
                                    usepoints -= regUse;
                                }
                                else
                                {
                                    regUse = usepoints;
                                    usepoints = 0;
                                }
                            }

                            // The account change is given as negative amounts for balance, pay
                            // points and registration points, with the other counters set to zero.
                            AcountDetail acountDetailEdit = new AcountDetail();
                            acountDetailEdit.AddIn = -realpayrmb;
                            acountDetailEdit.AddInPoints = -usepoints;
                            acountDetailEdit.RegPoints = -regUse;
                            acountDetailEdit.Earn = 0;
                            acountDetailEdit.Promotion = 0;
                            acountDetailEdit.PromotionPoints = 0;
                            acountDetailEdit.UpPoints = 0;
                            acountDetailEdit.UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            acountDetailEdit.UserId = userid;

                            //余额，积分更新
                            ucenter.UpdateUserAcount(acountDetailEdit);

                            // Main payment log; the deduction detail is appended to its
                            // description below, it is saved last, and its result picks the
                            // message shown.
                            AcountLogInfo acountlog = new AcountLogInfo();
                            acountlog.UserId = userid;
                            acountlog.UserMoney = -realpayrmb;
                            acountlog.FrozenMoney = 0;
                            acountlog.RankPoints = 0;
                            acountlog.PayPoints = -(usepoints + regUse);
                            acountlog.ChangeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            acountlog.ChangeDesc = "支付订单 (" + orderId + ")订单号为：" + 
                                orderInfo.OrderNo + 
                                " 共计" + 
                                orderInfo.TotalPrice.ToString("N2") + 
                                orderInfo.CurrencyName  + 
                                "(折合" + 
                                totalrmb.ToString("N2") + "元人民币）。";
                            acountlog.ChangeType = 3;
                            acountlog.ActionCode = "PAY";
                            acountlog.ItemId = orderId;
                            acountlog.ItemNo = orderInfo.OrderNo;
                            acountlog.LogId = 0;

                            // Checked after the registration split, so usepoints here counts only
                            // the non-registration part of the points spent.
                            if (usepoints > 0 || prepaidcard > 0 || usecoupon > 0)
                            {
                                // The detail text starts with the balance part; a further part is
                                // appended for each deduction that applies.
                                string bridge = "详细：余额：-" + realpayrmb;
                                if (usepoints > 0)
                                {
                                    bridge += "，积分：-" + (usepoints + regUse);

                                    // A separate points log with ChangeType 5 and action SETPAY,
                                    // tied to this order.
                                    AcountLogInfo acountlog2 = new AcountLogInfo();
                                    acountlog2.UserId = userid;
                                    acountlog2.UserMoney = 0;
                                    acountlog2.FrozenMoney = 0;
                                    acountlog2.RankPoints = 0;
                                    acountlog2.PayPoints = -usepoints;
                                    acountlog2.ChangeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                    acountlog2.ChangeDesc = "使用积分" + (usepoints + regUse)+ "点抵扣" + 
                                        orderInfo.OrderNo + 
                                        "￥" + (usepoints + regUse) * config.PayPoints + "元运费。";
                                    acountlog2.ChangeType = 5;
                                    acountlog2.ActionCode = "SETPAY";
                                    acountlog2.ItemId = orderId;
                                    acountlog2.ItemNo = orderInfo.OrderNo;
                                    acountlog2.LogId = 0;

                                    ucenter.CreateAcountLog(acountlog2);
                                }

                                if (prepaidcard > 0)
                                {
                                    bridge += "，充值卡（卡号：" + upinfo.CardNo + ")：-" + prepaidcard;

                                    upinfo.Balance = upinfo.Balance - prepaidcard;
                                    if (upinfo.Balance <= 0)
                                        upinfo.StatusId = 2;

                                    PrepaidCenter pc = new PrepaidCenter();

                                    pc.UpdateUserPrepaid(upinfo);

                                    AcountLogInfo acountlog2 = new AcountLogInfo();
                                    acountlog2.UserId = userid;
                                    acountlog2.UserMoney = 0;
                                    acountlog2.FrozenMoney = -prepaidcard;
                                    acountlog2.RankPoints = 0;
                                    acountlog2.PayPoints = 0;
                                    acountlog2.ChangeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                    acountlog2.ChangeDesc = "使用充值卡" + upinfo.CardNo + "支付" + prepaidcard + "元运费。";
                                    acountlog2.ChangeType = 6;
                                    acountlog2.ActionCode = "SETPAY";
                                    acountlog2.ItemId = orderId;
                                    acountlog2.ItemNo = orderInfo.OrderNo;
                                    acountlog2.LogId = 0;

                                    ucenter.CreateAcountLog(acountlog2);
                                }

                                // The user coupon is stamped with the current time, status 1 and
                                // the paying user, so it no longer passes the validity check
                                // above.
                                if (usecoupon > 0)
                                {
                                    bridge += "，优惠券（" + couponinfo.SN + "）：-" + usecoupon;

                                    CouponCenter cc = new CouponCenter();
                                    UserCouponInfo usercoupon = CouponCenter.GetUserCouponBySN(couponinfo.SN);

                                    usercoupon.LastUse = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                    usercoupon.StatusId = 1;
                                    usercoupon.UserId = userid;
                                    cc.UpdateUserCoupon(usercoupon);

                                    // When the coupon carries rebate points its owner gets them: a
                                    // REBATE log for the owner is written, and only if that log is
                                    // created are the owner's PromotionPoints raised.
                                    if (couponinfo.RebatePoints > 0)
                                    {
                                        //内部消费返回积分
                                        AcountLogInfo acountlog2 = new AcountLogInfo();
                                        acountlog2.UserId = couponinfo.OwnerId;
                                        acountlog2.UserMoney = 0;
                                        acountlog2.FrozenMoney = 0;
                                        acountlog2.RankPoints = 0;
                                        acountlog2.PayPoints = couponinfo.RebatePoints;
                                        acountlog2.ChangeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                        acountlog2.ChangeDesc = "使用优惠券：" + couponinfo.SN + "成功抵扣运单费用" + usecoupon +
                                            "元,系统返点共计 " + couponinfo.RebatePoints + " 点";
                                        acountlog2.ChangeType = 5;
                                        acountlog2.ActionCode = "REBATE";
                                        acountlog2.ItemNo = orderInfo.OrderNo;
                                        acountlog2.ItemId = orderId;
                                        acountlog2.LogId = 0;

                                        int createResult = ucenter.CreateAcountLog(acountlog2);
                                        if(createResult >0)
                                        {
                                            AcountDetail acountDetailAddupUse = new AcountDetail();
                                            acountDetailAddupUse.UpPoints = 0;
                                            acountDetailAddupUse.Earn = 0;
                                            //充值
                                            acountDetailAddupUse.AddIn = 0;
                                            acountDetailAddupUse.AddInPoints = 0;
                                            //推广
                                            acountDetailAddupUse.Promotion = 0;
                                            acountDetailAddupUse.PromotionPoints = couponinfo.RebatePoints;
                                            acountDetailAddupUse.UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                            acountDetailAddupUse.UserId = couponinfo.OwnerId;
                                            //充值&推广获得积分更新
                                            ucenter.UpdateUserAcount(acountDetailAddupUse);
                                        }
                                    }
                                    
                                    //抵扣费用
                                    AcountLogInfo acountlog3 = new AcountLogInfo();
                                    // The coupon deduction log has ChangeType 4 and records the
                                    // coupon amount as negative FrozenMoney.
                                    acountlog3.UserId = userid;
                                    acountlog3.UserMoney = 0;
                                    acountlog3.FrozenMoney = -usecoupon;
                                    acountlog3.RankPoints = 0;
                                    acountlog3.PayPoints = 0;
                                    acountlog3.ChangeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                    acountlog3.ChangeDesc = "使用优惠券" + couponinfo.SN + "抵扣" + usecoupon + "元运费。";
                                    acountlog3.ChangeType = 4;
                                    acountlog3.ActionCode = "SETPAY";
                                    acountlog3.ItemId = orderId;
                                    acountlog3.ItemNo = orderInfo.OrderNo;
                                    acountlog3.LogId = 0;

                                    ucenter.CreateAcountLog(acountlog3);
                                }

                                // The detail text, such as the balance and points figures, is
                                // appended to the main log description.
                                acountlog.ChangeDesc += bridge;
                            }

                            // The main log is created after every detail log and account update
                            // above.
                            int retult = ucenter.CreateAcountLog(acountlog);

                            // On success the member score rises by the RMB total cut to an int, so
                            // 20.75 adds 20; the order and its goods are marked paid before the
                            // order log and the mail.
                            if (retult > 0)
                            {
                                //增加会员等级积分
                                ucenter.AddUserScore(userid, (int)totalrmb);
                                //修改状态为已付款
                                orderInfo.PaymentStatus = 1;
                                oc.UpdateOrder(orderInfo);

                                oc.SetOrderGoodsIsPayedStatus(orderId, 1);

                                // The order log records who paid and the total in both the order
                                // currency and RMB.
                                OrderLogInfo loginfo = new OrderLogInfo();
                                loginfo.ActionCode = "ORDERPAY";
                                loginfo.ActionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                loginfo.ItemId = orderInfo.OrderId;
                                loginfo.ItemType = 0;
                                loginfo.Remark = this.username + " 在线支付包裹订单费用，费用总计："
                                    + orderInfo.TotalPrice.ToString("N2") + orderInfo.CurrencyName + "(折合" +
                                    ((double)orderInfo.TotalPrice * exchange).ToString("N2") + "元人民币，当前状态为：已付款";
                                loginfo.UserId = userid;
                                loginfo.UserName = this.username;
                                oc.CreateLog(loginfo);

                                MailCenter mc = new MailCenter();
                                // The payment mail goes to the user's stored email address with
                                // the order number and id.
                                mc.SendOrderMail("OrderPay",oluserinfo.UserName,orderInfo.OrderNo,orderInfo.OrderId.ToString(),oluserinfo.Email);

                                OperateControl1.SetInfo("", "订单支付成功！已从您的余额中扣除" + orderInfo.CurrencyCode + orderInfo.TotalPrice.ToString("N2") + orderInfo.CurrencyName + "(折合" +
                                    ((double)orderInfo.TotalPrice * exchange).ToString("N2") + "元人民币）。");
                            }
                            else
                            {
                                // When the main log fails, the order and its goods are still
                                // marked paid, and the message tells the user that no payment log
                                // was created.
                                orderInfo.PaymentStatus = 1;
                                oc.UpdateOrder(orderInfo);
                                oc.SetOrderGoodsIsPayedStatus(orderId, 1);

                                OperateControl1.SetInfo("", "订单提交成功，但未能成功生成支付日志！已从您的余额中扣除" + orderInfo.TotalPrice.ToString("N2") + orderInfo.CurrencyName + "(折合" +
                                    ((double)orderInfo.TotalPrice * exchange).ToString("N2") + "元人民币）。");
                            }
                        }
                        else
                        {
                            OperateControl1.SetInfo("", "对不起，您的余额不足，请充值后重试！");
                        }
                    }
                    else
                    {
                        OperateControl1.SetInfo("", "对不起，未能读取正确的货币信息，请联系站点管理员！");
                    }
                }
                else
                {
                    OperateControl1.SetInfo("", "对不起，订单信息错误！");
                }

                // Every valid submission ends on the second view, where OperateControl1 shows the
                // message set above.
                MultiView1.ActiveViewIndex = 1;
            }
        }
    }
}
