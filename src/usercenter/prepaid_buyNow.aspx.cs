/*
 * Lets a signed-in user buy a prepaid card with the money balance of their account. The first load
 * looks up the card named by the "id" query value and keeps it in ViewState. It then either shows
 * a warning before purchase or disables the buy button when the balance is short, and postbacks
 * restore the card from ViewState. The click handler reads the card and the balance afresh,
 * creates the user's card, charges the price and writes an account log. It then shows the result
 * in the second view and sends the browser to the card list after two seconds.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Symevik.Core;
using Symevik.Common;

namespace Symevik.WebSite.usercenter
{
    /// <summary>
    /// 预充值卡购买页面
    /// </summary>
    public class prepaid_buyNow : UserPage
    {
        /// <summary>
        /// Read from the query string when the page object is built, so every request, postbacks
        /// included, sees the same id; 0 means the value is absent or unreadable.
        /// </summary>
        int id = SYMEVIKRequest.GetInt("id", 0);

        /// <summary>
        /// Filled on first load from the lookup and on postback from ViewState, so markup bound by
        /// DataBind can use it.
        /// </summary>
        protected Symevik.Entity.PrepaidInfo prepaidInfo;

        protected MultiView MultiView1;
        protected View View1;
        protected Literal hintL;
        protected Button buybtn;
        protected View View2;
        protected Symevik.WebSite.include.control.OperateControl OperateControl1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (id > 0)
                {
                    prepaidInfo = PrepaidCenter.GetPrepaidById(id);

                    if (prepaidInfo == null)
                    {
                        Response.Redirect("buy_prepaid.aspx");
                    }
                    else
                    {
                        // Kept in ViewState so a postback can restore the card without another
                        // lookup; the click handler still reads it afresh before charging.
                        ViewState["pd"] = prepaidInfo;
                        
                        // This balance only drives the hint and the button: with balance 50 and
                        // price 30 the warning shows, with price 60 the button is disabled. The
                        // binding check is made again at purchase time.
                        if (oluserinfo.UserMoney >= prepaidInfo.Price)
                        {
                            hintL.Text = "友情提醒：您的帐户余额足够购买本卡（本次操作将不可恢复，且购买后卡额不可提现）";
                        }
                        else
                        {
                            hintL.Text = "友情提示：您人民币账户余额不足无法购卡，请先充值，充值后继续购卡。 &nbsp;  <a href=\"pay.aspx\">在线充值</a>";
                            this.buybtn.Enabled = false;
                        }
                    }

                    this.DataBind();
                }
                else
                {
                    // Without a positive id there is no card to show, so the user is sent back to
                    // the card list.
                    Response.Redirect("buy_prepaid.aspx");
                    return;
                }
            }
            else
            {
                prepaidInfo = (Symevik.Entity.PrepaidInfo)ViewState["pd"];
            }
        }
        
        /// <summary>
        /// 购买预充值卡
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void buybtn_Click(object sender, EventArgs e)
        {
            if(this.Page.IsValid)
            {
                // Read again from the store rather than from ViewState, so the price charged is
                // the current one.
                prepaidInfo = PrepaidCenter.GetPrepaidById(id);

                // One purchase at a time checks and takes the balance, read afresh, so two at once cannot overspend it.
                lock (UserCenter.AcountLock)
                {
                if (UserCenter.GetFullUserInfo(this.userid).UserMoney >= prepaidInfo.Price)
                {
                    UserCenter uc = new UserCenter();
                    
                    // The new card starts with its par value as balance, which can differ from the
                    // price paid. A card with par value 100 sold at 95 gets Balance 100 while 95
                    // leaves the account. The card number is an 18-character random string and
                    // StatusId starts at 1.
                    Symevik.Entity.UserPrepaidInfo urpplaid = new Symevik.Entity.UserPrepaidInfo() 
                    { 
                        AddTime = DateTime.Now, Balance = prepaidInfo.ParValue, CardName = prepaidInfo.CardName, Id = 0,
                        OriginalAmount = prepaidInfo.ParValue, PaidTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), PrepaidId = prepaidInfo.PrepaidId, 
                        StatusId = 1, UserId = this.userid, CardNo = Symevik.Common.Utils.GetRandomString(18)
                    };
                    PrepaidCenter pdc = new PrepaidCenter();
                    int prepaidId = pdc.CreateUserPrepaid(urpplaid);

                    // The account is charged only after the card row was created with a positive
                    // id, so a failed insert leaves the balance untouched.
                    if (prepaidId > 0)
                    {
                        #region 变更用户帐户金额和记录日志

                        // AddIn is the negated price, so a price of 30 posts -30 to the account;
                        // the log below reuses the same signed amount.
                        Symevik.Entity.AcountDetail addup = new Symevik.Entity.AcountDetail()
                        {
                            AddIn = -prepaidInfo.Price, AddInPoints = 0, Earn = 0, Promotion = 0, PromotionPoints = 0,
                            UpPoints = 0, UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), UserId = this.userid
                        };
                        uc.UpdateUserAcount(addup);

                        // ItemId and ItemNo tie the log entry to the new card's row id and card
                        // number.
                        Symevik.Entity.AcountLogInfo locg = new Symevik.Entity.AcountLogInfo()
                        {
                            UserId = this.userid, UserMoney = addup.AddIn, FrozenMoney = 0, RankPoints = 0, PayPoints = 0,
                            ChangeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ChangeDesc = "购买" + prepaidInfo.CardName + " 预充值卡(卡号："+ urpplaid.CardNo +")， 共花费" + prepaidInfo.Price.ToString("N2") + " 元人民币。", 
                            ChangeType = (short)LogChangeType.NomalOrder, ActionCode = "PREPAID", ItemId = prepaidId, ItemNo = urpplaid.CardNo, LogId = 0
                        };
                        uc.CreateAcountLog(locg);

                        #endregion

                        this.OperateControl1.SetInfo("", "<span class=\"red\">购卡成功！</span>您的" + prepaidInfo.CardName + "已购买成功，卡号为：" + urpplaid.CardNo + "<a href=\"#\">点此</a>管理我的充值卡。");
                    }
                    else
                    {
                        //提交订单发生错误！
                        this.OperateControl1.SetInfo("", "<span class=\"red\">下单失败！</span>系统错误，请返回重试，如仍有问题请与管理员联系。");
                    }
                }
                else
                {
                    //余额不足！
                    this.OperateControl1.SetInfo("", "<span class=\"red\">下单失败！</span>您的余额不足，请充值后下单。");
                }
                }

                // Every valid submission, whatever its outcome, ends on the second view, whose
                // OperateControl shows the message set above.
                this.MultiView1.ActiveViewIndex = 1;
                // Registered as a startup script so the result stays visible for 2000 ms before
                // the card list loads.
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "cback", "setTimeout(\"location.href='my_prepaidCard.aspx'\",2000);", true);
            }
        }

        
    }
}
