/*
 * Handles the return call from the online payment gateway for account top-ups. It loads the
 * gateway settings, reads the returned fields and rebuilds an MD5 signature from order id, status,
 * amount, currency and the secret key. The top-up record whose id came back as the order number is
 * credited only when that signature matches and the status is "20". Crediting runs under a shared
 * lock and only while the record is unpaid, so a repeated callback or a page refresh writes a
 * notice instead of crediting twice.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Symevik.Common;
using Symevik.Config;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.chinabank
{
    public partial class Receive : PageBase
    {
        private Payments payment = new Payments();
        private UserCenter uc = new UserCenter();

        protected string v_oid; // 订单号
        protected string v_pstatus; // 系统处理结果,成功=20
        protected string v_pstring; // 处理结果描述
        protected string v_pmode; // 支付方式
        protected string v_amount; // 订单金额
        protected string v_moneytype; // 结算币种
        protected string remark1; // 备注字段1
        protected string remark2; // 备注字段2
        protected string v_md5str; // 拼凑后的MD5校验值


        protected string status_msg; // 支付结果描述
        protected string str;

        protected PaymentInfo pi;

        protected HtmlForm form1;
        protected Symevik.WebSite.include.control.FooterControl FooterControl1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The gateway record supplies the secret key; without it the page does nothing and
            // renders with every field empty.
            pi = payment.GetOnlinePaymentByGateway("chinabank");
            if (pi != null)
            {
                string key = pi.SecretKey; // 支付密钥

                v_oid = SYMEVIKRequest.GetString("v_oid");
                v_pstatus = SYMEVIKRequest.GetString("v_pstatus");
                v_pstring = SYMEVIKRequest.GetString("v_pstring");
                v_pmode = SYMEVIKRequest.GetString("v_pmode");
                v_md5str = SYMEVIKRequest.GetString("v_md5str");
                v_amount = SYMEVIKRequest.GetString("v_amount");
                v_moneytype = SYMEVIKRequest.GetString("v_moneytype");
                remark1 = SYMEVIKRequest.GetString("remark1");
                remark2 = SYMEVIKRequest.GetString("remark2");

                // 拼凑加密串
                string signature = v_oid + v_pstatus + v_amount + v_moneytype + key;

                // The comparison below is case-sensitive against the upper-cased digest, so the
                // value the gateway sends must be upper-case hex to match.
                signature = FormsAuthentication.HashPasswordForStoringInConfigFile(signature, "md5").ToUpper();

                if (signature == v_md5str)
                {
                    // Only status "20" credits the account; any other verified status ends here
                    // with no output and no status message.
                    if (v_pstatus.Equals("20"))
                    {
                        // v_oid carries the top-up record id that sendto.aspx created; a
                        // non-numeric or zero value becomes 0 and is ignored.
                        int acid = Utils.StrToInt(v_oid, 0);
                        if (acid > 0)
                        {
                            // The shared lock makes the IsPaid check and the updates below one
                            // step within this process, so two simultaneous notifications cannot
                            // both see IsPaid == 0 and both credit.
                            lock (UserCenter.AcountLock)
                            {
                            AcountInfo acountinfo = uc.GetAcountById(acid);
                            if (acountinfo != null)
                            {
                                // IsPaid is the guard against double credit: once it is 1, later
                                // callbacks for the same id take the else branch.
                                if (acountinfo.IsPaid == 0)
                                {
                                    acountinfo.IsPaid = 1;
                                    acountinfo.AdminNote = "您的充值申请已通过网银在线接口成功入款！";
                                    acountinfo.PaidTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                    acountinfo.AdminUser = 1;

                                    // The balance change carries only the deposited amount in
                                    // AddIn, with every other counter zero.
                                    AcountDetail ad = new AcountDetail();
                                    ad.AddIn = acountinfo.Amount;
                                    ad.AddInPoints = 0;
                                    ad.Earn = 0;
                                    ad.Promotion = 0;
                                    ad.PromotionPoints = 0;
                                    ad.UpPoints = 0;
                                    ad.UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                    ad.UserId = acountinfo.UserId;

                                    // Log entry for the money movement, of type ADDIN, with no
                                    // linked item.
                                    AcountLogInfo acl = new AcountLogInfo();
                                    acl.UserId = acountinfo.UserId;
                                    acl.UserMoney = acountinfo.Amount;
                                    acl.FrozenMoney = 0;
                                    acl.RankPoints = 0;
                                    acl.PayPoints = 0;
                                    acl.ChangeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                    acl.ChangeDesc = "充值";
                                    acl.ChangeType = (byte)AcountLogType.ADDIN;
                                    acl.ActionCode = "ADDIN";
                                    acl.ItemId = 0;
                                    acl.ItemNo = string.Empty;
                                    acl.LogId = 0;

                                    // The log is written first, then the balance change, then the
                                    // record is saved with IsPaid = 1 and its status is set to 1.
                                    uc.CreateAcountLog(acl);

                                    uc.UpdateUserAcount(ad);
                                    uc.UpdateAcount(acountinfo);

                                    uc.UpdateAcountStatus(acountinfo.Id, 1);

                                    //线上充值 积分比率
                                    GeneralConfigInfo config = GeneralConfigs.GetConfig();

                                    // Bonus points are the amount times the AddInPoints rate,
                                    // truncated to int: 99.50 at rate 2 gives 199, and at rate 0.5
                                    // gives 49. A rate of 0 or below skips the bonus.
                                    if (config.AddInPoints > 0)
                                    {
                                        AcountDetail ad2 = new AcountDetail();
                                        ad2.UpPoints = 0;
                                        ad2.Earn = 0;
                                        ad2.AddIn = 0;
                                        ad2.AddInPoints = (int)(acountinfo.Amount * config.AddInPoints);
                                        ad2.Promotion = 0;
                                        ad2.PromotionPoints = 0;
                                        ad2.UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                        ad2.UserId = acountinfo.UserId;

                                        uc.UpdateUserAcount(ad2);

                                        // A second log entry records the points earned; it is of
                                        // type POINTED and is linked to the top-up record id.
                                        AcountLogInfo acl2 = new AcountLogInfo();
                                        acl2.UserId = acountinfo.UserId;
                                        acl2.UserMoney = 0;
                                        acl2.FrozenMoney = 0;
                                        acl2.RankPoints = 0;
                                        acl2.PayPoints = (int)(acountinfo.Amount * config.AddInPoints);
                                        acl2.ChangeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                        acl2.ChangeDesc = "充值￥" + acountinfo.Amount + " 元，获得" + (int)(acountinfo.Amount * config.AddInPoints) + "点积分。";
                                        acl2.ChangeType = (byte)AcountLogType.POINTED;
                                        acl2.ActionCode = "ADDIN";
                                        acl2.ItemId = acountinfo.Id;
                                        acl2.ItemNo = string.Empty;
                                        acl2.LogId = 0;

                                        uc.CreateAcountLog(acl2);
                                    }
                                }
                                else
                                {
                                    // The record is already paid, so only a notice is written and
                                    // nothing is credited again.
                                    Response.Write("充值已完成，请勿重复刷新本页！");
                                }
                            }
                            else
                            {
                                // No top-up record has this id, so a notice asks the user to
                                // contact the site administrator.
                                Response.Write("您的订单记录在本站不存在，如有疑问请截屏当前页面并与本站管理员联系！");
                            }
                            }
                        }
                    }
                }
                else
                {
                    // Signature mismatch: only status_msg is set for the markup, and no record is
                    // touched.
                    status_msg = "校验失败，数据可疑";
                }
            }
        }
    }
}
