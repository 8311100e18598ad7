/*
 * Prepares a PayPal top-up. It looks up the paypal payment, stores an unpaid incoming account
 * record for the requested price, and leaves the record id, the amount and the return address in
 * fields the page markup reads. If the payment is missing, it stops before any record is written.
 */
using System;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.paypal
{
    /// <summary>
    /// PayPal 充值：usercenter/pay.aspx 以 price 转到此页。记录未支付的充值单，再把支付请求提交到 PayPal
    /// （appSettings "PayPalGateway"）；返回与取消都回到 cancelreturn.aspx。
    /// </summary>
    public partial class _default : UserPage
    {
        private Payments payments = new Payments();
        private UserCenter uc = new UserCenter();

        protected PaymentInfo pi; // 支付插件信息
        protected string amount; // 充值金额
        protected string invoice; // 充值单号
        protected string returnUrl; // 返回地址

        protected void Page_Load(object sender, EventArgs e)
        {
            pi = payments.GetOnlinePaymentByGateway("paypal");
            // Response.End stops the request here, so no account record is created without a
            // payment.
            if (pi == null)
            {
                Response.Clear();
                Response.Write("支付接口不存在，无法继续支付！");
                Response.End();
                return;
            }
            AcountInfo ac = new AcountInfo();
            ac.AddTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            ac.AdminNote = string.Empty;
            ac.AdminUser = 0;
            // decimal.Parse throws on a price value that is not a number, before any record is
            // stored.
            ac.Amount = decimal.Parse(SYMEVIKRequest.GetString("price"));
            ac.Id = 0;
            ac.IsPaid = 0;
            ac.PaidTime = string.Empty;
            ac.Payment = pi.PaymentName;
            ac.ProcessType = (short)AcountCheckType.IN;
            ac.UserId = userid;
            ac.UserNote = string.Empty;
            // The id that CreateAcount returns becomes the invoice number of this top-up.
            invoice = uc.CreateAcount(ac).ToString();
            // The amount is formatted to two decimals, so 25 becomes "25.00".
            amount = ac.Amount.ToString("0.00");
            // TrimEnd prevents a double slash when WebUrl ends with "/".
            returnUrl = config.WebUrl.TrimEnd('/') + "/paypal/cancelreturn.aspx";
        }
    }
}
