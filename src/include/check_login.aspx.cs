/*
 * AJAX login. It first logs out any current user, then writes a status code: "1" for success, "-3"
 * when Login returns 0 or less, "-2" for an unknown name, "-1" for an empty name. A successful
 * login also records the user's last visit with the request IP.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.include
{
    public partial class check_login : PageBase
    {
        private string userName = SYMEVIKRequest.GetString("name");
        private string userPwd = SYMEVIKRequest.GetString("pwd");

        protected void Page_Load(object sender, EventArgs e)
        {
            // Because logout comes first, a failed attempt also leaves the visitor signed out.
            base.Logout();

            if (userName != string.Empty)
            {
                int userId = UserCenter.GetUserId(userName);
                if (userId > 0)
                {
                    if (Login(userId, userPwd, false, 10080, string.Empty) > 0)
                    {
                        UserCenter uc = new UserCenter();
                        uc.UpdateUserLastvisit(userId,SYMEVIKRequest.GetIP());
                        Response.Write("1");
                    }
                    else
                        Response.Write("-3");
                }
                else
                    Response.Write("-2");
            }
            else
                Response.Write("-1");
        }
    }
}
