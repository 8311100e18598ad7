using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>
    /// Base of the back-office pages (src/manager): the visitor must hold a valid admin cookie
    /// ("majadmin", written by manager/admin_login), else is sent to the manager sign-in page.
    /// usergroupid and roleid then hold the admin's role, which selects the menus.
    /// </summary>
    public class AdminPage : PageBase
    {
        public const string LoginUrl = "/manager/admin_login.aspx";

        /// <summary>The signed-in admin's id, 0 when none.</summary>
        protected internal int adminId;
        protected internal AdminInfo admininfo;

        public AdminPage()
        {
            admininfo = GetOnlineAdmin();
            if (admininfo != null)
            {
                adminId = admininfo.AdminId;
                usergroupid = roleid = admininfo.AdminRoleId;
                // The admin acts under the user account of the same name (admin_login signs both in).
                if (userid <= 0 || !string.Equals(username, admininfo.AdminName, StringComparison.OrdinalIgnoreCase))
                {
                    int uid = UserCenter.GetUserId(admininfo.AdminName);
                    userid = uid > 0 ? uid : -1;
                    username = admininfo.AdminName;
                    oluserinfo = uid > 0 ? UserCenter.GetFullUserInfo(uid) : null;
                }
            }
        }

        protected override void OnPreInit(EventArgs e)
        {
            if (admininfo == null)
            {
                Response.Redirect(LoginUrl, true);
                return;
            }
            base.OnPreInit(e);
        }

        /// <summary>Registers a script block rendered at the end of the form.</summary>
        protected internal void CallBaseRegisterStartupScript(string key, string script)
        {
            ClientScript.RegisterStartupScript(GetType(), key, script);
        }

        /// <summary>The text of a template file (physical path, "\\" or "/" separated); "" when missing.</summary>
        protected internal string GetPage(string path, Encoding encoding)
        {
            return ShopUtils.Read_File(path, encoding);
        }

        /// <summary>
        /// Replaces every match of the regular expression pattern (case-insensitive) in input with
        /// the literal value; used to fill print templates such as {$delivery.OrderNo}.
        /// </summary>
        protected internal string Replace(string input, string pattern, string value)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input ?? string.Empty;
            }
            string replacement = value ?? string.Empty;
            return Regex.Replace(input, pattern, delegate (Match m) { return replacement; }, RegexOptions.IgnoreCase);
        }
    }
}
