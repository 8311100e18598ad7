using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.SessionState;
using MySqlConnector;

// The tests share one started site, its database and its config files: run them one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Symevik.Tests
{
    /// <summary>A browser session against the started site (http://127.0.0.1:8080/): cookies, GETs and Web Forms postbacks.</summary>
    public class Site
    {
        public const string Root = "http://127.0.0.1:8080";
        private readonly HttpClient http;
        public readonly CookieContainer Cookies = new CookieContainer();
        public string Html;
        public HttpStatusCode Status;
        public Uri Location;

        public Site()
        {
            http = new HttpClient(new HttpClientHandler { CookieContainer = Cookies, AllowAutoRedirect = true }) { Timeout = TimeSpan.FromSeconds(120) };
        }

        private string Read(HttpResponseMessage r)
        {
            Expire(r);
            Status = r.StatusCode;
            Location = r.RequestMessage.RequestUri;
            Html = r.Content.ReadAsStringAsync().Result;
            return Html;
        }

        public string Get(string path)
        {
            return Read(http.GetAsync(Root + path).Result);
        }

        /// <summary>
        /// Drops the cookies a response expires, as a browser does: the client's own container keeps a cookie whose
        /// expiring Set-Cookie carries an empty domain attribute.
        /// </summary>
        private void Expire(HttpResponseMessage r)
        {
            IEnumerable<string> headers;
            if (!r.Headers.TryGetValues("Set-Cookie", out headers))
                return;
            Dictionary<string, bool> expired = new Dictionary<string, bool>();
            foreach (string h in headers)
            {
                Match m = Regex.Match(h, "^([^=]+)=.*expires=([^;]+)", RegexOptions.IgnoreCase);
                DateTime when;
                expired[h.Substring(0, h.IndexOf('='))] = m.Success && DateTime.TryParse(m.Groups[2].Value, out when) && when < DateTime.Now;
            }
            foreach (Cookie c in Cookies.GetCookies(new Uri(Root)))
                if (expired.ContainsKey(c.Name) && expired[c.Name])
                    c.Expired = true;
        }

        public byte[] GetBytes(string path)
        {
            HttpResponseMessage r = http.GetAsync(Root + path).Result;
            Expire(r);
            Status = r.StatusCode;
            return r.Content.ReadAsByteArrayAsync().Result;
        }

        public string Post(string path, IDictionary<string, string> form)
        {
            return Read(http.PostAsync(Root + path, new FormUrlEncodedContent(form)).Result);
        }

        /// <summary>Posts the form of the last page fetched back to it: its hidden and text fields, changed by the given values.</summary>
        public string PostBack(string path, IDictionary<string, string> values)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(Html, "<input[^>]*>", RegexOptions.IgnoreCase))
            {
                string tag = m.Value;
                string type = Attr(tag, "type") ?? "text";
                string name = Attr(tag, "name");
                if (name == null || type == "submit" || type == "image" || type == "button" || type == "file")
                    continue;
                if ((type == "checkbox" || type == "radio") && !Regex.IsMatch(tag, "checked", RegexOptions.IgnoreCase))
                    continue;
                form[name] = HttpUtility.HtmlDecode(Attr(tag, "value") ?? (type == "checkbox" ? "on" : ""));
            }
            foreach (KeyValuePair<string, string> kv in values)
                form[kv.Key] = kv.Value;
            return Post(path, form);
        }

        /// <summary>The code the verify-code image holds: the image page keeps it only in the session.</summary>
        public string VerifyCode()
        {
            GetBytes("/include/VerifyCode.aspx");
            return (string)Session("VerifyCode");
        }

        /// <summary>An item of this client's session, read from the site's session table.</summary>
        public object Session(string key)
        {
            string items = (string)Db.Scalar("SELECT [SessionItems] FROM [Sessions] WHERE [SessionId] = @p0",
                Cookies.GetCookies(new Uri(Root))["ASP.NET_SessionId"].Value);
            using (BinaryReader reader = new BinaryReader(new MemoryStream(Convert.FromBase64String(items))))
                return SessionStateItemCollection.Deserialize(reader)[key];
        }

        /// <summary>Registers a new user through register.aspx and returns its name (password "secret1", e-mail name@example.com).</summary>
        public string NewUser(string prefix = "u")
        {
            string name = prefix + Guid.NewGuid().ToString("N").Substring(0, 10);
            Get("/register.aspx");
            string code = VerifyCode();
            PostBack("/register.aspx", new Dictionary<string, string> {
                { "emailtb", name + "@example.com" }, { "userNametb", name }, { "passwordtb", "secret1" },
                { "confirm_passwordtb", "secret1" }, { "check_codetb", code }, { "regBtn.x", "1" }, { "regBtn.y", "1" } });
            return name;
        }

        /// <summary>Logs in through login.aspx (answering the check code when the page asks for it).</summary>
        public string LoginUser(string name, string password = "secret1")
        {
            Get("/login.aspx");
            Dictionary<string, string> form = new Dictionary<string, string> {
                { "UserNametb", name }, { "Passwordtb", password }, { "loginbtn.x", "1" }, { "loginbtn.y", "1" } };
            if (Html.Contains("check_codetb"))
                form["check_codetb"] = VerifyCode();
            return PostBack("/login.aspx", form);
        }

        /// <summary>
        /// Signs in to the back office as the seeded founder (admin 1). admin_login keeps its check code only in the session
        /// (the image), so this writes the two cookies admin_login writes, made with the site's own ShopUtils.
        /// </summary>
        public void LoginAdmin()
        {
            string key = System.Xml.Linq.XDocument.Load(System.IO.Path.Combine(RepoRoot, "src/config/general.config")).Root.Element("PasswordKey").Value;
            string userPassword = (string)Db.Scalar("SELECT [Password] FROM [Symevik_User] WHERE [UserId]=1");
            string adminKey = (string)Db.Scalar("SELECT CONCAT([Password],[SequCode],[AdminId]) FROM [Symevik_Admin] WHERE [AdminId]=1");
            Uri root = new Uri(Root);
            Cookies.Add(root, new Cookie("symevikuser", "userid=1&password=" + Symevik.Core.ShopUtils.SetCookiePassword(userPassword, key)));
            Cookies.Add(root, new Cookie("majadmin", "adminid=1&key=" + Symevik.Core.ShopUtils.SetCookiePassword(adminKey, key)));
        }

        public static string RepoRoot
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!System.IO.File.Exists(System.IO.Path.Combine(dir, "Symevik.WebSite.csproj")))
                    dir = System.IO.Path.GetDirectoryName(dir.TrimEnd('/'));
                return dir;
            }
        }

        /// <summary>A name no other test run uses: prefix and 8 random hex digits.</summary>
        public static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>An Excel (.xls) workbook of one sheet, "Sheet1", holding the rows: a string is text, a double a number.</summary>
        public static byte[] Xls(params object[][] rows)
        {
            NPOI.HSSF.UserModel.HSSFWorkbook book = new NPOI.HSSF.UserModel.HSSFWorkbook();
            NPOI.SS.UserModel.ISheet sheet = book.CreateSheet("Sheet1");
            for (int r = 0; r < rows.Length; r++)
            {
                NPOI.SS.UserModel.IRow row = sheet.CreateRow(r);
                for (int c = 0; c < rows[r].Length; c++)
                {
                    if (rows[r][c] is double)
                        row.CreateCell(c).SetCellValue((double)rows[r][c]);
                    else
                        row.CreateCell(c).SetCellValue((string)rows[r][c]);
                }
            }
            System.IO.MemoryStream file = new System.IO.MemoryStream();
            book.Write(file);
            return file.ToArray();
        }

        /// <summary>The postback target of a link button in the grid row that holds the marker text.</summary>
        public static string RowLink(string html, string marker, string link)
        {
            foreach (string row in Regex.Split(html, "<tr"))
            {
                if (row.Contains(marker))
                {
                    Match m = Regex.Match(row, "__doPostBack\\(&#39;([^&]*\\$" + link + ")&#39;");
                    if (m.Success)
                        return m.Groups[1].Value;
                }
            }
            throw new Exception("no " + link + " in the row of " + marker);
        }

        /// <summary>The name of the row's check box (CheckBox1) in the grid row that holds the marker text.</summary>
        public static string RowCheckBox(string html, string marker)
        {
            foreach (string row in Regex.Split(html, "<tr"))
                if (row.Contains(marker))
                    return Regex.Match(row, "name=\"([^\"]*CheckBox1)\"").Groups[1].Value;
            throw new Exception("no row of " + marker);
        }

        private static string Attr(string tag, string name)
        {
            Match m = Regex.Match(tag, "\\s" + name + "\\s*=\\s*\"([^\"]*)\"", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups[1].Value : null;
        }

        /// <summary>The name attribute of the input with the given server id (inside naming containers: ...$id).</summary>
        public string NameOf(string id)
        {
            Match m = Regex.Match(Html, "<(?:input|select|textarea)[^>]*name=\"((?:[^\"]*\\$)?" + Regex.Escape(id) + ")\"");
            if (!m.Success)
                throw new Exception("no field " + id + " in " + Location);
            return m.Groups[1].Value;
        }
    }

    /// <summary>Reads and writes the site's database directly.</summary>
    public static class Db
    {
        public const string ConnectionString = "Server=127.0.0.1;Port=3306;Database=symevik;User ID=symevik;Password=symevik;CharSet=utf8mb4;SslMode=None";

        /// <summary>The first column of the first row as an int (0 when there is none).</summary>
        public static int Int(string sql, params object[] args)
        {
            return Convert.ToInt32(Scalar(sql, args));
        }

        public static long Count(string sql, params object[] args)
        {
            return Convert.ToInt64(Scalar(sql, args));
        }

        public static object Scalar(string sql, params object[] args)
        {
            using (MySqlConnection conn = new MySqlConnection(ConnectionString))
            {
                conn.Open();
                MySqlCommand cmd = new MySqlCommand(sql, conn);
                for (int i = 0; i < args.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, args[i]);
                object o = cmd.ExecuteScalar();
                return o == DBNull.Value ? null : o;
            }
        }
    }
}
