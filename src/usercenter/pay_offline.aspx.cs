/*
 * Lets a signed-in user record a credit-card top-up request against one of their saved cards. On
 * the first request only, the amount box is prefilled from the "amount" request value and the
 * drop-down is filled with the user's cards behind a "0" placeholder. On submit, the validator
 * rejects the placeholder, and the click handler checks again that the chosen card belongs to the
 * user. It then saves a new account record whose user note carries the card's details and
 * redirects to the top-up log; otherwise it shows a failure message in the second view.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.usercenter
{
    public partial class pay_offline : UserPage
    {
        /// <summary>
        /// Read once per request when the page object is built, so it holds the query value even on
        /// postbacks, where it is ignored.
        /// </summary>
        private string amt = SYMEVIKRequest.GetString("amount");
        protected void Page_Load(object sender, EventArgs e)
        {
            Title += "-" + pagetitle;
            // Filling only on first load keeps the user's edited amount and selected card from
            // being reset by postbacks.
            if (!IsPostBack)
            {
                // A non-numeric value such as "abc" leaves the box empty instead of prefilling it.
                if (amt != string.Empty && Utils.IsDouble(amt))
                {
                    amounttb.Text = amt;
                }
                CreditCardLoad();
            }
        }

        #region   CreditCardLoad
        private void CreditCardLoad()
        {
            IList<CreditCardInfo> clist = CreditCardCenter.GetCreditCard(0, "[UserId] = " + userid, string.Empty);
            carddpl.Items.Clear();
            // The placeholder uses value "0", which cardValidator_ServerValidate treats as "no
            // card chosen".
            carddpl.Items.Add(new ListItem("请选择", "0"));
            foreach (CreditCardInfo info in clist)
            {
                carddpl.Items.Add(new ListItem(info.CardType + "：" + info.CardNo + "（持卡人：" + info.Cardholder + "）", info.CardId.ToString()));
            }
            carddpl.ClearSelection();
        }

        /// <summary>
        /// Reloads the user's card list on every call, so a posted card id that is not among this
        /// user's cards is refused.
        /// </summary>
        private bool IsUserCard(int cardId)
        {
            foreach (CreditCardInfo info in CreditCardCenter.GetCreditCard(0, "[UserId] = " + userid, string.Empty))
            {
                if (info.CardId.ToString() == cardId.ToString())
                    return true;
            }
            return false;
        }
        #endregion

        #region  addbtn_Click
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                Payments payment = new Payments();
                UserCenter usercenter = new UserCenter();
                // Unparsable selected values become 0, the same as the placeholder.
                int cardId = Utils.StrToInt(carddpl.SelectedValue, 0);
                CreditCardInfo cardInfo = IsUserCard(cardId) ? CreditCardCenter.GetCreditCardById(cardId) : null;
                if (cardInfo != null)
                {
                    AcountInfo infor = new AcountInfo()
                    {
                        AddTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        AdminNote = string.Empty,
                        AdminUser = -1,
                        Amount = Decimal.Parse(amounttb.Text.Trim()),
                        Id = 0,
                        IsPaid = 0,
                        PaidTime = string.Empty,
                        Payment = payment.GetPaymentNameByGateway("creditcard"),
                        ProcessType = 0,
                        UserId = this.userid,
                        UserNote = string.Empty
                    };
                    // The note is rebuilt line by line from the card record, replacing the empty
                    // UserNote set in the initializer.
                    infor.UserNote = "持卡人：" + cardInfo.Cardholder + "\r\n";
                    infor.UserNote += cardInfo.CardType + "：" + cardInfo.CardNo + "\r\n";
                    infor.UserNote += "CVV：" + cardInfo.CVV + "\r\n";
                    infor.UserNote += "到期时间：" + cardInfo.ExpirationDate + "\r\n";
                    infor.UserNote += "地址：" + AreaCenter.GetAreaName(cardInfo.Country) + AreaCenter.GetAreaName(cardInfo.Province) + AreaCenter.GetAreaName(cardInfo.City) + cardInfo.Address + "\r\n";
                    infor.UserNote += "邮编：" + cardInfo.ZipCode;
                    usercenter.CreateAcount(infor);
                    // Response.Redirect with one argument ends the response, so the view switch
                    // below only takes effect on the failure path.
                    Response.Redirect("myAddinLog.aspx");
                }
                else
                    OperateControl1.SetInfo("", "充值失败，您的信用卡信息不存在！");
                this.MultiView1.ActiveViewIndex = 1;
            }
        }
        #endregion

        #region  cardValidator_ServerValidate
        /// <param name="source"></param>
        /// <param name="args"></param>
        protected void cardValidator_ServerValidate(object source, ServerValidateEventArgs args)
        {
            // Any selection other than the "0" placeholder passes; Page.IsValid in addbtn_Click is
            // then false if this fails.
            args.IsValid = args.Value != "0";
        }
        #endregion
        /// <summary>
        /// Control fields bound to the markup by ID; their names must match the .aspx declarations.
        /// </summary>
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.WebControls.MultiView MultiView1;
        protected System.Web.UI.WebControls.View View1;
        protected System.Web.UI.WebControls.DropDownList carddpl;
        protected System.Web.UI.WebControls.CustomValidator cardValidator;
        protected Symevik.Control.TextBox amounttb;
        protected System.Web.UI.WebControls.Button addbtn;
        protected System.Web.UI.WebControls.View View2;
        protected Symevik.WebSite.include.control.OperateControl OperateControl1;
    }
}
