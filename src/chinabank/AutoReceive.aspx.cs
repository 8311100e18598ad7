/*
 * Handles the chinabank gateway's payment notice. It loads that gateway's settings and checks the
 * MD5 signature over the posted order id, status, amount and currency plus the secret key. For
 * status 20 it credits the matching recharge record with the same steps as the Alipay return page,
 * under the same shared lock. status_msg becomes ok or error for the page markup; with no
 * chinabank gateway configured, nothing is read and status_msg stays null.
 */
using System;
using System.Web.Security;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Config;

namespace Symevik.WebSite.chinabank
{
    /// <summary>
    /// 网银在线页
    /// </summary>
    public partial class AutoReceive : PageBase
    {
        /// <summary>
        /// These are filled from Request, which looks in the query string, form, cookies and server
        /// variables, so the values may arrive by GET or POST.
        /// </summary>
        protected string v_oid, v_pstatus, v_pstring, v_pmode, v_md5str, v_amount, v_moneytype, remark1, remark2, status_msg;
        protected PaymentInfo pi;
        Payments payment = new Payments();
        UserCenter uc = new UserCenter();
        /// <summary>	
        /// 当前页装载过程	
        /// </summary>	
        /// <param name="sender"></param>	
        /// <param name="e"></param>	
        protected void Page_Load(object sender, EventArgs e)
        {

            pi = payment.GetOnlinePaymentByGateway("chinabank");
            if (pi != null)
            {
                string key = pi.SecretKey;
                v_oid = Request["v_oid"];
                v_pstatus = Request["v_pstatus"];
                v_pstring = Request["v_pstring"];
                v_pmode = Request["v_pmode"];
                v_md5str = Request["v_md5str"];
                v_amount = Request["v_amount"];
                v_moneytype = Request["v_moneytype"];
                remark1 = Request["remark1"];
                remark2 = Request["remark2"];

                // The signature input is plain concatenation in this order with no separators,
                // ending in the secret key; the MD5 hex digest is then upper-cased.
                string md5str = v_oid + v_pstatus + v_amount + v_moneytype + key;
                md5str = FormsAuthentication.HashPasswordForStoringInConfigFile(md5str, "md5").ToUpper();
                // The string comparison is ordinal, so v_md5str must arrive in upper case to
                // match; a mismatch sets status_msg to error and credits nothing.
                if (md5str == v_md5str)
                {
                    // ok only means the signature matched; it is set even when the order id or
                    // status below leads to no credit.
                    status_msg = "ok";
                    //订单状态
                    int orderid = Utils.StrToInt(v_oid, 0);
                    // Utils.StrToInt gives the default 0 for a non-numeric id, which is filtered
                    // out here along with any status other than 20.
                    if (orderid > 0 && v_pstatus == "20")
                    {
                        lock (UserCenter.AcountLock)
                        {
                        // Holding UserCenter.AcountLock, shared with the Alipay return page,
                        // across this read and the IsPaid 0 check makes a repeated notice for an
                        // already paid record do nothing.
                        AcountInfo AcountEntity = uc.GetAcountById(orderid);
                        if (AcountEntity != null && AcountEntity.IsPaid == 0)
                        {
                            //修改充值状态
                            AcountEntity.IsPaid = 1;//充值状态设为1
                            // Unlike the Alipay path, no gateway trade number is stored in the
                            // note.
                            AcountEntity.AdminNote = "您的充值申请已通过网银在线接口成功入款！";
                            AcountEntity.PaidTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            AcountEntity.AdminUser = 1;
                            AcountDetail nacountdetail = new AcountDetail();
                            nacountdetail.AddIn = AcountEntity.Amount;
                            nacountdetail.AddInPoints = 0;
                            nacountdetail.Earn = 0;
                            nacountdetail.Promotion = 0;
                            nacountdetail.PromotionPoints = 0;
                            nacountdetail.UpPoints = 0;
                            nacountdetail.UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            nacountdetail.UserId = AcountEntity.UserId;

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

                            // Writes happen in this order: money log, user account detail with
                            // AddIn set to the amount, the recharge record with IsPaid 1, then its
                            // status set to 1 by id.
                            uc.CreateAcountLog(alentity);
                            uc.UpdateUserAcount(nacountdetail);

                            uc.UpdateAcount(AcountEntity);

                            uc.UpdateAcountStatus(AcountEntity.Id, 1);

                            // With AddInPoints 2 and an amount of 50, 100 points go into both the
                            // detail and the log; any fraction of the product is dropped by the
                            // cast.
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
                                nalent.ItemId = AcountEntity.Id;
                                nalent.ItemNo = "";
                                nalent.LogId = 0;
                                uc.CreateAcountLog(nalent);
                            }
                        }
                        }
                    }

                }
                else
                {
                    status_msg = "error";
                }
            }

        }
    }
}
