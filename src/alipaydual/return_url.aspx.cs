/*
 * Handles the browser's return from Alipay after a recharge payment. It copies every query-string
 * parameter into a sorted dictionary and checks it with Notify.Verify. If that check passes, it
 * shows the trade fields HTML-encoded in labels. For TRADE_FINISHED it credits the matching
 * recharge record under the shared UserCenter.AcountLock, and the IsPaid flag on the record keeps
 * a refreshed page from crediting twice. WAIT_SELLER_SEND_GOODS only shows a notice, and any other
 * status is only echoed into the response.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Config;
using Symevik.Common;
using Com.Alipay;

namespace Symevik.WebSite.alipaydual
{
    /// <summary>
    /// ALiPay接口[返回结果]
    /// </summary>
    public partial class return_url : PageBase
    {
        /// <summary>
        /// 当前页装载过程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // An empty query string leads to the no-parameters message at the end, and no
            // verification is attempted.
            SortedDictionary<string, string> sArray = GetRequestGet();

            if (sArray.Count > 0)//判断是否有带返回参数
            {
                Notify aNotify = new Notify();
                // Verify gets the whole parameter set plus notify_id and sign separately; only a
                // true result leads to any display or crediting, otherwise the page writes the
                // failure text and does nothing more.
                bool verifyResult = aNotify.Verify(sArray, Request.QueryString["notify_id"], Request.QueryString["sign"]);

                if (verifyResult)//验证成功
                {
                    //商户订单号
                    int orderid = SYMEVIKRequest.GetInt("out_trade_no", 0);

                    //支付宝交易号

                    string trade_no = Request.QueryString["trade_no"];

                    //付款金额
                    string price = Request.QueryString["price"];

                    //商品标题
                    string subject = Request.QueryString["subject"];

                    //商品描述
                    string paymentdesc = Request.QueryString["body"];

                    //买家支付宝
                    string buyer_email = Request.QueryString["buyer_email"];

                    //接收人
                    string receive_name = Request.QueryString["receive_name"];

                    //接收人地址

                    string receive_address = Request.QueryString["receive_address"];

                    //邮政编码

                    string receive_zip = Request.QueryString["receive_zip"];

                    //电话号码
                    string receive_phone = Request.QueryString["receive_phone"];

                    //手机
                    string receive_mobile = Request.QueryString["receive_mobile"];

                    // The trade status decides below whether the record is credited, only
                    // described, or only echoed.
                    string trade_status = Request.QueryString["trade_status"];

                    // Each gateway value is HTML-encoded before it goes into a label; the order id
                    // needs no encoding because it was parsed to an int, with 0 passed as the
                    // default when out_trade_no is missing or not numeric.
                    this.lbTrade_no.Text = HttpUtility.HtmlEncode(trade_no);
                    this.lbOut_trade_no.Text = orderid.ToString();
                    this.lbTotal_fee.Text = HttpUtility.HtmlEncode(price);
                    this.lbSubject.Text = HttpUtility.HtmlEncode(subject);
                    this.lbBody.Text = HttpUtility.HtmlEncode(paymentdesc);
                    this.lbBuyer_email.Text = HttpUtility.HtmlEncode(buyer_email);
                    this.lbTrade_status.Text = HttpUtility.HtmlEncode(trade_status);
                    this.lbVerify.Text = "验证成功";
                    if (Request.QueryString["trade_status"] == "WAIT_SELLER_SEND_GOODS")//为担保交易
                    {
                        // This overrides the raw status set into the same label above; the
                        // recharge record is not touched in this branch.
                        this.lbTrade_status.Text = "充值已提交，但由于您选择的是担保交易，充值金额无法及时到达您的帐户，请与网站客服联系确认支付，由客服为您确认充值！";
                    }
                    else if (Request.QueryString["trade_status"] == "TRADE_FINISHED")//为非担保交易
                    {
                        //用户充值处理
                        lock (UserCenter.AcountLock)
                        {
                        // The lock spans the read, the IsPaid check and all writes, and the
                        // chinabank receiver takes the same lock object, so two requests for one
                        // order handled in this process cannot both see IsPaid as 0 and credit it
                        // twice.
                        UserCenter uc = new UserCenter();
                        AcountInfo AcountEntity = uc.GetAcountById(orderid);

                        if (AcountEntity != null)
                        {
                            // IsPaid 0 is the only state that credits; once it is set to 1 below,
                            // reloading the return page falls to the already-completed message
                            // instead of crediting again.
                            if (AcountEntity.IsPaid == 0)
                            {
                                //修改充值状态
                                AcountEntity.IsPaid = 1;//充值状态设为1
                                // The gateway trade number is kept in the admin note as the record
                                // of this payment.
                                AcountEntity.AdminNote = "您的充值申请已通过支付宝接口成功入款！支付宝充值记录号为：" + trade_no;
                                AcountEntity.PaidTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                AcountEntity.AdminUser = 1;
                                // This detail carries only AddIn, the recharge amount, with every
                                // other counter zero, for UpdateUserAcount.
                                AcountDetail nacountdetail = new AcountDetail();
                                nacountdetail.AddIn = AcountEntity.Amount;
                                nacountdetail.AddInPoints = 0;
                                nacountdetail.Earn = 0;
                                nacountdetail.Promotion = 0;
                                nacountdetail.PromotionPoints = 0;
                                nacountdetail.UpPoints = 0;
                                nacountdetail.UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                nacountdetail.UserId = AcountEntity.UserId;

                                // Money log of type 0 with action code ADDIN; its point fields
                                // stay zero and it links to no item.
                                AcountLogInfo alentity = new AcountLogInfo();
                                alentity.UserId = AcountEntity.UserId;
                                alentity.UserMoney = AcountEntity.Amount;
                                alentity.FrozenMoney = 0;
                                alentity.RankPoints = 0;
                                alentity.PayPoints = 0;
                                alentity.ChangeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                alentity.ChangeDesc = "充值";
                                alentity.ChangeType = 0;
                                alentity.ActionCode = "ADDIN";
                                alentity.ItemId = 0;
                                alentity.ItemNo = "";
                                alentity.LogId = 0;

                                // Writes happen in this order: money log, user account detail, the
                                // recharge record now holding IsPaid 1 and the paid time, then its
                                // status set to 1 by id.
                                uc.CreateAcountLog(alentity);
                                uc.UpdateUserAcount(nacountdetail);

                                uc.UpdateAcount(AcountEntity);

                                uc.UpdateAcountStatus(AcountEntity.Id, 1);

                                this.lbTrade_status.Text = "充值成功";

                                // Bonus points are added only when the configured AddInPoints rate
                                // is positive; the (int) cast drops any fraction, so an amount of
                                // 10.5 at rate 3 gives 31 points, and that same figure goes into
                                // the detail, the log's PayPoints and the log text.
                                GeneralConfigInfo config = GeneralConfigs.GetConfig();
                                if (config.AddInPoints > 0)//充值赠送积分
                                {
                                    AcountDetail naent = new AcountDetail();
                                    naent.UpPoints = 0;
                                    naent.Earn = 0;
                                    naent.AddIn = 0;
                                    naent.AddInPoints = (int)(AcountEntity.Amount * config.AddInPoints);
                                    naent.Promotion = 0;
                                    naent.PromotionPoints = 0;
                                    naent.UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                    naent.UserId = AcountEntity.UserId;
                                    uc.UpdateUserAcount(naent);

                                    AcountLogInfo nalent = new AcountLogInfo();
                                    nalent.UserId = AcountEntity.UserId;
                                    nalent.UserMoney = 0;
                                    nalent.FrozenMoney = 0;
                                    nalent.RankPoints = 0;
                                    nalent.PayPoints = (int)(AcountEntity.Amount * config.AddInPoints);
                                    nalent.ChangeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                    nalent.ChangeDesc = "充值￥" + AcountEntity.Amount + " 元，获得" + (int)(AcountEntity.Amount * config.AddInPoints) + "点积分。";
                                    nalent.ChangeType = 5;
                                    nalent.ActionCode = "ADDIN";
                                    // Unlike the money log, this type 5 points log links back to
                                    // the recharge record through ItemId.
                                    nalent.ItemId = AcountEntity.Id;
                                    nalent.ItemNo = "";
                                    nalent.LogId = 0;
                                    uc.CreateAcountLog(nalent);
                                }

                            }
                            else
                            {
                                this.lbTrade_status.Text = "充值已完成，请勿重复刷新本页！";
                            }
                            this.lbVerify.Text = "验证成功";
                        }
                        else
                        {
                            // No recharge record for the order id, which includes the 0 used when
                            // out_trade_no is absent, leaves nothing credited and turns the verify
                            // label into an error.
                            this.lbTrade_status.Text = "您的订单记录在本站不存在，如有疑问请截屏当前页面并与本站管理员联系！";
                            this.lbVerify.Text = "验证错误";

                        }
                        }
                    }
                    else
                    {
                        // Any other status is only echoed, encoded, into the response; the
                        // recharge record is untouched.
                        Response.Write("trade_status=" + HttpUtility.HtmlEncode(Request.QueryString["trade_status"]));
                    }

                    // These writes run after every status branch once verification succeeds, so
                    // the success text and trade number are always appended.
                    Response.Write("验证成功<br />");

                    Response.Write("trade_no=" + HttpUtility.HtmlEncode(trade_no));
                    

                }
                else//验证失败
                {
                    Response.Write("验证失败");
                }
            }
            else
            {
                Response.Write("无返回参数");
            }

        }

        /// <summary>
        /// 获取支付宝GET过来通知消息，并以“参数名称=参数”键值对的方式返回。
        /// </summary>
        /// <returns>request回来的信息组成的数组</returns>
        public SortedDictionary<string, string> GetRequestGet()
        {
            int nCount = 0;

            SortedDictionary<string, string> sArray = new SortedDictionary<string, string>();

            NameValueCollection coll;
            //Load QueryString variables into NameValueCollection variable.
            coll = Request.QueryString;

            // Get names of all query keys into a string array.
            String[] requestItem = coll.AllKeys;

            for (nCount = 0; nCount < requestItem.Length; nCount++)
            {
                // NameValueCollection lists each name once in AllKeys and joins repeated values
                // with commas, so Add meets no duplicate key.
                sArray.Add(requestItem[nCount], Request.QueryString[requestItem[nCount]]);
            }

            return sArray;
        }

    }
}
