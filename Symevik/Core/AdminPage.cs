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
            if (!HasPageRight())
            {
                Response.Clear();
                Response.Write("对不起，您所在的管理组没有访问此页面的权限！");
                Response.End();
                return;
            }
            base.OnPreInit(e);
        }

        /// <summary>
        /// The admin's group decides which back-office pages it may open: a group holding "admin_allPower" opens every
        /// page; otherwise a page that is a link of the menu ([Symevik_Menu].Url, relative to manager/) opens only when
        /// one of the menu entries linking to it is shown to the group (GroupIds empty or naming it). Pages no menu entry
        /// links to (frames, editors, helpers) open for every admin.
        /// </summary>
        private bool HasPageRight()
        {
            AdminRoleInfo role = new Admins().GetAdminRoleById(admininfo.AdminRoleId);
            if (role != null && role["admin_allPower"])
            {
                return true;
            }
            string path = Request.AppRelativeCurrentExecutionFilePath ?? string.Empty;
            const string root = "~/manager/";
            if (!path.StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            System.Data.DataTable links = DbHelper.Query("SELECT [GroupIds] FROM " + DbHelper.Table("Menu")
                + " WHERE LOWER(SUBSTRING_INDEX([Url],'?',1))=LOWER(@p0)", path.Substring(root.Length));
            if (links.Rows.Count == 0)
            {
                return true;
            }
            foreach (System.Data.DataRow row in links.Rows)
            {
                string groups = (row[0] == DBNull.Value ? string.Empty : row[0].ToString()).Replace(" ", string.Empty);
                if (groups == string.Empty || Array.IndexOf(groups.Split(','), admininfo.AdminRoleId.ToString()) >= 0)
                {
                    return true;
                }
            }
            return false;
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
