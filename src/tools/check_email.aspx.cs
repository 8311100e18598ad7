/*
 * Reports whether the email query value belongs to a registered user. It writes 1 when the lookup
 * returns an id above 0, and 0 for an unknown address or an empty parameter.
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
    public class check_email : System.Web.UI.Page
    {
        private string email = SYMEVIKRequest.GetString("email");
        protected void Page_Load(object sender, EventArgs e)
        {
            if (email != string.Empty)
            {
                if (UserCenter.GetUserIdByEmail(email) > 0)
                {
                    Response.Write(1);
                }
                else
                {
                    Response.Write(0);
                }
            }
            else
            {
                Response.Write(0);
            }
        }
    }
}
