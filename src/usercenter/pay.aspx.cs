/*
 * Lets a signed-in user top up the account or pay an order. On the first request it prefills the
 * amount, loads the order into ViewState and fills the payment method list; postbacks restore the
 * order from ViewState, so the click handler relies on that first load. On the pay button it does
 * one of three things, by gateway: posts a signed form to the Alipay gateway, redirects to a
 * gateway page with the amount in the query string, or marks the order for offline bank payment.
 * The selection handler keeps the description and the pay button in step with the chosen method,
 * and the nested AliPay class builds the MD5 signature over the sorted form fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Control;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.usercenter
{
    public partial class pay : UserPage
    {
        #region   参数声明
        /// <summary>
        /// Reads the list of configured payment methods and looks one up by id for the selection
        /// and click handlers.
        /// </summary>
        Payments payment = new Payments();
        //订单号
        private int orderId = SYMEVIKRequest.GetInt("orderid", 0);
        /// <summary>
        /// Set from OrderCenter on the first request and from ViewState on postbacks; stays null
        /// when the query has no positive orderid.
        /// </summary>
        protected OrderInfo orderInfo;
        #endregion
        /// <summary>
        /// Its text is the amount sent to whichever gateway is chosen, so the user's edits on the
        /// page take effect.
        /// </summary>
        protected Symevik.Control.TextBox amounttb;
        protected System.Web.UI.WebControls.RadioButtonList paytypeListcb;
        protected System.Web.UI.HtmlControls.HtmlGenericControl agreement;
        protected System.Web.UI.WebControls.Button paybtn;
        #region   PageLoad
        /// <summary>
        /// Only the first request computes the amount and fills the list; postbacks just restore
        /// the order, so the user's edits to the amount and the selection survive.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Title += pagetitle;
            if (!IsPostBack)
            {
                // Without an orderid this is a plain top-up: the amount box keeps its markup value
                // and no order is stored.
                if (orderId > 0)//订单支付
                {
                    orderInfo = OrderCenter.GetOrderById(orderId);
                    // A missing order or one owned by another user goes back to the order list.
                    // Example: price 100 with balance 30 prefills 70; with balance 120 it prefills
                    // the full 100, not zero.
                    if (orderInfo != null && orderInfo.UserId == userid)
                    {
                        //金额只能为整数
                        if (oluserinfo.UserMoney < orderInfo.ShippingPrice)
                            amounttb.Text = (orderInfo.ShippingPrice - oluserinfo.UserMoney).ToString();
                        else
                            amounttb.Text = orderInfo.ShippingPrice.ToString();
                        //新下单订单
                        if (orderInfo.PaymentStatus == 0)
                        {
                            // Set only for orders whose PaymentStatus is 0.
                            ViewState["blankPay"] = true;
                        }
                        //存储订单号
                        ViewState["order"] = orderInfo;
                    }
                    else
                    {
                        // Redirect ends the response here, so PayTypeLoad does not run for this
                        // request.
                        Response.Redirect("myOrder.aspx");
                    }
                }
                //支付方式
                PayTypeLoad();
            }
            else
            {
                // The click handler's bank branch reads the same ViewState entry again.
                orderInfo = (OrderInfo)ViewState["order"];
            }
        }
        #endregion

        #region  PayTypeLoad
        /// <summary>
        /// Shows the method list and, for the preselected first entry, its description and button
        /// visibility.
        /// </summary>
        private void PayTypeLoad()
        {
            IList<PaymentInfo> paylist = payment.GetPayment();
            // On an empty list nothing is touched: the list keeps its markup items and the button
            // and description keep their state.
            if (paylist.Count > 0)
            {
                paytypeListcb.Items.Clear();
                foreach (PaymentInfo info in paylist)
                {
                    // The three Alipay gateway names share one image. Unknown gateways fall back
                    // to the plain payment name. Each item's value is PaymentId as text, which
                    // both handlers parse back.
                    switch (info.Gateway)
                    {
                        case ("alipaydual"):
                        case ("alipayassure"):
                        case ("alipaydirect"):
                            paytypeListcb.Items.Add(new ListItem("<img src=\"/images/pay/pay_alipay.gif\" align=\"absmiddle\" title=\"" + info.PaymentName + "\" alt=\"" + info.PaymentName + "\" />", info.PaymentId.ToString()));
                            break;
                        case ("chinabank"):
                            paytypeListcb.Items.Add(new ListItem("<img src=\"/images/pay/pay_chinabank200.jpg\" align=\"absmiddle\" title=\"" + info.PaymentName + "\" alt=\"" + info.PaymentName + "\" />", info.PaymentId.ToString()));
                            break;
                        case ("paypal"):
                            paytypeListcb.Items.Add(new ListItem("<img src=\"/images/pay/pay_paypal.gif\" align=\"absmiddle\" title=\"" + info.PaymentName + "\" alt=\"" + info.PaymentName + "\" />", info.PaymentId.ToString()));
                            break;
                        case ("yeepay_common"):
                            paytypeListcb.Items.Add(new ListItem("<img src=\"/images/pay/yeepay.jpg\" align=\"absmiddle\" title=\"" + info.PaymentName + "\" alt=\"" + info.PaymentName + "\" />", info.PaymentId.ToString()));
                            break;
                        default:
                            paytypeListcb.Items.Add(new ListItem(info.PaymentName, info.PaymentId.ToString()));
                            break;
                    }
                }
                // Preselects the first method so the handlers have a value before the user
                // chooses.
                paytypeListcb.ClearSelection();
                paytypeListcb.Items[0].Selected = true;
                // Only the first method's IsOnline flag is checked here; later changes of
                // selection are handled by the selection handler.
                if (!paylist[0].IsOnline)
                {
                    paybtn.Visible = false;
                }
                // Descriptions are stored HTML-encoded and are decoded into the agreement area as
                // markup.
                agreement.InnerHtml = Server.HtmlDecode(paylist[0].Description);
            }
        }
        #endregion

        #region  切换支付方式
        /// <summary>
        /// 切换支付方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void paytypeListcb_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An empty or non-numeric value falls back to 0 and leaves the page unchanged.
            int paymentid = Utils.StrToInt(paytypeListcb.SelectedValue, 0);
            if (paymentid > 0)
            {
                PaymentInfo info = payment.GetPaymentById(paymentid);
                if (info != null)
                {
                    // The button is hidden only for the "bank" gateway on a top-up with no order.
                    // It is shown for every other choice, including methods that are not online.
                    agreement.InnerHtml = Server.HtmlDecode(info.Description);
                    //线下支付
                    if (info.Gateway == "bank" && orderId == 0)
                        paybtn.Visible = false;
                    else
                        paybtn.Visible = true;
                }
            }
        }
        #endregion

        #region  确认支付
        /// <summary>
        /// Re-reads the chosen method by id and branches on its Gateway; a gateway name not listed
        /// in the switch does nothing.
        /// </summary>
        protected void paybtn_Click(object sender, EventArgs e)
        {
            int paymentid = Utils.StrToInt(paytypeListcb.SelectedValue, 0);
            if (paymentid > 0)
            {
                PaymentInfo info = payment.GetPaymentById(paymentid);
                if (info != null)
                {
                    #region   支付宝支付
                    switch (info.Gateway)
                    {
                        case "alipayassure":
                            #region   支付宝支付
                            // The gateway URL ends with '?' so the form action below can append
                            // the charset as a query parameter.
                            string gateway = "https://www.alipay.com/cooperate/gateway.do?";
                            string service = "create_partner_trade_by_buyer";
                            //卖家email
                            string seller_email = info.Email;
                            // sign_type is sent in the form but is not one of the signed fields.
                            string sign_type = "MD5";
                            string key = info.SecretKey;
                            string partner = info.MerchantCode;
                            string _input_charset = "utf-8";
                            string show_url = config.WebUrl.TrimEnd('/') + "/usercenter/pay.aspx";
                            // Trade number is a fixed prefix plus a 14-digit timestamp to the
                            // second.
                            string out_trade_no = "Norvale" + DateTime.Now.ToString("yyyyMMddHHmmss");
                            //订单名称
                            string subject = "账户充值";
                            //订单描述
                            string body = "商城充值";
                            string total_fee = amounttb.Text;
                            // Quantity also feeds the logistics fee, which is total * quantity *
                            // 0.015. Example: 200 and "1" give "3".
                            string quantity = "1";
                            //物流类型
                            string logistics_type = "POST";
                            //物流费
                            string logistics_fee = Convert.ToString((Convert.ToDouble(total_fee) * Convert.ToInt32(quantity) * 0.015));
                            //物流支付方
                            string logistics_payment = "SELLER_PAY";
                            // Both callback pages are built from the configured site URL, with any
                            // trailing slash trimmed first.
                            string notify_url = config.WebUrl.TrimEnd('/') + "/include/gateway/Alipay_Notify.aspx";
                            string return_url = config.WebUrl.TrimEnd('/') + "/include/gateway/Alipay_Return.aspx";
                            // The signature covers these exact values, so each hidden field
                            // written below must carry the same string as the one passed here.
                            string sign = AliPay.CreatUrl(gateway, service, partner, sign_type, out_trade_no, subject, body, total_fee, show_url, seller_email, key, return_url, _input_charset, notify_url,
                                logistics_type, logistics_fee, logistics_payment, quantity);
                            // _input_charset is signed but travels in the action's query string,
                            // not as a hidden field.
                            Response.Write("<form name='alipaysubmit' method='post' action='" + gateway + "_input_charset=" + _input_charset + "'>");
                            Response.Write("<input type='hidden' name='service' value=" + service + ">");
                            Response.Write("<input type='hidden' name='partner' value=" + partner + ">");
                            Response.Write("<input type='hidden' name='sign_type' value=" + sign_type + ">");
                            Response.Write("<input type='hidden' name='out_trade_no' value=" + out_trade_no + ">");
                            Response.Write("<input type='hidden' name='subject' value=" + subject + ">");
                            Response.Write("<input type='hidden' name='body' value=" + body + ">");
                            Response.Write("<input type='hidden' name='price' value=" + total_fee + ">");
                            Response.Write("<input type='hidden' name='show_url' value=" + show_url + ">");
                            Response.Write("<input type='hidden' name='seller_email' value=" + seller_email + ">");
                            Response.Write("<input type='hidden' name='return_url' value=" + return_url + ">");
                            Response.Write("<input type='hidden' name='notify_url' value=" + notify_url + ">");
                            Response.Write("<input type='hidden' name='logistics_type' value=" + logistics_type + ">");
                            Response.Write("<input type='hidden' name='logistics_fee' value=" + logistics_fee + ">");
                            Response.Write("<input type='hidden' name='logistics_payment' value=" + logistics_payment + ">");
                            // Hard-coded as 1, the same value CreatUrl puts in the signed string.
                            Response.Write("<input type='hidden' name='payment_type' value=1>");
                            Response.Write("<input type='hidden' name='quantity' value=" + quantity + ">");
                            // Appended last, after every field it signs.
                            Response.Write("<input type='hidden' name='sign' value=" + sign + ">");
                            Response.Write("</form>");
                            // The script submits the form as soon as it loads, so the browser
                            // posts straight to the gateway without a user click.
                            Response.Write("<script>");
                            Response.Write("document.alipaysubmit.submit()");
                            Response.Write("</script>");
                            #endregion                           
                            // The form and script are written with Response.Write while the page
                            // keeps running; no redirect happens in this branch.
                            break;
                        case "alipaydirect":
                            // These gateways take the trimmed amount in the query string under
                            // "amount". Only paypal below uses the key "price".
                            Response.Redirect("/alidirect/default.aspx?amount=" + amounttb.Text.Trim());
                            break;
                        case "alipaydual":
                            Response.Redirect("/alipaydual/default.aspx?amount=" + amounttb.Text.Trim());
                            break;
                        case "chinabank":
                            Response.Redirect("/chinabank/default.aspx?amount=" + amounttb.Text.Trim());
                            break;
                        // Offline bank payment only acts on an order. Without one the branch does
                        // nothing, which matches the hidden button for top-ups.
                        case "bank":
                            //线下银行支付
                            if (orderId > 0)
                            {
                                // Reloaded from ViewState, then PaymentStatus is set to 99 and
                                // saved through UpdateOrder before going back to the order list.
                                orderInfo = (OrderInfo)ViewState["order"];
                                orderInfo.PaymentStatus = 99;
                                OrderCenter ordercenter = new OrderCenter();
                                ordercenter.UpdateOrder(orderInfo);
                                Response.Redirect("myOrder.aspx");
                            }
                            break;
                        case "yeepay_common":
                            Response.Redirect("/yeepay/default.aspx?amount=" + amounttb.Text.Trim());
                            break;
                        case "paypal":
                            Response.Redirect("/paypal/default.aspx?price=" + amounttb.Text.Trim());
                            break;
                    }
                    #endregion
                }
            }
        }
        #endregion

        #region   加密
        /// <summary>
        /// Static helpers for the Alipay form. CreatUrl calls BubbleSort, then GetMD5, to turn the
        /// form fields into the "sign" value.
        /// </summary>
        public class AliPay
        {
            #region            MD5
            /// <summary>
            /// MD5
            /// </summary>
            /// <param name="s"></param>
            /// <param name="_input_charset"></param>
            /// <returns></returns>
            public static string GetMD5(string s, string _input_charset)
            {
                // Hashes the bytes of s in the named charset, so the same text signed in another
                // charset gives a different hash.
                MD5 md5 = new MD5CryptoServiceProvider();
                byte[] t = md5.ComputeHash(Encoding.GetEncoding(_input_charset).GetBytes(s));
                StringBuilder sb = new StringBuilder(32);
                for (int i = 0; i < t.Length; i++)
                {
                    // Each byte becomes two lowercase hex digits, so the result is 32 characters.
                    // Example: 0x0a gives "a", which is padded to "0a".
                    sb.Append(t[i].ToString("x").PadLeft(2, '0'));
                }
                return sb.ToString();
            }

            #endregion

            #region            对字符进行冒泡排序
            /// <summary>
            /// 对字符进行冒泡排序
            /// </summary>
            /// <param name="r"></param>
            /// <returns></returns>
            public static string[] BubbleSort(string[] r)
            {

                // Sorts the array in place and returns the same array. Each pass runs from the end
                // down to i, so the smallest remaining string settles at index i.
                for (int i = 0; i < r.Length; i++)//要进行r.Length趟冒泡
                {
                    bool isSorted = false;//用于优化算法，当某趟排序不进行冒泡时，即已经排好序，可退出
                    // Example: ["b","a","c"] swaps at j=0 in the first pass, and the second pass
                    // swaps nothing, so the loop exits.
                    for (int j = r.Length - 2; j >= i; j--)//当前排序的数据是索引0到r.Length-1中的第0到第r.Length-1-i个
                    {
                        // Ordinal comparison sorts by character code, so "_input_charset" comes
                        // before every lowercase key because '_' (0x5F) is below 'a' (0x61).
                        if (String.CompareOrdinal(r[j + 1],r[j])<0) //如果反序
                        {
                            string temp = r[j + 1];//交换位置
                            r[j + 1] = r[j];
                            r[j] = temp;
                            isSorted = true;
                        }
                    }
                    // The flag is true when a pass swapped something; a pass with no swap means
                    // the order is final.
                    if (isSorted == false)//如果已经排序完，即还没有数据交换位置
                        break;//跳出，当前使用的for表达式可替换为break和while语句实现
                }
                return r;

            }
            #endregion
            /// <summary>
            /// 生成签名
            /// </summary>
            /// <param name="gateway">支付宝消息处理器地址</param>
            /// <param name="service">接收参数名，"send_goods_confirm_by_platform"  or "trade_create_by_buyer" or "create_partner_trade_by_buyer"</param>
            /// <param name="out_trade_no">本网站唯一的订单号</param>
            /// <param name="show_url">收货地址</param>
            /// <param name="_input_charset">字符集类型</param>
            /// <param name="body">商品或订单简介</param>
            /// <param name="partner">合作商户，对应支付宝系统给商户分配唯一的ID</param>
            /// <param name="sign_type">签名方式</param>
            /// <param name="notify_url">支付工具成功收到付款后，与本网站进行交易数据通知的服务器页面</param>
            /// <param name="seller_email">卖家的支付宝帐户</param>
            /// <param name="total_fee">默认付款金额</param>
            /// <param name="return_url">支付工具向本站发送的支付结果的页面</param>
            /// <param name="subject">商品的标题/交易标题/订单标题/订单关键字等</param>
            /// <param name="key">合作伙伴与支付宝约定的校验码</param>
            /// <param name="quantity">购买数量</param>
            /// <param name="logistics_type">物流方式</param>
            /// <param name="logistics_fee">物流费用</param>
            /// <param name="logistics_payment">物流费用承担方</param>
            /// <returns></returns>
            public static string CreatUrl(string gateway, string service, string partner, string sign_type, string out_trade_no, string subject, string body, string total_fee, string show_url, string seller_email,
                                        string key, string return_url, string _input_charset, string notify_url, string logistics_type,
                                        string logistics_fee, string logistics_payment, string quantity)
            {
                //连接字符串按照字母顺寻排列
                string[] s = {"service="+service, 
                        "partner="+partner, 
                        "subject="+subject, 
                        "body="+body, 
                        "out_trade_no="+out_trade_no, 
                        "price="+total_fee, 
                        "show_url="+show_url, 
                        "payment_type=1", 
                        "seller_email="+seller_email, 
                        "notify_url="+notify_url, 
                        "_input_charset="+_input_charset, 
                        "return_url="+return_url,
                        "quantity=" + quantity,
                        "logistics_type="+logistics_type, 
                        "logistics_fee="+logistics_fee, 
                        "logistics_payment="+logistics_payment
                        };
                //排列
                string[] t = BubbleSort(s);
                // Joins the sorted "name=value" pairs with '&' and no trailing separator. The key
                // is then appended directly with no separator before it.
                StringBuilder builder = new StringBuilder();
                for (int i = 0; i < t.Length; i++)
                {
                    if (i == t.Length - 1)
                        builder.Append(t[i]);
                    else
                        builder.Append(t[i] + "&");
                }
                //按照asu顺序排列后加上Keys
                builder.Append(key);
                // The lowercase hex MD5 of the joined string plus key is the value posted as
                // "sign".
                string signature = GetMD5(builder.ToString(), _input_charset);//签名
                return signature;
            }
        }
        #endregion
    }
}
