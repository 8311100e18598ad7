/*
 * Starts an Alipay direct-pay top-up for the signed-in member from a posted form. It reads the
 * "alipaydirect" gateway settings and checks that the matching online payment exists. It then
 * stores an unpaid recharge record and uses that record's new id as the merchant order number. The
 * posted amount, title, description and pay_bank choice go into an AlipayDirectService, and its
 * Build_Form output is shown on the page with the order number and amount. notify_url later finds
 * the record by that id.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Symevik.Core;
using Symevik.Entity;
using AlipayClass;

namespace Symevik.WebSite.alidirect
{
    public partial class alipayto : UserPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
             // The settings come from the "alipaydirect" configuration entry, which
             // notify_url.aspx.cs also reads, so both sides use the same partner, key and signing
             // settings.
             AlipayConfig apc = new AlipayConfig("alipaydirect");
            /////////////////////////////////////////////////
             string partner = apc.Partner; //合作身份者ID，以2088开头的16位纯数字
            string key = apc.Key;//安全检验码，以数字和字母组成的32位字符
            string seller_email = apc.Seller_email; //卖家支付宝帐户必填
            string input_charset = apc.Input_charset;//字符编码格式 目前支持 GBK 或 utf-8
        
            string notify_url = apc.Notify_url;//需http://格式的完整路径，不能加?id=123这类自定义参数

            string return_url =apc.Return_url;//需http://格式的完整路径，不能加?id=123这类自定义参数，不能写成http://localhost/

            string show_url = apc.Show_url;//商品展示地址，需以http://开头的完整路径

            string sign_type = apc.Sign_type;//加密方式


            UserCenter uc = new UserCenter();
            Payments payments = new Payments();
            PaymentInfo pp = payments.GetOnlinePaymentByGateway("alipaydirect");
            // When no payment is found for this gateway, the request ends here with a plain-text
            // message, before any recharge record is written.
            if (pp == null)
            {
                Response.Clear();
                Response.Write("支付接口不存在，无法继续支付！");
                Response.End();
                Response.Close();
                return;
            }

            AcountInfo modelAcount = new AcountInfo();
            modelAcount.AddTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            modelAcount.AdminNote = string.Empty;
            modelAcount.AdminUser = 0;
            // Amount comes from the same alimoney field that is later sent as total_fee;
            // notify_url credits only when the paid fee equals this stored Amount.
            modelAcount.Amount = decimal.Parse(Request.Form["alimoney"]);
            modelAcount.Id = 0;
            modelAcount.IsPaid = (byte)0;
            modelAcount.PaidTime = string.Empty;
            modelAcount.Payment = pp.PaymentName;
            modelAcount.ProcessType = (short)0;
            modelAcount.UserId = userid;
            modelAcount.UserNote = Request.Form["alibody"];

            // The record starts unpaid (IsPaid 0, empty PaidTime), and the id returned here
            // becomes out_trade_no, the key notify_url uses to look it up.
            int rechargeid = uc.CreateAcount(modelAcount);

            /////////////////////////////////////////////////////////////////
            string out_trade_no = rechargeid.ToString(); //商户订单号
            string subject = Request.Form["aliorder"]; //订单名称,
            string body = Request.Form["alibody"];
            string total_fee = Symevik.Common.SYMEVIKRequest.GetString("alimoney");//付款金额
            ////////////////////////////////////////////////////////////////////
            //快捷支付参数
            string orderissuerurl = "";
            string paymethodname = "";
            //支付方式
            string paytype = Request.Form["pay_bank"];
            // directPay is passed on with an empty method name; any other value, null included,
            // selects bankPay and passes pay_bank through as the method name.
            if (paytype == "directPay")
            {
                orderissuerurl = "directPay";
            }
            else
            {
                orderissuerurl = "bankPay";
                paymethodname = paytype;
            }
            string out_user = "";
            string cardno = "";
            string realname = "";
            string certtype = "";
            string certno = "";
             string authcode="";
            ////////////////////////////////////////////////////////////////

            //特易透传参数
            AlipayClass.AlipayDirectService alipaybill = new AlipayClass.AlipayDirectService(partner, seller_email, return_url, notify_url, show_url,
                    out_trade_no, subject, body, total_fee, orderissuerurl, paymethodname, out_user, cardno, realname, certtype, certno, authcode, key, input_charset, sign_type);


            string sHtmlText = alipaybill.Build_Form();

            lbOut_trade_no.Text = out_trade_no;
            lbTotal_fee.Text = total_fee;
            // A Label writes its Text without HTML encoding, so the markup from Build_Form renders
            // as a live form on the page.
            lbButton.Text = sHtmlText;
        }

    }
    
}
