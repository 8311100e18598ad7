/*
 * Shows the current user's account records twelve per page, newest Id first. The grid rows and the
 * pager total use the same UserId filter, and binding happens only on the first request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Symevik.Entity;
using Symevik.Core;
using Symevik.Common;


namespace Symevik.WebSite.usercenter
{
    public partial class myAcountLog : UserPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Title = "充值记录-" + pagetitle;
            if (!IsPostBack)
            {
                string where = "[UserId] = " + userid;
                UserCenter cl = new UserCenter();
                // The 1-based page value becomes a zero-based index, so page=3 asks for index 2.
                cgv.DataSource = cl.GetAcount(SYMEVIKRequest.GetInt("page", 1) - 1, 12, where, "ORDER BY [Id] DESC");
                cgv.DataBind();
                Pager1.RecoardCount = cl.GetAcountCount(where);
                Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 0);
            }
        }
    }
}
