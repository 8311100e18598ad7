// Stand-in for the Alipay instant-payment kit, namespace AlipayClass (AlipayConfig, AlipayDirectService,
// AlipayNotify), written from its callers src/alidirect/alipayto.aspx.cs and notify_url.aspx.cs. The
// settings come from the enabled payment of the given gateway name (MerchantCode = partner id,
// SecretKey = key, Email = seller account); signing and the notify_id check are in AlipayFunction.
using System.Collections.Generic;
using Symevik.Entity;

namespace AlipayClass
{
    /// <summary>The settings of one Alipay payment (e.g. "alipaydirect").</summary>
    public class AlipayConfig
    {
        public AlipayConfig(string gatewayName)
        {
            PaymentInfo payment = AlipayFunction.GetPayment(gatewayName);
            string webUrl = AlipayFunction.GetWebUrl();
            Partner = payment == null ? string.Empty : payment.MerchantCode;
            Key = payment == null ? string.Empty : payment.SecretKey;
            Seller_email = payment == null ? string.Empty : payment.Email;
            Input_charset = "utf-8";
            Sign_type = "MD5";
            Transport = "https";
            // The instant payment has its notice page in /alidirect; the member comes back to the top-up log.
            Notify_url = webUrl + "/alidirect/notify_url.aspx";
            Return_url = webUrl + "/usercenter/myAddinLog.aspx";
            Show_url = webUrl + "/";
        }

        public string Partner { get; private set; }

        public string Key { get; private set; }

        public string Seller_email { get; private set; }

        public string Input_charset { get; private set; }

        public string Sign_type { get; private set; }

        public string Transport { get; private set; }

        public string Notify_url { get; private set; }

        public string Return_url { get; private set; }

        public string Show_url { get; private set; }
    }

    /// <summary>An instant payment request (service create_direct_pay_by_user).</summary>
    public class AlipayDirectService
    {
        private readonly SortedDictionary<string, string> para = new SortedDictionary<string, string>(System.StringComparer.Ordinal);
        private readonly string key;
        private readonly string inputCharset;
        private readonly string signType;

        public AlipayDirectService(string partner, string seller_email, string return_url, string notify_url, string show_url,
            string out_trade_no, string subject, string body, string total_fee, string paymethod, string defaultbank,
            string out_user, string cardno, string realname, string certtype, string certno, string authcode,
            string key, string input_charset, string sign_type)
        {
            this.key = key;
            inputCharset = input_charset;
            signType = sign_type;
            para["service"] = "create_direct_pay_by_user";
            para["payment_type"] = "1";
            para["partner"] = partner;
            para["seller_email"] = seller_email;
            para["return_url"] = return_url;
            para["notify_url"] = notify_url;
            para["show_url"] = show_url;
            para["_input_charset"] = input_charset;
            para["out_trade_no"] = out_trade_no;
            para["subject"] = subject;
            para["body"] = body;
            para["total_fee"] = total_fee;
            para["paymethod"] = paymethod;
            para["defaultbank"] = defaultbank;
            para["out_user"] = out_user;
            para["cardno"] = cardno;
            para["realname"] = realname;
            para["certtype"] = certtype;
            para["certno"] = certno;
            para["authcode"] = authcode;
        }

        /// <summary>The signed form (with its pay button) that posts the request to the gateway.</summary>
        public string Build_Form()
        {
            return AlipayFunction.BuildForm(AlipayFunction.GetGateway("https"), para, key, signType, inputCharset, false);
        }
    }

    /// <summary>
    /// Checks a notice: Mysign is the signature worked out from the posted fields and the key, ResponseTxt
    /// the gateway's answer ("true"/"false") to whether it sent notify_id.
    /// </summary>
    public class AlipayNotify
    {
        public AlipayNotify(SortedDictionary<string, string> inputPara, string notify_id, string partner, string key,
            string input_charset, string sign_type, string transport)
        {
            Mysign = AlipayFunction.BuildMysign(inputPara, key, sign_type, input_charset);
            ResponseTxt = string.IsNullOrEmpty(key)
                ? "false"
                : AlipayFunction.CheckNotifyId(AlipayFunction.GetGateway(transport), partner, notify_id);
        }

        public string Mysign { get; private set; }

        public string ResponseTxt { get; private set; }
    }
}
