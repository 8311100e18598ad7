/*
 * Receives the gateway's asynchronous payment notification for direct pay and, once it is
 * verified, credits the member's balance for the matching recharge record. Every posted field is
 * copied into a sorted dictionary and handed to AlipayNotify with the configured partner, key,
 * charset, sign type and transport. A notification counts only when the check result is "true" and
 * the computed signature equals the posted sign. For TRADE_FINISHED or TRADE_SUCCESS, the record
 * named by out_trade_no is marked paid, the money is logged and added, and bonus points may
 * follow, all under UserCenter.AcountLock. The reply body is "success", "fail" or a no-parameters
 * message.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Symevik.Core;
using Symevik.Common;
using Symevik.Entity;
using AlipayClass;
using Symevik.Config;


namespace Symevik.WebSite.alidirect
{
    public partial class notify_url : System.Web.UI.Page
    {
        /// <summary>
        /// Copies each posted form field into a key-sorted dictionary, the form in which
        /// AlipayNotify receives them. Request.Form joins repeated values of one name with commas,
        /// and AllKeys lists each name once, so each Add gets a distinct key.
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

            AlipayConfig apc = new AlipayConfig("alipaydirect");
            /////////////////////////////////////////////////
            string partner = apc.Partner; //合作身份者ID，以2088开头的16位纯数字
            string key = apc.Key;//安全检验码，以数字和字母组成的32位字符
            string input_charset = apc.Input_charset;//字符编码格式 目前支持 GBK 或 utf-8
            string sign_type = apc.Sign_type;//加密方式
            string transport = apc.Transport;//访问模式,根据自己的服务器是否支持ssl访问，若支持请选择https；若不支持请选择http


            // An empty form, such as a plain GET, gets the no-parameters reply without any
            // verification.
            if (sPara.Count > 0)//判断是否有带返回参数
            {
                AlipayNotify aliNotify = new AlipayNotify(sPara, Request.Form["notify_id"], partner,key,input_charset,sign_type,transport);
                string verifyResult = aliNotify.ResponseTxt;//获取消息验证返回结果

                string sign = Request.Form["sign"];
                string mysign = aliNotify.Mysign;//获取签名验证结果
                // Both checks must pass: the remote result string must be exactly "true", and the
                // posted sign must equal the one AlipayNotify computed from sPara with the
                // configured key.
                if (verifyResult == "true" && sign == mysign)//验证成功
                {   
                    string trade_no = Request.Form["trade_no"];

                    //如果trade_status=TRADE_FINISHED表示交易已经成功走完
                    //如果trade_status=TRADE_SUCCESS表示交易暂时走完了，但既不保证信用服务能正常进行也不会退款，最终状态会变成TRADE_SUCCESS


                    //商户订单号
                    int out_trade_no = SYMEVIKRequest.GetInt("out_trade_no", 0);
                    //trade_no|out_trade_no|total_fee|subject|body|buyer_email|trade_status
                    string total_fee = Request.Form["total_fee"];//交易金额
                    string subject = Request.Form["subject"];  //交易标题
                    string body = Request.Form["body"]; //商品内容
                    string buyer_email = Request.Form["buyer_email"];
                    string trade_status = Request.Form["trade_status"];

                    // Only these two statuses credit the account; any other verified status still
                    // gets "success" and changes nothing.
                    if (Request.Form["trade_status"] == "TRADE_FINISHED" || Request.Form["trade_status"] == "TRADE_SUCCESS")
                    {
                        //////////////////////===============
                        lock (UserCenter.AcountLock)
                        {
                        // The lookup, the IsPaid check and all updates run inside the shared lock,
                        // so two notifications for the same record handled by this process run one
                        // after the other, and the second reads the record only after the first
                        // has finished its updates.
                        UserCenter uc = new UserCenter();
                        AcountInfo model = uc.GetAcountById(out_trade_no);
                        decimal paidFee;
                        // Credits only an existing, still unpaid record whose Amount equals the
                        // posted total_fee. Decimal comparison ignores trailing zeros, so "100.00"
                        // matches an Amount of 100. A mismatch, a parse failure or a missing
                        // record skips the credit but still gets "success".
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
                            // Saves the record as paid and sets its status to 1, then writes the
                            // money log and adds Amount to the member's balance.
                            uc.UpdateAcount(model);
                            uc.UpdateAcountStatus(model.Id, 1);
                            uc.CreateAcountLog(acc);
                            uc.UpdateUserAcount(acd);
                            GeneralConfigInfo config = GeneralConfigs.GetConfig();

                            //判断充值利率
                            if (config.AddInPoints > 0)
                            {
                                AcountDetail acd1 = new AcountDetail();
                                acd1.UpPoints = 0;
                                acd1.Earn = 0;
                                acd1.AddIn = 0;
                                // Bonus points are the amount times the configured rate, truncated
                                // by the int cast: 99.99 at a rate of 2 gives 199.98, stored as
                                // 199.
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
                                // The description repeats the same truncated points figure. ItemId
                                // ties this log entry to the recharge record, while the money log
                                // above uses 0.
                                acc1.ChangeDesc = "充值￥" + model.Amount + " 元，获得" + (int)(model.Amount * config.AddInPoints) + "点积分。";
                                acc1.ChangeType = (byte)AccountType.Earn;
                                acc1.ActionCode = "ADDIN";
                                acc1.ItemId = model.Id;
                                acc1.ItemNo = "";
                                acc1.LogId = 0;
                                uc.CreateAcountLog(acc1);
                            }
                        }
                        }
 //////////////////////////////////////////=============
                        Response.Write("success");
                    }
                    else
                    {
                        Response.Write("success");
                    }

                    

                    
                }
                else//验证失败
                {
                    // A failed check gets "fail" and leaves every record untouched.
                    Response.Write("fail");
                }

                
            }
            else
            {
                Response.Write("无通知参数");
            }
        }




    }
}
