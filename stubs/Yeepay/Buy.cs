// Stand-in for the Yeepay (易宝) merchant kit, namespace com.yeepay.icc (Buy), written from its caller
// src/yeepay/Req.aspx.cs. The merchant id, key and payment name are those of the enabled "yeepay_common"
// payment (MerchantCode, SecretKey, PaymentName); the request's hmac is HMAC-MD5 over "Buy" and the
// request fields in order, keyed with SecretKey, as lower-case hex. The gateway address is the
// appSettings value "YeepayGateway" of Web.config (on this machine a local stand-in); without it,
// Yeepay's public one.
using System.Configuration;
using System.Security.Cryptography;
using System.Text;
using Symevik.Core;
using Symevik.Entity;

namespace com.yeepay.icc
{
    public class Buy
    {
        private const string GatewayName = "yeepay_common";

        private readonly PaymentInfo payment;

        public Buy()
        {
            payment = new Payments().GetOnlinePaymentByGateway(GatewayName);
        }

        /// <summary>The address the payment request form posts to.</summary>
        public string GetBuyUrl()
        {
            string gateway = ConfigurationManager.AppSettings["YeepayGateway"];
            return string.IsNullOrEmpty(gateway) ? "https://www.yeepay.com/app-merchant-proxy/node" : gateway;
        }

        /// <summary>The merchant id (p1_MerId).</summary>
        public string GetMerId()
        {
            return payment == null ? string.Empty : payment.MerchantCode;
        }

        /// <summary>The name of the payment, as recorded with the top-up.</summary>
        public string GetPaymentName()
        {
            return payment == null ? string.Empty : payment.PaymentName;
        }

        /// <summary>The hmac of a payment request (p0_Cmd "Buy").</summary>
        public string CreateBuyHmac(string p2_Order, string p3_Amt, string p4_Cur, string p5_Pid, string p6_Pcat, string p7_Pdesc,
            string p8_Url, string p9_SAF, string pa_MP, string pd_FrpId, string pr_NeedResponse)
        {
            StringBuilder text = new StringBuilder();
            text.Append("Buy").Append(GetMerId()).Append(p2_Order).Append(p3_Amt).Append(p4_Cur).Append(p5_Pid).Append(p6_Pcat)
                .Append(p7_Pdesc).Append(p8_Url).Append(p9_SAF).Append(pa_MP).Append(pd_FrpId).Append(pr_NeedResponse);
            string key = payment == null ? string.Empty : payment.SecretKey;
            return HmacMd5(text.ToString(), key);
        }

        private static string HmacMd5(string text, string key)
        {
            // The request page answers in gb2312, and the gateway signs the same bytes.
            Encoding encoding = Encoding.GetEncoding("gb2312");
            using (HMACMD5 hmac = new HMACMD5(encoding.GetBytes(key)))
            {
                byte[] hash = hmac.ComputeHash(encoding.GetBytes(text));
                StringBuilder hex = new StringBuilder(32);
                foreach (byte b in hash)
                {
                    hex.Append(b.ToString("x2"));
                }
                return hex.ToString();
            }
        }
    }
}
