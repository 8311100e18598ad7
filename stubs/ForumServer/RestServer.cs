// Stand-in for the Discuz!NT forum's REST service (<forum url>/services/restserver.aspx), which can't be had on
// this machine. It is an IHttpHandler compiled into the site and mapped in src/Web.config at the file name
// restserver.aspx, so on this machine the forum address is http://127.0.0.1:8080/forum. It answers the methods that
// the client stand-in (stubs/Discuz.Toolkit) posts - users.register, users.getID, users.setPassword, auth.login,
// auth.logout and topics.get - in the XML that client parses (<users_getID_response>12</users_getID_response>, or
// <error_response> with error_code and error_msg). A call must carry the api_key and a sig made with the secret that
// appSettings "ForumStandInApiKey" and "ForumStandInSecret" give. Users (with the MD5 of their password) and open
// sessions are kept in the XML file that appSettings "ForumStandInData" names (default ~/App_Data/forum.xml);
// topics.get answers a <topics_get_response tid="N"> element of that file, which only a hand puts there.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Xml;

namespace ForumServerStandIn
{
    /// <summary>
    /// Answers each posted call in one pass: ProcessRequest gathers the form fields into an
    /// ordinal-sorted dictionary, answers error 101 to a wrong api_key and error 104 to a sig that
    /// differs from Sign (MD5 of the other pairs in that order plus the secret), and otherwise
    /// hands the fields to Answer. Answer works on the whole data file loaded into memory, or on an
    /// empty forum root when the file is absent, and sets changed only when it adds, edits or
    /// removes a user or session, so the file is rewritten only then. Loading, answering and saving
    /// run under one static lock, so concurrent requests to this reusable handler in one process
    /// take turns with the file. Results and errors are built as XML text in the shape the client
    /// parses.
    /// </summary>
    public class RestServer : IHttpHandler
    {
        private static readonly object fileLock = new object();

