// Stand-in for the payment gateways (Alipay, Yeepay, ChinaBank, PayPal) on a machine that cannot reach them. It is
// an IHttpHandler to be mapped in Web.config at the address that the appSettings "AlipayGateway", "YeepayGateway",
// "ChinaBankGateway" and "PayPalGateway" give. A payment request posted to it is answered with a page saying that nothing was
// paid. Alipay's notify_id check (service=notify_verify) is answered "true" only for a notify_id listed,
// one a line, in the file named by appSettings "GatewayStandInNotifyIds" (default
// ~/App_Data/gateway-notify-ids.txt), which only a test writes; any other id gets "false".
using System;
using System.Configuration;
using System.IO;
using System.Web;

namespace PaymentGatewayStandIn
{
    public class GatewayHandler : IHttpHandler
    {
        public bool IsReusable
        {
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            HttpRequest request = context.Request;
            HttpResponse response = context.Response;
            if (request["service"] == "notify_verify")
            {
                response.ContentType = "text/plain";
                response.Write(IsListed(context, request["notify_id"]) ? "true" : "false");
                return;
            }
            response.ContentType = "text/html";
            response.Write("<html><head><title>Payment gateway stand-in</title></head><body>"
                + "<p>Payment gateway stand-in: the request was received; no payment was made.</p></body></html>");
        }

        private static bool IsListed(HttpContext context, string notifyId)
        {
            if (string.IsNullOrEmpty(notifyId))
            {
                return false;
            }
            string file = ConfigurationManager.AppSettings["GatewayStandInNotifyIds"];
            if (string.IsNullOrEmpty(file))
            {
                file = "~/App_Data/gateway-notify-ids.txt";
            }
            if (file.StartsWith("~/", StringComparison.Ordinal))
            {
                file = context.Server.MapPath(file);
            }
            if (!File.Exists(file))
            {
                return false;
            }
            foreach (string line in File.ReadAllLines(file))
            {
                if (line.Trim() == notifyId)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
