/*
 * Checks a verification code from the query against the one stored in session, ignoring letter
 * case. It writes 1 on a match, 0 when the session holds no code, and -1 when the code is empty or
 * does not match.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Entity;
using Symevik.Core;
using Symevik.Common;

namespace Symevik.WebSite.tools
{
    public class check_code : System.Web.UI.Page
    {
        private string code = SYMEVIKRequest.GetString("code");
        protected void Page_Load(object sender, EventArgs e)
        {
            if (code == string.Empty)
            {
                Response.Write("-1");
            }
            else
            {
                if (Session["VerifyCode"] == null)
                {
                    Response.Write("0");
                }
                else
                {
                    // Both sides are lowercased, so "AbC" matches "abc". The session value is left
                    // in place after the check.
                    if (code.ToLower() == Session["VerifyCode"].ToString().ToLower())
                    {
                        Response.Write("1");
                    }
                    else
                    {
                        Response.Write("-1");
                    }
                }
            }
        }
    }
}
