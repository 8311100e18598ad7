// Stand-in for the SMS provider's HTTP interface on a machine that cannot reach one. It is an IHttpHandler
// mapped in Web.config at /smsgateway.do; the seeded SMS API row (Symevik_SMSAPI, ApiId 1) points its
// ServiceUrl at it. SMSCenter sends a text to it as a GET query or a POSTed form (whatever names the API
// row's ServiceUrl / SendParam use, e.g. mobile and content). The stand-in keeps each message it takes as one
// line appended to ~/App_Data/sms-outbox.txt: the time, then every name=value pair received (tabs and line
// breaks in values written as spaces), and answers "OK". Nothing is sent anywhere.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using System.Web;

namespace SmsGatewayStandIn
{
    public class SmsGatewayHandler : IHttpHandler
    {
        private static readonly object FileLock = new object();

        public bool IsReusable
        {
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            HttpRequest request = context.Request;
            StringBuilder line = new StringBuilder(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            Append(line, request.QueryString);
            if (request.HttpMethod == "POST")
            {
                Append(line, request.Form);
            }
            string file = context.Server.MapPath("~/App_Data/sms-outbox.txt");
            lock (FileLock)
            {
                File.AppendAllText(file, line.ToString() + Environment.NewLine, new UTF8Encoding(false));
            }
            context.Response.ContentType = "text/plain";
            context.Response.Write("OK");
        }

        private static void Append(StringBuilder line, NameValueCollection values)
        {
            foreach (string name in values.AllKeys)
            {
                if (name == null)
                {
                    continue;
                }
                line.Append('\t').Append(name).Append('=').Append(Flat(values[name]));
            }
        }

        private static string Flat(string value)
        {
            return (value ?? string.Empty).Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
        }
    }
}
