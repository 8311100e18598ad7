/*
 * Handles the gateway's asynchronous notifications for the buyer-created trades started on this
 * folder's default page. Posted fields are gathered into a sorted dictionary and checked with
 * Com.Alipay.Notify.Verify against the posted notify_id and sign. Verified notifications in a
 * waiting state, or in any unlisted state, are only acknowledged. TRADE_FINISHED credits the
 * recharge record named by out_trade_no under UserCenter.AcountLock. Replies are "success", "fail"
 * or a no-parameters message.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;
using Com.Alipay;
using Symevik.Config;


namespace Symevik.WebSite.alipaydual
{

    public partial class notify_url : System.Web.UI.Page
    {
        /// <summary>
        /// Each field name from AllKeys, with repeated values joined by commas, goes once into a
        /// key-sorted dictionary that is then passed to Verify.
        /// </summary>
        public SortedDictionary<string, string> GetRequestPost()
        {
            int i = 0;
            SortedDictionary<string, string> sArray = new SortedDictionary<string, string>();
            System.Collections.Specialized.NameValueCollection coll;
            //Load Form variables into NameValueCollection variable.
            coll = Request.Form;

            // Get names of all forms into a string array.
            String[] requestItem = coll.AllKeys;

            for (i = 0; i < requestItem.Length; i++)
            {
                sArray.Add(requestItem[i], Request.Form[requestItem[i]]);
            }

            return sArray;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            SortedDictionary<string, string> sPara = GetRequestPost();

            if (sPara.Count > 0)//判断是否有带返回参数
            {
                Notify aliNotify = new Notify();
                // Verification here returns a single bool, and no partner, key or signing settings
                // are passed in.
                bool verifyResult = aliNotify.Verify(sPara, Request.Form["notify_id"], Request.Form["sign"]);
                if (verifyResult)
                {
                    string trade_no = Request.Form["trade_no"]; //支付宝交易号

                    //如果trade_status=WAIT_BUYER_PAY表示买家开始购买进入支付系统
                    //如果trade_status=WAIT_SELLER_SEND_GOODS表示买家已经付款，等待卖家发货
                    //如果trade_status=WAIT_BUYER_CONFIRM_GOODS表示卖家已经发货，等待买家确认
                    //如果trade_status=TRADE_FINISHED表示交易已经成功完成
                    //如果trade_status是其他状态说明交易完闭

                    //商户订单号
                    int out_trade_no = SYMEVIKRequest.GetInt("out_trade_no", 0);
                    //交易金额
                    string total_fee = Request.Form["price"];
                    //交易标题
                    string subject = Request.Form["subject"];
                    //商品内容
                    string body = Request.Form["body"];
                    string buyer_email = Request.Form["buyer_email"];

                    string trade_status = Request.Form["trade_status"];
                    // The three waiting states only acknowledge the notification; no money moves
                    // until TRADE_FINISHED.
                    if (Request.Form["trade_status"] == "WAIT_BUYER_PAY")
                    {
                        Response.Write("success");
                    }
                    else if (Request.Form["trade_status"] == "WAIT_SELLER_SEND_GOODS")
                    {
                        Response.Write("success");
                    }
                    else if (Request.Form["trade_status"] == "WAIT_BUYER_CONFIRM_GOODS")
                    {
                        Response.Write("success");
                    }

                    else if (Request.Form["trade_status"] == "TRADE_FINISHED")
                    {

                        //////////////////////======================

                        lock (UserCenter.AcountLock)
                        {
                        // The lookup, the unpaid check and the updates run together inside the
                        // shared lock, so this process handles two notifications for one record
                        // one at a time, and the second reads the record only after the first has
                        // finished its updates.
                        UserCenter uc = new UserCenter();
                        AcountInfo model = uc.GetAcountById(out_trade_no);
                        decimal paidFee;
                        // Credits only an existing unpaid record whose Amount equals the posted
                        // price, parsed as an invariant-culture decimal: "50.00" matches 50,
                        // "50.01" does not. A mismatch, a parse failure or a missing record still
                        // gets "success".
                        if (model != null && model.IsPaid == 0
                            && decimal.TryParse(total_fee, NumberStyles.Number, CultureInfo.InvariantCulture, out paidFee)
                            && paidFee == model.Amount)
                        {

                            model.IsPaid = 1;
                            model.AdminNote = "您的充值申请已通过支付宝接口成功入款！支付宝充值记录号为：" + trade_no;
                            model.PaidTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            model.AdminUser = 1;
                            AcountDetail acd = new AcountDetail();
                            acd.AddIn = model.Amount;
                            acd.AddInPoints = 0;
                            acd.Earn = 0;
                            acd.Promotion = 0;
                            acd.PromotionPoints = 0;
                            acd.UpPoints = 0;
                            acd.UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            acd.UserId = model.UserId;
                            AcountLogInfo acc = new AcountLogInfo();
                            acc.UserId = model.UserId;
                            acc.UserMoney = model.Amount;
                            acc.FrozenMoney = 0;
                            acc.RankPoints = 0;
                            acc.PayPoints = 0;
                            acc.ChangeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            acc.ChangeDesc = "充值";
                            acc.ChangeType = (byte)AccountType.AddIn;
                            acc.ActionCode = "ADDIN";
                            acc.ItemId = 0;
                            acc.ItemNo = "";
                            acc.LogId = 0;
                            // Here the money log and balance change are written before the record
                            // is saved as paid and its status set to 1, while the direct-pay
                            // handler saves the record first.
                            uc.CreateAcountLog(acc);
                            uc.UpdateUserAcount(acd);
                            uc.UpdateAcount(model);
                            uc.UpdateAcountStatus(model.Id, 1);
                            GeneralConfigInfo config = GeneralConfigs.GetConfig();

                            //判断充值利率
                            if (config.AddInPoints > 0)
                            {
                                AcountDetail acd1 = new AcountDetail();
                                acd1.UpPoints = 0;
                                acd1.Earn = 0;
                                acd1.AddIn = 0;
                                // Points equal Amount times the configured rate, truncated by the
                                // int cast: 50.75 at rate 3 gives 152.25, stored as 152. The log
                                // below repeats that figure.
                                acd1.AddInPoints = (int)(model.Amount * config.AddInPoints);
                                acd1.Promotion = 0;
                                acd1.PromotionPoints = 0;
                                acd1.UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                acd1.UserId = model.UserId;
                                uc.UpdateUserAcount(acd1);

                                AcountLogInfo acc1 = new AcountLogInfo();
                                acc1.UserId = model.UserId;
                                acc1.UserMoney = 0;
                                acc1.FrozenMoney = 0;
                                acc1.RankPoints = 0;
                                acc1.PayPoints = (int)(model.Amount * config.AddInPoints);
                                acc1.ChangeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                acc1.ChangeDesc = "充值￥" + model.Amount + " 元，获得" + (int)(model.Amount * config.AddInPoints) + "点积分。";
                                acc1.ChangeType = (byte)AccountType.Earn;
                                acc1.ActionCode = "ADDIN";
                                // The points log carries the recharge id in ItemId, while the
                                // money log above uses 0.
                                acc1.ItemId = model.Id;
                                acc1.ItemNo = "";
                                acc1.LogId = 0;
                                uc.CreateAcountLog(acc1);
                            }
                        }
                        }
                        //////////////////////==========
                        Response.Write("success");
                    }
                    else
                    {
                        // Any other verified status is acknowledged without touching the account.
                        Response.Write("success");
                    }
                }
                else//验证失败
                {
                    // Failed verification gets "fail" and changes nothing.
                    Response.Write("fail");
                }
            }
            else
            {
                // A request with no form fields gets this plain-text reply without verification.
                Response.Write("无通知参数");
            }
        }
    }
}
