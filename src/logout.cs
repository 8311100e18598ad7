/*
 * Logs the visitor out by clearing the user cookie through ShopUtils, then redirects to the url
 * parameter when IsLocalUrl accepts it, otherwise to the site root.
 */
using System;
using Symevik.Config;
using Symevik.Entity;
using Symevik.Common;
using Symevik.Core;

namespace Symevik.WebSite
{
    public class logout : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            ShopUtils.ClearUserCookie();               // 清除用户的Cookie

            string url = SYMEVIKRequest.GetString("url");
            if (url != string.Empty && IsLocalUrl(url))
            {
                Response.Redirect(url);
            }
            else
            {
                Response.Redirect("/");
            }
        }
    }
}
