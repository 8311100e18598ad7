/*
 * Adds or edits a payment method. On first load with a positive query id, it copies the stored
 * record into the form, selects its gateway, runs GatewayLoad to show that gateway's rows and
 * locks the gateway list. GatewayLoad decides which credential rows appear and which logo shows,
 * and it clears the credential boxes each time it runs, including when the gateway selection
 * changes. Saving builds a PaymentInfo whose IsCOD and IsOnline flags come from the gateway value.
 * It updates the record for a positive id or creates one otherwise, then shows a message view that
 * redirects to the list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Cache;

namespace Symevik.WebSite.manager.payment
{
    /// <summary>
    /// 支付方式编辑
    /// </summary>
    public partial class edit_payment : AdminPage
    {
        Payments pay = new Payments();
        private bool isonline;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (SYMEVIKRequest.GetInt("id", 0) > 0)
                {
                    PaymentInfo pmi = pay.GetPaymentById(SYMEVIKRequest.GetInt("id", 0));
                    if (pmi != null)
                    {
                        paymentnametb.Text = pmi.PaymentName;//支付
                        // The matching loop stops at the first item whose value equals the stored
                        // gateway; if none matches, no item is explicitly selected.
                        gatewaydpl.ClearSelection();
                        foreach (ListItem li in gatewaydpl.Items)
                        {
                            if (li.Value == pmi.Gateway)
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                        chargetb.Text = pmi.Charge.ToString();
                        ispercentcb.Checked = pmi.IsPercent;
                        sortidtb.Text = pmi.SortId.ToString();
                        // Descriptions are saved HTML-encoded, so they are decoded here to give
                        // the editor its markup back.
                        desctb.Value = Server.HtmlDecode(pmi.Description);
                        // GatewayLoad must run before the credential boxes are filled below,
                        // because it clears them. If the order were swapped, the stored merchant
                        // code, key, partner and email would vanish from the form.
                        GatewayLoad();
                        // The gateway cannot be changed on an existing record.
                        gatewaydpl.Enabled = false;
                        MerchantCodetb.Text = pmi.MerchantCode;
                        SecretKeytb.Text = pmi.SecretKey;
                        secondKeytb.Text = pmi.SecondKey;
                        Partnertb.Text = pmi.Partner;
                        Emailtb.Text = pmi.Email;
                        addbtn.Text = "更新";
                    }
                    else
                    {
                        Response.Redirect("admin_payment.aspx");
                    }
                }
            }
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                // Charge uses decimal.Parse, which throws on non-numeric text, while SortId falls
                // back to 0. Logo and Password are always sent empty and StatusId true, and IsCOD
                // holds only for the value "COD".
                PaymentInfo pi = new PaymentInfo()
                {
                    PaymentId = SYMEVIKRequest.GetInt("id", 0),
                    Charge = decimal.Parse(chargetb.Text.Trim()),
                    Description = Server.HtmlEncode(desctb.Value),
                    Email = Emailtb.Text.Trim(),
                    Gateway = gatewaydpl.SelectedValue,
                    IsCOD = gatewaydpl.SelectedValue == "COD",
                    IsOnline = IsOnline(),
                    IsPercent = ispercentcb.Checked,
                    Logo = string.Empty,
                    MerchantCode = MerchantCodetb.Text.Trim(),
                    Partner = Partnertb.Text.Trim(),
                    Password = string.Empty,
                    PaymentName = paymentnametb.Text.Trim(),
                    SecondKey = secondKeytb.Text.Trim(),
                    SecretKey = SecretKeytb.Text.Trim(),
                    SortId = (short)Utils.StrToInt(sortidtb.Text.Trim(), 0),
                    StatusId = true
                };
                // PaymentId comes from the query string, so an edit page keeps updating the same
                // record on postback.
                if (pi.PaymentId > 0)
                {
                    pay.UpdatePayment(pi);
                    OperateInfo1.SetInfo("", "支付方式更新成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_payment.aspx\">点此直接返回</a>。");
                }
                else
                {
                    // CreatePayment must return a positive value for the add to count as
                    // successful.
                    if (pay.CreatePayment(pi) > 0)
                        OperateInfo1.SetInfo("", "支付方式添加成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_payment.aspx\">点此直接返回</a>。");
                    else
                        OperateInfo1.SetInfo("", "支付方式添加失败，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_payment.aspx\">点此直接返回</a>。");
                }
                MultiView1.ActiveViewIndex = 1;
                // The script sends the browser back to the list after 2000 ms.
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_payment.aspx'\",2000);</script>");
            }
        }
        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_payment.aspx");
        }
        protected void gatewaydpl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Re-laying out the form for the new gateway also wipes any credentials typed so far.
            GatewayLoad();
        }

        /// <summary>
        /// 判断该支付方式是否在线支付
        /// </summary>
        /// <returns></returns>
        private bool IsOnline()
        {
            // Seven gateway values count as online; "COD", "bank", "advanceaccount" and any other
            // value give false.
            switch (gatewaydpl.SelectedValue)
            {
                case "yeepay_common":
                case "alipayassure":
                case "alipaydirect":
                case "chinabank":
                case "99bill":
                case "paypal":
                case "alipaydual":
                    return true;
                default: return false;
            }
        }


        /// <summary>
        /// 加载已选中的支付方式
        /// </summary>
        private void GatewayLoad()
        {
            // Each case sets row visibility; for alipaydirect, the merchant code, email and secret
            // key rows show while the second key and partner rows hide. The 99bill and chinabank
            // cases leave the second key row as it was, and a value with no case, such as "0",
            // changes no row.
            string s = gatewaydpl.SelectedValue;
            switch (s)
            {
                case "alipayassure":
                case "alipaydirect":
                case "alipaydual":
                    merchantcodeTR.Visible = true;
                    EmailTR.Visible = true;
                    SecretKeyTR.Visible = true;
                    secondKeyTr.Visible = false;
                    PartnerTR.Visible = false;
                    isonline = true;
                    payImg.Text = "<div><img src=\"/images/pay/pay_alipay.gif\" alt=\"支付宝接口\" /></div>";
                    break;
                case "yeepay_common":
                    merchantcodeTR.Visible = true;
                    EmailTR.Visible = false;
                    SecretKeyTR.Visible = true;
                    secondKeyTr.Visible = false;
                    PartnerTR.Visible = false;
                    isonline = true;
                    payImg.Text = "<div><img src=\"/images/pay/yeepay.jpg\" alt=\"易宝通用支付接口\" /></div>";
                    break;
                case "COD":
                case "bank":
                case "advanceaccount":
                    merchantcodeTR.Visible = false;
                    EmailTR.Visible = false;
                    SecretKeyTR.Visible = false;
                    secondKeyTr.Visible = false;
                    PartnerTR.Visible = false;
                    isonline = false;
                    payImg.Text = "";
                    break;
                case "99bill":
                    merchantcodeTR.Visible = true;
                    SecretKeyTR.Visible = true;
                    EmailTR.Visible = true;
                    PartnerTR.Visible = false;
                    isonline = true;
                    payImg.Text = "<div><img src=\"/images/pay/pay_99bill.gif\" alt=\"快钱支付\" /></div>";
                    break;
                case "chinabank":
                    merchantcodeTR.Visible = true;
                    SecretKeyTR.Visible = true;
                    EmailTR.Visible = false;
                    PartnerTR.Visible = false;
                    isonline = true;
                    payImg.Text = "<div><img src=\"/images/pay/pay_chinabank.jpg\" alt=\"快钱支付\" /></div>";
                    break;
                case "paypal":
                    merchantcodeTR.Visible = false;
                    EmailTR.Visible = true;
                    SecretKeyTR.Visible = true;
                    secondKeyTr.Visible = false;
                    PartnerTR.Visible = false;
                    break;
            }
            // Runs for every value, so switching gateways empties merchant code, email, secret key
            // and partner, while the second key box keeps its text.
            MerchantCodetb.Text = Emailtb.Text = SecretKeytb.Text = Partnertb.Text = string.Empty;
        }

        protected void CustomValidator1_ServerValidate(object source, ServerValidateEventArgs args)
        {
            // The save is rejected while the item with value "0" is selected, so a gateway has to
            // be picked.
            if (gatewaydpl.SelectedValue != "0")
            {
                args.IsValid = true;
            }
            else
            {
                args.IsValid = false;
            }
        }
    }
}
