/*
 * Shows the signed-in user a referral registration link built from their user name, along with a
 * paged list of their account log entries that record change type 5 with action code PROMOTION,
 * newest first.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Common;
using Symevik.Entity;
using Symevik.Core;

namespace Symevik.WebSite.usercenter
{
    public partial class invite_friends : UserPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Title = this.Title + "-" + this.pagetitle;
            if (!IsPostBack)
            {
                referLinktb.Text = this.config.WebUrl.TrimEnd('/') + "/register.aspx?refer=" + username;

                string where = "[UserId] = " + this.userid +
                    " AND [ChangeType] = 5 AND [ActionCode] = 'PROMOTION'";
                // The query "page" is one-based, and one is subtracted to get the zero-based
                // index; with no parameter, page 1 gives index 0. The pager is given the raw
                // value, with 0 as its default.
                cgv.DataSource = UserCenter.GetAcountLog(SYMEVIKRequest.GetInt("page", 1) - 1, Pager1.PageSize, where, "ORDER BY [LogId] DESC");
                cgv.DataBind();
                Pager1.RecoardCount = UserCenter.GetAcountLogCount(where);
                Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 0);
            }
        }
    }
}
