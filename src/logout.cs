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

            if (SYMEVIKRequest.GetString("url") != string.Empty)
            {
                Response.Redirect(SYMEVIKRequest.GetString("url"));
            }
            else
            {
                Response.Redirect("/");
            }
        }
    }
}
