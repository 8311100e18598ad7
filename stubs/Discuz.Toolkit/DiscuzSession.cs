// Stand-in for the Discuz!NT client kit (namespace Discuz.Toolkit), written from its callers: src/login.cs,
// register.aspx.cs, asyncreceive.aspx.cs, manager/global/admin_integrate.aspx.cs and, through
// Symevik.Core.DiscuzHelperCenter, resetpassword.aspx.cs. Only the members they use are here.
// Each call is an HTTP POST to <forum url>/services/restserver.aspx with the fields method, api_key, call_id,
// v and sig (lower-case hex MD5 of all "name=value" pairs in name order, concatenated, followed by the
// secret); the forum answers XML: <method_name_response>...</method_name_response>, or <error_response> with
// error_code and error_msg, which is thrown as a DiscuzException.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Xml;
using System.Xml.Serialization;

namespace Discuz.Toolkit
{
    /// <summary>The forum session of the signed-in member.</summary>
    public class SessionInfo
    {
        public string SessionKey { get; set; }

        public int UId { get; set; }

        public string UserName { get; set; }

        public DateTime Expires { get; set; }
    }

    /// <summary>An error answered by the forum (error_response).</summary>
    public class DiscuzException : Exception
    {
        public DiscuzException(int errorCode, string message)
            : base(message)
        {
            ErrorCode = errorCode;
        }

        public int ErrorCode { get; private set; }
    }

    /// <summary>A client of one forum, holding the application's key and secret.</summary>
    public class DiscuzSession
    {
        /// <summary>Name of the cookie that carries the forum login.</summary>
        public const string CookieName = "dnt";

        private readonly string apiKey;
        private readonly string secret;
        private readonly string url;

        /// <summary>The forum session after Login; null when signed out.</summary>
        public SessionInfo session_info;

        public DiscuzSession(string apiKey, string secret, string url)
        {
            this.apiKey = apiKey ?? string.Empty;
            this.secret = secret ?? string.Empty;
            this.url = url ?? string.Empty;
        }

        /// <summary>Creates a forum account; returns its user id.</summary>
        public int Register(string userName, string password, string email, bool isMD5Passwd)
        {
            Dictionary<string, string> args = new Dictionary<string, string>();
            args["user_name"] = userName;
            args["password"] = password;
            args["email"] = email;
            args["password_format"] = isMD5Passwd ? "md5" : string.Empty;
            return ReadInt(Call("users.register", args));
        }

        /// <summary>The forum user id of a user name (0 when unknown).</summary>
        public int GetUserID(string userName)
        {
            Dictionary<string, string> args = new Dictionary<string, string>();
            args["user_name"] = userName;
            return ReadInt(Call("users.getID", args));
        }

        /// <summary>
        /// Signs the forum account in: opens a forum session and writes the forum's login cookie for
        /// cookieDomain, valid for expires minutes. An id of 0 or less (no forum account) signs nothing in.
        /// </summary>
        public void Login(int uid, string password, bool isMD5Passwd, int expires, string cookieDomain)
        {
            if (uid <= 0)
            {
                return;
            }
            Dictionary<string, string> args = new Dictionary<string, string>();
            args["uid"] = uid.ToString(CultureInfo.InvariantCulture);
            args["password"] = password;
            args["password_format"] = isMD5Passwd ? "md5" : string.Empty;
            args["expires"] = expires.ToString(CultureInfo.InvariantCulture);
            XmlElement root = Call("auth.login", args).DocumentElement;

            SessionInfo info = new SessionInfo();
            info.SessionKey = ChildText(root, "session_key");
            int answeredUid;
            info.UId = int.TryParse(ChildText(root, "uid"), NumberStyles.Integer, CultureInfo.InvariantCulture, out answeredUid) ? answeredUid : uid;
            info.UserName = ChildText(root, "user_name");
            info.Expires = DateTime.Now.AddMinutes(expires);
            session_info = info;

            HttpContext context = HttpContext.Current;
            if (context != null)
            {
                HttpCookie cookie = new HttpCookie(CookieName);
                cookie.Values["userid"] = info.UId.ToString(CultureInfo.InvariantCulture);
                cookie.Values["sessionkey"] = info.SessionKey;
                cookie.Expires = info.Expires;
                cookie.HttpOnly = true;
                if (!string.IsNullOrEmpty(cookieDomain))
                {
                    cookie.Domain = cookieDomain;
                }
                context.Response.Cookies.Add(cookie);
            }
        }

        /// <summary>
        /// Ends the forum session (this client's, or else the one the request's forum login cookie names) and removes
        /// the forum's login cookie for cookieDomain.
        /// </summary>
        public void Logout(string cookieDomain)
        {
            HttpContext context = HttpContext.Current;
            string sessionKey = session_info != null ? session_info.SessionKey : null;
            if (context != null)
            {
                HttpCookie sent = context.Request.Cookies[CookieName];
                if (string.IsNullOrEmpty(sessionKey) && sent != null)
                {
                    sessionKey = sent.Values["sessionkey"];
                }
                HttpCookie cookie = new HttpCookie(CookieName, string.Empty);
                cookie.Expires = DateTime.Now.AddYears(-1);
                if (!string.IsNullOrEmpty(cookieDomain))
                {
                    cookie.Domain = cookieDomain;
                }
                context.Response.Cookies.Add(cookie);
            }
            session_info = null;
            if (!string.IsNullOrEmpty(sessionKey))
            {
                Dictionary<string, string> args = new Dictionary<string, string>();
                args["session_key"] = sessionKey;
                Call("auth.logout", args);
            }
        }

