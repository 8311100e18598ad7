// Stand-in for the Alipay escrow ("dual") kit, namespace Com.Alipay (Service, Notify), written from its
// callers src/alipaydual/default.aspx.cs, notify_url.aspx.cs and return_url.aspx.cs. The partner id,
// seller account and key are those of the enabled "alipaydual" payment (MerchantCode, Email, SecretKey);
// signing and the notify_id check are in AlipayClass.AlipayFunction.
using System.Collections.Generic;
using AlipayClass;
using Symevik.Entity;

namespace Com.Alipay
{
    /// <summary>Builds the gateway requests of the "alipaydual" payment.</summary>
    public class Service
    {
        private const string GatewayName = "alipaydual";
        private const string InputCharset = "utf-8";
        private const string SignType = "MD5";

        private readonly string partner;
        private readonly string key;
        private readonly string sellerEmail;

        public Service()
        {
            PaymentInfo payment = AlipayFunction.GetPayment(GatewayName);
            partner = payment == null ? string.Empty : payment.MerchantCode;
            key = payment == null ? string.Empty : payment.SecretKey;
            sellerEmail = payment == null ? string.Empty : payment.Email;
        }

        /// <summary>
        /// The self-posting form of an escrow trade (service trade_create_by_buyer) for the order fields
        /// given; the partner, seller, charset and the notify/return addresses are added here.
        /// </summary>
        public string Trade_create_by_buyer(SortedDictionary<string, string> sParaTemp)
        {
            SortedDictionary<string, string> para = new SortedDictionary<string, string>(sParaTemp);
            string webUrl = AlipayFunction.GetWebUrl();
            para["service"] = "trade_create_by_buyer";
            para["partner"] = partner;
            para["_input_charset"] = InputCharset;
            if (!para.ContainsKey("seller_email"))
            {
                para["seller_email"] = sellerEmail;
            }
            if (!para.ContainsKey("notify_url"))
            {
                para["notify_url"] = webUrl + "/alipaydual/notify_url.aspx";
            }
            if (!para.ContainsKey("return_url"))
            {
                para["return_url"] = webUrl + "/alipaydual/return_url.aspx";
            }
            return AlipayFunction.BuildForm(AlipayFunction.GetGateway("https"), para, key, SignType, InputCharset, true);
        }
    }

    /// <summary>Checks a notice (asynchronous post or return) of the "alipaydual" payment.</summary>
    public class Notify
    {
        private const string GatewayName = "alipaydual";
        private const string InputCharset = "utf-8";
        private const string SignType = "MD5";

        private readonly string partner;
        private readonly string key;

        public Notify()
        {
            PaymentInfo payment = AlipayFunction.GetPayment(GatewayName);
            partner = payment == null ? string.Empty : payment.MerchantCode;
            key = payment == null ? string.Empty : payment.SecretKey;
        }

        /// <summary>
        /// True only when the sign matches the parameters signed with the partner key and the gateway
        /// confirms that it sent notify_id. Without a configured key nothing is accepted.
        /// </summary>
        public bool Verify(SortedDictionary<string, string> inputPara, string notify_id, string sign)
        {
            if (inputPara == null || string.IsNullOrEmpty(key) || string.IsNullOrEmpty(sign))
            {
                return false;
            }
            string mysign = AlipayFunction.BuildMysign(inputPara, key, SignType, InputCharset);
            if (mysign != sign)
            {
                return false;
            }
            return AlipayFunction.CheckNotifyId(AlipayFunction.GetGateway("https"), partner, notify_id) == "true";
        }
    }
}
