using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Discuz.Toolkit;
using Symevik.Common;
using Symevik.Config;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>
    /// Base of the site's pages. On construction it reads the site config, the signed-in user
    /// (from the user cookie written by ShopUtils.WriteUserCookie, checked against the user row)
    /// and the category named by the "catid" query value.
    /// </summary>
    public class PageBase : System.Web.UI.Page
    {
        /// <summary>Name of the admin cookie written by manager/admin_login (values "adminid" and "key").</summary>
        public const string AdminCookieName = "majadmin";

        private const string RefererCookieName = "symevikrefer";

        protected internal GeneralConfigInfo config;
        protected internal IntegrateInfo integrateInfo;
        /// <summary>The signed-in user's id, -1 for a visitor.</summary>
        protected internal int userid = -1;
        protected internal string username = string.Empty;
        /// <summary>The user's role (RoleId); on back-office pages the admin's role.</summary>
        protected internal int usergroupid;
        protected internal int roleid;
        protected internal UserInfo oluserinfo;
        protected internal RoleInfo roleinfo;
        /// <summary>Site title appended to the page titles: "WebTitle-Poweredby".</summary>
        protected internal string pagetitle = string.Empty;
        protected internal int catid;
        /// <summary>
        /// The category of the "catid" query value (help pages look in "majhelp", the others in "majcms");
        /// a blank category when no catid is given, null when the given one does not exist.
        /// </summary>
        protected internal CategoryInfo categoryInfo;

        private int onlineAdminId = -1;

        public PageBase()
        {
            config = GeneralConfigs.GetConfig();
            integrateInfo = IntegrateConfigs.GetConfig();
            pagetitle = GetPageTitle(config);
            SetOnline(GetOnlineUser());
            catid = SYMEVIKRequest.GetInt("catid", 0);
            categoryInfo = GetCurrentCategory(catid);
        }

        /// <summary>
        /// The admin id of the visitor when the admin cookie is valid, else 0; lets user pages
        /// give admins access to other users' rows.
        /// </summary>
        protected internal int adminid
        {
            get
            {
                if (onlineAdminId < 0)
                {
                    AdminInfo admin = GetOnlineAdmin();
                    onlineAdminId = admin == null ? 0 : admin.AdminId;
                }
                return onlineAdminId;
            }
        }

        #region login state

        /// <summary>
        /// Checks the password against the user's row and, when it matches, writes the user cookie
        /// (expires in minutes) and makes the user the current one. Returns the user id, or -1.
        /// </summary>
        /// <param name="isHashed">true when password is already the stored hash</param>
        /// <param name="cookieDomain">domain of the cookie; empty for the current host</param>
        protected internal int Login(int uid, string password, bool isHashed, int expires, string cookieDomain)
        {
            if (uid <= 0 || password == null)
            {
                return -1;
            }
            if (UserCenter.CheckPassword(uid, password, isHashed) != uid)
            {
                return -1;
            }
            UserInfo user = UserCenter.GetFullUserInfo(uid);
            if (user == null)
            {
                return -1;
            }
            ShopUtils.WriteUserCookie(uid, expires, config.PasswordKey, cookieDomain);
            HttpContext context = HttpContext.Current;
            if (context != null)
            {
                context.Items[OnlineUserKey] = user;
            }
            SetOnline(user);
            return uid;
        }

        /// <summary>Removes the user cookie and makes the current request anonymous.</summary>
        protected internal void Logout()
        {
            ShopUtils.ClearUserCookie();
            HttpContext context = HttpContext.Current;
            if (context != null)
            {
                context.Items[OnlineUserKey] = NoUser;
            }
            SetOnline(null);
        }

        /// <summary>Whether a return address stays on this site: a relative path, or an http(s) address of this host.</summary>
        protected internal bool IsLocalUrl(string url)
        {
            if (string.IsNullOrEmpty(url)) return false;
            url = new string(url.Where(c => !char.IsControl(c)).ToArray()).Trim();
            if (url.StartsWith("//") || url.StartsWith("/\\") || url.StartsWith("\\"))
                return false;
            Uri absolute;
            if (!url.StartsWith("/") && Uri.TryCreate(url, UriKind.Absolute, out absolute))
                return (absolute.Scheme == Uri.UriSchemeHttp || absolute.Scheme == Uri.UriSchemeHttps)
                    && string.Equals(absolute.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase);
            int colon = url.IndexOf(':');
            int sep = url.IndexOfAny(new char[] { '/', '?', '#' });
            return colon < 0 || (sep >= 0 && sep < colon);
        }

        private void SetOnline(UserInfo user)
        {
            oluserinfo = user;
            if (user != null)
            {
                userid = user.UserId;
                username = user.UserName;
                usergroupid = roleid = user.RoleId;
                roleinfo = UserCenter.GetRoleInfoById(user.RoleId);
            }
            else
            {
                userid = -1;
                username = string.Empty;
                usergroupid = roleid = 0;
                roleinfo = null;
            }
        }

        private const string OnlineUserKey = "Symevik.OnlineUser";
        private const string OnlineAdminKey = "Symevik.OnlineAdmin";
        private static readonly object NoUser = new object();

        /// <summary>
        /// The user of the current request's user cookie: the cookie holds the uid and the stored
        /// password encrypted with config.PasswordKey; it counts only while that still equals the
        /// user's row. Read once per request.
        /// </summary>
        internal static UserInfo GetOnlineUser()
        {
            HttpContext context = HttpContext.Current;
            if (context == null)
            {
                return null;
            }
            object cached = context.Items[OnlineUserKey];
            if (cached != null)
            {
                return cached as UserInfo;
            }
            UserInfo user = null;
            HttpCookie cookie = context.Request.Cookies[ShopUtils.UserCookieName];
            if (cookie != null)
            {
                int uid = Utils.StrToInt(cookie.Values["userid"], 0);
                string password = ShopUtils.GetCookiePassword(cookie.Values["password"], GeneralConfigs.GetConfig().PasswordKey);
                if (uid > 0 && password != string.Empty)
                {
                    UserInfo row = UserCenter.GetFullUserInfo(uid);
                    if (row != null && row.Password == password)
                    {
                        user = row;
                    }
                }
            }
            context.Items[OnlineUserKey] = user ?? NoUser;
            return user;
        }

        /// <summary>
        /// The admin of the current request's admin cookie ("majadmin": adminid and key). The key
        /// is what admin_login writes, SHA256(password) + SequCode + adminId encrypted with
        /// config.PasswordKey, and must equal the admin row's Password + SequCode + AdminId.
        /// </summary>
        internal static AdminInfo GetOnlineAdmin()
        {
            HttpContext context = HttpContext.Current;
            if (context == null)
            {
                return null;
            }
            object cached = context.Items[OnlineAdminKey];
            if (cached != null)
            {
                return cached as AdminInfo;
            }
            AdminInfo admin = null;
            HttpCookie cookie = context.Request.Cookies[AdminCookieName];
            if (cookie != null)
            {
                int id = Utils.StrToInt(cookie.Values["adminid"], 0);
                string key = ShopUtils.GetCookiePassword(cookie.Values["key"], GeneralConfigs.GetConfig().PasswordKey);
                if (id > 0 && key != string.Empty)
                {
                    AdminInfo row = new Admins().GetAdminByAdminId(id);
                    if (row != null && string.Equals(key, row.Password + row.SequCode + row.AdminId.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        admin = row;
                    }
                }
            }
            context.Items[OnlineAdminKey] = (object)admin ?? NoUser;
            return admin;
        }

        #endregion

        #region category and title

        internal static string GetPageTitle(GeneralConfigInfo config)
        {
            string title = config.WebTitle ?? string.Empty;
            if (!string.IsNullOrEmpty(config.Poweredby))
            {
                title += "-" + config.Poweredby;
            }
            return title;
        }

        /// <summary>
        /// The category for the catid of this request: a blank one for 0, null for an id that does not
        /// exist. Pages under /help/ read help categories ("majhelp"), the others content ones ("majcms").
        /// </summary>
        internal static CategoryInfo GetCurrentCategory(int id)
        {
            if (id <= 0)
            {
                return new CategoryInfo
                {
                    CategoryName = string.Empty,
                    MetaKey = string.Empty,
                    MetaDesc = string.Empty,
                    TopAd = string.Empty,
                    BottomAd = string.Empty,
                    StaticPath = string.Empty
                };
            }
            HttpContext context = HttpContext.Current;
            string path = context == null ? string.Empty : context.Request.Path;
            string module = path.IndexOf("/help/", StringComparison.OrdinalIgnoreCase) >= 0 ? "majhelp" : "majcms";
            return Category.GetCategoryById(id, module);
        }

        #endregion

        #region meta, scripts

        /// <summary>Adds &lt;meta name="..." content="..."&gt; to the page's server-side head.</summary>
        protected internal void SetMeta(string name, string content)
        {
            if (Header == null)
            {
                return;
            }
            HtmlMeta meta = new HtmlMeta();
            meta.Name = name;
            meta.Content = content ?? string.Empty;
            Header.Controls.Add(meta);
        }

        protected internal void SetMetaKey(string keywords)
        {
            SetMeta("keywords", keywords);
        }

        /// <summary>The category's keywords when it has any, else the site's.</summary>
        protected internal void SetMetaKey(string siteKeywords, string categoryKeywords)
        {
            SetMeta("keywords", string.IsNullOrEmpty(categoryKeywords) ? siteKeywords : categoryKeywords);
        }

        protected internal void SetMetaDescription(string description)
        {
            SetMeta("description", description);
        }

        /// <summary>The category's description when it has one, else the site's.</summary>
        protected internal void SetMetaDescription(string siteDescription, string categoryDescription)
        {
            SetMeta("description", string.IsNullOrEmpty(categoryDescription) ? siteDescription : categoryDescription);
        }

        /// <summary>Adds the date of the response as &lt;meta name="date"&gt;.</summary>
        protected internal void SetMetaDate()
        {
            SetMeta("date", DateTime.Now.ToString("yyyy-MM-dd"));
        }

        /// <summary>Registers a script block rendered at the end of the form.</summary>
        protected internal void StartupScript(string key, string script)
        {
            ClientScript.RegisterStartupScript(GetType(), key, script);
        }

        #endregion

        /// <summary>
        /// The user who referred this visitor: the "refer" query value (a user name, see
        /// usercenter/invite_friends) or, when absent, the one kept in a cookie from an earlier
        /// visit. 0 when there is none.
        /// </summary>
        protected internal int GetReferUserId()
        {
            string refer = SYMEVIKRequest.GetString("refer");
            if (refer != string.Empty)
            {
                HttpCookie cookie = new HttpCookie(RefererCookieName, HttpUtility.UrlEncode(refer));
                cookie.Expires = DateTime.Now.AddDays(30);
                cookie.HttpOnly = true;
                Response.AppendCookie(cookie);
            }
            else if (Request.Cookies[RefererCookieName] != null)
            {
                refer = HttpUtility.UrlDecode(Request.Cookies[RefererCookieName].Value ?? string.Empty);
            }
            if (refer == string.Empty)
            {
                return 0;
            }
            int id = UserCenter.GetUserId(refer);
            return id > 0 ? id : 0;
        }

        /// <summary>The forum (Discuz!NT) client built from config/integrate.config.</summary>
        public static DiscuzSession GetSession()
        {
            IntegrateInfo info = IntegrateConfigs.GetConfig();
            return new DiscuzSession(info.APIKey, info.SecrectKey, info.DiscuzNTUrl);
        }
    }
}