        /// <summary>A topic with one page of its posts (page index from 1).</summary>
        public TopicGetResponse GetTopic(int topicId, int pageIndex, int pageSize)
        {
            Dictionary<string, string> args = new Dictionary<string, string>();
            args["tid"] = topicId.ToString(CultureInfo.InvariantCulture);
            args["page_index"] = pageIndex.ToString(CultureInfo.InvariantCulture);
            args["page_size"] = pageSize.ToString(CultureInfo.InvariantCulture);
            XmlDocument doc = Call("topics.get", args);
            XmlSerializer serializer = new XmlSerializer(typeof(TopicGetResponse));
            using (XmlNodeReader reader = new XmlNodeReader(doc))
            {
                return (TopicGetResponse)serializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// The fields (query string and form) of a notice the forum sent to this site, when its sig is the
        /// one the application secret gives; otherwise an empty dictionary. sig itself is left out.
        /// </summary>
        public Dictionary<string, string> GetQueryString()
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            HttpContext context = HttpContext.Current;
            if (context == null)
            {
                return result;
            }
            SortedDictionary<string, string> fields = new SortedDictionary<string, string>(StringComparer.Ordinal);
            AddFields(fields, context.Request.QueryString);
            AddFields(fields, context.Request.Form);
            string sig;
            if (!fields.TryGetValue("sig", out sig))
            {
                return result;
            }
            fields.Remove("sig");
            if (!string.Equals(Sign(fields), sig, StringComparison.OrdinalIgnoreCase))
            {
                return result;
            }
            foreach (KeyValuePair<string, string> field in fields)
            {
                result[field.Key] = field.Value;
            }
            return result;
        }

        /// <summary>Calls one forum method and returns the answer; an error answer is thrown.</summary>
        internal XmlDocument Call(string method, IDictionary<string, string> args)
        {
            if (url.Length == 0)
            {
                throw new DiscuzException(0, "The forum address is not set.");
            }
            SortedDictionary<string, string> fields = new SortedDictionary<string, string>(StringComparer.Ordinal);
            foreach (KeyValuePair<string, string> arg in args)
            {
                fields[arg.Key] = arg.Value ?? string.Empty;
            }
            fields["method"] = method;
            fields["api_key"] = apiKey;
            fields["call_id"] = DateTime.Now.Ticks.ToString(CultureInfo.InvariantCulture);
            fields["v"] = "1.0";
            if (session_info != null && !string.IsNullOrEmpty(session_info.SessionKey) && !fields.ContainsKey("session_key"))
            {
                fields["session_key"] = session_info.SessionKey;
            }
            fields["sig"] = Sign(fields);

            StringBuilder body = new StringBuilder();
            foreach (KeyValuePair<string, string> field in fields)
            {
                if (body.Length > 0)
                {
                    body.Append('&');
                }
                body.Append(HttpUtility.UrlEncode(field.Key, Encoding.UTF8)).Append('=').Append(HttpUtility.UrlEncode(field.Value, Encoding.UTF8));
            }
            byte[] data = Encoding.UTF8.GetBytes(body.ToString());

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url.TrimEnd('/') + "/services/restserver.aspx");
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded; charset=utf-8";
            request.ContentLength = data.Length;
            request.Timeout = 30000;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }
            string answer;
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                answer = reader.ReadToEnd();
            }

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(answer);
            if (doc.DocumentElement.Name == "error_response")
            {
                int code;
                int.TryParse(ChildText(doc.DocumentElement, "error_code"), NumberStyles.Integer, CultureInfo.InvariantCulture, out code);
                throw new DiscuzException(code, ChildText(doc.DocumentElement, "error_msg"));
            }
            return doc;
        }

        private string Sign(IDictionary<string, string> fields)
        {
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, string> field in fields)
            {
                text.Append(field.Key).Append('=').Append(field.Value);
            }
            text.Append(secret);
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text.ToString()));
                StringBuilder hex = new StringBuilder(32);
                foreach (byte b in hash)
                {
                    hex.Append(b.ToString("x2"));
                }
                return hex.ToString();
            }
        }

        private static void AddFields(IDictionary<string, string> fields, NameValueCollection values)
        {
            foreach (string name in values.AllKeys)
            {
                if (name != null)
                {
                    fields[name] = values[name];
                }
            }
        }

        private static int ReadInt(XmlDocument doc)
        {
            return Util.GetIntFromString(doc.DocumentElement.InnerText);
        }

        private static string ChildText(XmlElement parent, string name)
        {
            XmlNode node = parent.SelectSingleNode(name);
            return node == null ? string.Empty : node.InnerText.Trim();
        }
    }

    public static class Util
    {
        /// <summary>The whole number written in text; 0 when it holds none.</summary>
        public static int GetIntFromString(string text)
        {
            int value;
            return int.TryParse((text ?? string.Empty).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }
    }
}
