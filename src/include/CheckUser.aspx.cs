/*
 * Username availability check for AJAX calls: it writes "true" only when "usr" is present and no
 * user has that name, otherwise "false". Response.End after each write sends just one word.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Core;
using Symevik.Common;
using Symevik.Entity;

namespace Symevik.WebSite.include
{
    public partial class CheckUser : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["usr"] == null)
            {
                Response.Write("false");
                Response.End();
            }
            // A user id above 0 means the name is taken.
            if (UserCenter.GetUserId(Request.QueryString["usr"].ToString())>0)
            {
                Response.Write("false");
                Response.End();
            }
            Response.Write("true");
            Response.End();
        }
    }
}
