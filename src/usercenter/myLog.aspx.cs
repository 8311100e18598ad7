/*
 * Lists the current user's order log rows whose ItemType is above 0, twelve per page by descending
 * LogId. myPackageLog shows the ItemType 0 rows of the same log.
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
    public partial class myLog : UserPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            Title = "交易记录-" + pagetitle;
            if (!IsPostBack)
            {
                string where = "[UserId] = " + userid + " AND [ItemType] > 0";
                // The zero-based index is the page value minus 1, so page=2 reads index 1.
                cgv.DataSource = OrderCenter.GetLog(SYMEVIKRequest.GetInt("page", 1) - 1, 12, where, "ORDER BY [LogId] DESC", true);
                cgv.DataBind();
                Pager1.RecoardCount = OrderCenter.GetLogCount(where);
                Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 0);
            }
        }
    }
}
