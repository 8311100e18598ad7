/*
 * Lets a signed-in member start a buyer-created Alipay trade for a top-up. The first load fills
 * the amount box and the hidden order id from the query string. After page validation, the image
 * button checks that the "alipaydual" payment exists, stores an unpaid recharge record and sends
 * its id as out_trade_no. The trade parameters go into a sorted dictionary,
 * Com.Alipay.Service.Trade_create_by_buyer turns them into HTML, and that HTML is written to the
 * response.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;


namespace Symevik.WebSite.alipaydual
{
    public partial class _default : UserPage
    {
        /// <summary>
        /// Field initializers read the query string each time a page instance is created, before
        /// Page_Load runs.
        /// </summary>
        private int orderId = SYMEVIKRequest.GetInt("orderid", 0);
        protected string money = SYMEVIKRequest.GetString("amount");
        private UserCenter uc = new UserCenter();
        private Payments payments = new Payments();


        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                Page.Title = "确认支付订单-" + pagetitle;
                TxtTotal_fee.Text = SYMEVIKRequest.GetInt("amount", 0).ToString();
                orderIdtb.Value = orderId.ToString();
            }
            Page.DataBind();

        }


        protected void BtnAlipay_Click(object sender, ImageClickEventArgs e)
        {
            if (Page.IsValid)
            {
                PaymentInfo model1 = payments.GetOnlinePaymentByGateway("alipaydual");
                if (model1 == null)
                {
                    Response.Clear();
                    Response.Write("支付接口不存在，无法继续支付！");
                    Response.End();
                    Response.Close();
                    return;
                }

                AcountInfo model = new AcountInfo();
                model.AddTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                model.AdminNote = string.Empty;
                model.AdminUser = 0;
                // The amount in TxtTotal_fee becomes the record's Amount; notify_url credits only
                // when the posted price equals it.
                model.Amount = decimal.Parse(TxtTotal_fee.Text.Trim());
                model.Id = 0;
                model.IsPaid = (byte)0;
                model.PaidTime = string.Empty;
                model.Payment = model1.PaymentName;
                model.ProcessType = (short)0;
                model.UserId = userid;
                model.UserNote = TxtBody.Text.Trim();
                int rechargeid = uc.CreateAcount(model);

                string out_trade_no = rechargeid.ToString();//商户订单号
                string subject = TxtSubject.Text.Trim(); //订单名称
                string body = model.UserNote;
                // The amount is sent as price with quantity 1 and a 0.00 logistics fee, so price
                // times quantity plus fee equals the stored Amount.
                string total_fee = model.Amount.ToString();
                string logistics_fee = "0.00";
                string logistics_type = "EXPRESS";
                string logistics_payment = "SELLER_PAY";
                string quantity = "1";
                string receive_name = username;
                // Receiver details come from the signed-in member's profile, and the two address
                // lines are joined with no separator.
                string receive_address = oluserinfo.Address1 + oluserinfo.Address2;
                string receive_zip = oluserinfo.Zipcode;
                string receive_phone = oluserinfo.Phone;
                string receive_mobile = oluserinfo.Mobile;
                string show_url = config.WebUrl;

                // A SortedDictionary keeps its keys in sorted order, and Add throws on a repeated
                // key, so each name may be added only once.
                SortedDictionary<string, string> parameters = new SortedDictionary<string, string>();
                //参数集合
                //必填参数
                parameters.Add("body", body);
                parameters.Add("logistics_fee", logistics_fee);
                parameters.Add("logistics_payment", logistics_payment);
                parameters.Add("logistics_type", logistics_type);
                parameters.Add("out_trade_no", out_trade_no);
                parameters.Add("payment_type", "1");
                parameters.Add("price", total_fee);
                parameters.Add("quantity", quantity);
                parameters.Add("receive_address", receive_address);
                parameters.Add("receive_mobile", receive_mobile);
                parameters.Add("receive_name", receive_name);
                parameters.Add("receive_phone", receive_phone);
                parameters.Add("receive_zip", receive_zip);
                parameters.Add("show_url", show_url);
                parameters.Add("subject", subject);

                //调用Service.Trade_create_by_buyer
                Com.Alipay.Service service = new Com.Alipay.Service();
                string html = service.Trade_create_by_buyer(parameters);
                // The HTML is written during the click event, so it comes before the page's own
                // rendered markup in the response.
                Response.Write(html);
            }
        }
    }
}