        public bool IsReusable
        {
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            HttpRequest request = context.Request;
            context.Response.ContentType = "text/xml";
            context.Response.ContentEncoding = Encoding.UTF8;
            SortedDictionary<string, string> fields = new SortedDictionary<string, string>(StringComparer.Ordinal);
            foreach (string name in request.Form.AllKeys)
            {
                if (name != null)
                {
                    fields[name] = request.Form[name];
                }
            }
            string method = Field(fields, "method");
            string answer;
            if (Field(fields, "api_key") != ConfigurationManager.AppSettings["ForumStandInApiKey"])
            {
                answer = Error(101, "Unknown api_key.");
            }
            else if (!string.Equals(Field(fields, "sig"), Sign(fields), StringComparison.OrdinalIgnoreCase))
            {
                answer = Error(104, "Incorrect signature.");
            }
            else
            {
                lock (fileLock)
                {
                    string file = DataFile(context);
                    XmlDocument data = new XmlDocument();
                    if (File.Exists(file))
                    {
                        data.Load(file);
                    }
                    else
                    {
                        data.LoadXml("<forum />");
                    }
                    bool changed;
                    answer = Answer(data, method, fields, out changed);
                    if (changed)
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(file));
                        data.Save(file);
                    }
                }
            }
            context.Response.Write(answer);
        }

        /// <summary>The answer of one method; changed tells whether data must be written back.</summary>
        private static string Answer(XmlDocument data, string method, IDictionary<string, string> fields, out bool changed)
        {
            changed = false;
            XmlElement root = data.DocumentElement;
            string value = method.Replace('.', '_') + "_response";
            XmlElement user;
            switch (method)
            {
                case "users.register":
                    string name = Field(fields, "user_name").Trim();
                    if (name.Length == 0)
                    {
                        return Error(100, "No user name.");
                    }
                    if (Find(root, "user", "name", name) != null)
                    {
                        return Error(100, "The user name is taken.");
                    }
                    int uid = 1;
                    foreach (XmlElement other in root.SelectNodes("user"))
                    {
                        uid = Math.Max(uid, int.Parse(other.GetAttribute("uid"), CultureInfo.InvariantCulture) + 1);
                    }
                    user = data.CreateElement("user");
                    user.SetAttribute("uid", uid.ToString(CultureInfo.InvariantCulture));
                    user.SetAttribute("name", name);
                    user.SetAttribute("email", Field(fields, "email"));
                    user.SetAttribute("password", PasswordMd5(fields));
                    root.AppendChild(user);
                    changed = true;
                    return Result(value, uid.ToString(CultureInfo.InvariantCulture));

                case "users.getID":
                    user = Find(root, "user", "name", Field(fields, "user_name").Trim());
                    return Result(value, user == null ? "0" : user.GetAttribute("uid"));

                case "users.setPassword":
                    user = Find(root, "user", "uid", Field(fields, "uid"));
                    if (user == null)
                    {
                        return Error(100, "No such user.");
                    }
                    user.SetAttribute("password", PasswordMd5(fields));
                    changed = true;
                    return Result(value, "1");

                case "auth.login":
                    user = Find(root, "user", "uid", Field(fields, "uid"));
                    if (user == null || user.GetAttribute("password") != PasswordMd5(fields))
                    {
                        return Error(100, "Wrong user id or password.");
                    }
                    int minutes;
                    int.TryParse(Field(fields, "expires"), NumberStyles.Integer, CultureInfo.InvariantCulture, out minutes);
                    string now = DateTime.Now.ToString("s", CultureInfo.InvariantCulture);
                    XmlNodeList sessions = root.SelectNodes("session");
                    for (int i = sessions.Count - 1; i >= 0; i--)
                    {
                        if (string.CompareOrdinal(((XmlElement)sessions[i]).GetAttribute("expires"), now) < 0)
                        {
                            root.RemoveChild(sessions[i]);
                        }
                    }
                    XmlElement session = data.CreateElement("session");
                    session.SetAttribute("key", Guid.NewGuid().ToString("N"));
                    session.SetAttribute("uid", user.GetAttribute("uid"));
                    session.SetAttribute("expires", DateTime.Now.AddMinutes(minutes).ToString("s", CultureInfo.InvariantCulture));
                    root.AppendChild(session);
                    changed = true;
                    return "<?xml version=\"1.0\" encoding=\"utf-8\"?><" + value + "><session_key>" + session.GetAttribute("key")
                        + "</session_key><uid>" + user.GetAttribute("uid") + "</uid><user_name>"
                        + System.Security.SecurityElement.Escape(user.GetAttribute("name")) + "</user_name></" + value + ">";

                case "auth.logout":
                    XmlElement open = Find(root, "session", "key", Field(fields, "session_key"));
                    if (open != null)
                    {
                        root.RemoveChild(open);
                        changed = true;
                    }
                    return Result(value, open != null ? "1" : "0");

                case "topics.get":
                    XmlElement topic = Find(root, "topics_get_response", "tid", Field(fields, "tid"));
                    if (topic == null)
                    {
                        return Error(100, "No such topic.");
                    }
                    return "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + topic.OuterXml;

                default:
                    return Error(3, "Unknown method.");
            }
        }

        /// <summary>The first element of that name whose attribute holds the value (case-insensitive); null when none.</summary>
        private static XmlElement Find(XmlElement root, string element, string attribute, string value)
        {
            foreach (XmlElement node in root.SelectNodes(element))
            {
                if (value.Length > 0 && string.Equals(node.GetAttribute(attribute), value, StringComparison.OrdinalIgnoreCase))
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>The MD5 of the password posted (already an MD5 when password_format is "md5").</summary>
        private static string PasswordMd5(IDictionary<string, string> fields)
        {
            string password = Field(fields, "password");
            return Field(fields, "password_format") == "md5" ? password.ToLowerInvariant() : Md5(password);
        }

        /// <summary>The sig the client makes: MD5 of the sorted "name=value" pairs (sig left out) and the secret.</summary>
        private static string Sign(IDictionary<string, string> fields)
        {
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, string> field in fields)
            {
                if (field.Key != "sig")
                {
                    text.Append(field.Key).Append('=').Append(field.Value);
                }
            }
            return Md5(text.Append(ConfigurationManager.AppSettings["ForumStandInSecret"]).ToString());
        }

        private static string Md5(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder hex = new StringBuilder(32);
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text)))
                {
                    hex.Append(b.ToString("x2"));
                }
                return hex.ToString();
            }
        }

        private static string Field(IDictionary<string, string> fields, string name)
        {
            string value;
            return fields.TryGetValue(name, out value) && value != null ? value : string.Empty;
        }

        private static string Result(string element, string text)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><" + element + ">" + text + "</" + element + ">";
        }

        private static string Error(int code, string message)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><error_response><error_code>" + code.ToString(CultureInfo.InvariantCulture)
                + "</error_code><error_msg>" + message + "</error_msg></error_response>";
        }

        private static string DataFile(HttpContext context)
        {
            string file = ConfigurationManager.AppSettings["ForumStandInData"];
            if (string.IsNullOrEmpty(file))
            {
                file = "~/App_Data/forum.xml";
            }
            return file.StartsWith("~/", StringComparison.Ordinal) ? context.Server.MapPath(file) : file;
        }
    }
}
