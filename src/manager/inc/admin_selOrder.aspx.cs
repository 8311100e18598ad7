/*
 * Lists orders in a paged grid of 12 rows ordered by UserId descending, filtered to UserId of at
 * least 1 and optionally by a keyword matched against OrderNo. Searching redirects with the
 * keyword in the query string, so every listing, including later pages, is built on a fresh
 * first-load request from the URL.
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
    public class admin_selOrder : AdminPage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Symevik.Control.TextBox keywordtb;
        protected Symevik.Control.Button searchbtn;
        protected GridView dataView;
        protected Symevik.Control.Pager Pager1;

        private string whereStr = string.Empty;
        private string keyword = SYMEVIKRequest.GetString("keyword");

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                // Shows the current keyword in the search box so the user sees which filter is
                // applied.
                keywordtb.Text = keyword;
                UserDataBind();
            }
        }

        private void UserDataBind()
        {
            whereStr = " [UserId] >= 1 ";
            if (keyword != string.Empty)
            {
                // The keyword is cleaned with Utils.CleanInput and its single quotes are doubled
                // so it stays inside the quoted LIKE pattern.
                whereStr += " AND [OrderNo] LIKE '%" + Utils.CleanInput(keyword).Replace("'", "''") + "%'";
            }

            // The 1-based page number becomes a zero-based index. For example, page=2 fetches
            // index 1, and no page fetches index 0.
            dataView.DataSource = OrderCenter.GetOrder(SYMEVIKRequest.GetInt("page", 1) - 1, 12, whereStr, "ORDER BY [UserId] DESC");
            dataView.DataBind();

            Pager1.RecoardCount = OrderCenter.GetOrderCount(whereStr);
            // The pager gets the raw page value, or 0 when none is given.
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 0);
        }

        protected void searchbtn_Click(object sender, EventArgs e)
        {
            // Filtering works through a redirect rather than a rebind on postback, so the keyword
            // lives in the URL and Page_Load's first-load branch builds the list.
            Response.Redirect("admin_selOrder.aspx?keyword=" + keywordtb.Text.Trim());
        }
    }
}
