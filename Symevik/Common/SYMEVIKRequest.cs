using System;
using System.Net;
using System.Web;

namespace Symevik.Common
{
    /// <summary>
    /// Reads values of the current request: query string first, then the posted form.
    /// Works from field initialisers of pages (it reads HttpContext.Current); outside a request every value is the default.
    /// </summary>
    public class SYMEVIKRequest
    {
        private static HttpRequest CurrentRequest
        {
            get
            {
                HttpContext context = HttpContext.Current;
                if (context == null)
                {
                    return null;
                }
                try
                {
                    return context.Request;
                }
                catch (HttpException)
                {
                    return null;
                }
            }
        }

        /// <summary>The value named strName from the query string, or else from the form; "" when absent.</summary>
        public static string GetString(string strName)
        {
            HttpRequest request = CurrentRequest;
            if (request == null || string.IsNullOrEmpty(strName))
            {
                return string.Empty;
            }
            string value = request.QueryString[strName];
            if (string.IsNullOrEmpty(value))
            {
                value = request.Form[strName];
            }
            return value ?? string.Empty;
        }

        /// <summary>The value named strName (query string, else form) as int; defValue when absent or not a number.</summary>
        public static int GetInt(string strName, int defValue)
        {
            HttpRequest request = CurrentRequest;
            if (request == null || string.IsNullOrEmpty(strName))
            {
                return defValue;
            }
            string q = request.QueryString[strName];
            if (!string.IsNullOrEmpty(q))
            {
                int v = Utils.StrToInt(q, int.MinValue);
                if (v != int.MinValue)
                {
                    return v;
                }
            }
            return Utils.StrToInt(request.Form[strName], defValue);
        }

        /// <summary>
        /// The client address: the first valid address of X-Forwarded-For or X-Real-IP (set by the proxy in front), else the
        /// connection address; "127.0.0.1" when none is valid.
        /// </summary>
        public static string GetIP()
        {
            HttpRequest request = CurrentRequest;
            if (request == null)
            {
                return "127.0.0.1";
            }
            string forwarded = request.ServerVariables["HTTP_X_FORWARDED_FOR"];
            if (!string.IsNullOrEmpty(forwarded))
            {
                foreach (string part in forwarded.Split(','))
                {
                    if (IsIP(part.Trim()))
                    {
                        return part.Trim();
                    }
                }
            }
            string real = request.ServerVariables["HTTP_X_REAL_IP"];
            if (IsIP(real))
            {
                return real.Trim();
            }
            string remote = request.UserHostAddress;
            if (IsIP(remote))
            {
                return remote.Trim();
            }
            return "127.0.0.1";
        }

        private static bool IsIP(string ip)
        {
            IPAddress address;
            return !string.IsNullOrEmpty(ip) && IPAddress.TryParse(ip.Trim(), out address);
        }

        /// <summary>The host name (domain) of the request, without the port.</summary>
        public static string GetHost()
        {
            HttpRequest request = CurrentRequest;
            if (request == null)
            {
                return string.Empty;
            }
            return request.Url.Host;
        }

        /// <summary>The full address of the current request, query string included.</summary>
        public static string GetUrl()
        {
            HttpRequest request = CurrentRequest;
            return request == null ? string.Empty : request.Url.ToString();
        }
    }
}
