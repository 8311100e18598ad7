/*
 * Handles an asynchronous login. The username value is turned into a user id by the lookup that
 * config.LoginType selects, the account's auth flag is checked, and the base class Login verifies
 * the password. The reply is the user id on success, 0 for a failed login, -1 for missing fields,
 * -2 for an unknown user and -4 for a flagged account.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Common;
using Symevik.Core;

namespace Symevik.WebSite.tools
{
    public class check_login : PageBase
    {
        private string userName = SYMEVIKRequest.GetString("username");
        private string pwd = SYMEVIKRequest.GetString("password");
        /// <summary>
        /// Only a value that bool.TryParse reads as true, such as "true" or "True", turns remember
        /// on. Values like "1" or "on", or an absent value, leave it off.
        /// </summary>
        private bool remember = ParseFlag(SYMEVIKRequest.GetString("remember"));
        private static bool ParseFlag(string value)
        {
            bool result;
            return bool.TryParse(value, out result) && result;
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (userName != string.Empty && pwd != string.Empty)
            {
                int userId = 0;
                // LoginType 0 and 1 resolve the input through two different name lookups. Any
                // other value treats the input as an email address.
                switch (config.LoginType)
                {
                    case 0:
                        userId = UserCenter.GetUserId(userName);
                        break;
                    case 1:
                        userId = UserCenter.GetUserIdByName(userName);
                        break;
                    default:
                        userId = UserCenter.GetUserIdByEmail(userName);
                        break;
                }
                if (userId > 0)
                {
                    if (UserCenter.GetAuthFlag(userId) == 0)
                    {
                        // Remember selects 525600 instead of 10080 for the fourth Login argument,
                        // and a result above 0 counts as success.
                        if (base.Login(userId, pwd, false, remember ? 525600 : 10080, string.Empty) > 0)
                        {
                            Response.Write(userId);
                        }
                        else
                        {
                            Response.Write("0");
                        }
                    }
                    else
                    {
                        Response.Write("-4");
                    }
                }
                else
                {
                    Response.Write("-2");
                }
            }
            else
            {
                Response.Write("-1");
            }
        }
    }
}
