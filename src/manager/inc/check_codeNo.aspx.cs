/*
 * Answers a lookup by the "codeno" query value with plain text. It writes the matching user's
 * storage number when GetUserIdByCodeNo returns a positive id, and "-1" otherwise.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.manager.inc
{
    public class check_codeNo : UserPage
    {
        private string codeno = SYMEVIKRequest.GetString("codeno");
        protected void Page_Load(object sender, EventArgs e)
        {
            int userid = UserCenter.GetUserIdByCodeNo(codeno);
            // A non-positive id, which covers both no match and an empty codeno, falls through to
            // "-1".
            if (userid > 0)
            {
                Response.Write(UserCenter.GetStorageNo(userid));
                return;
            }

            Response.Write("-1");
        }
    }
}
