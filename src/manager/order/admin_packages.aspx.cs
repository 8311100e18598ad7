/*
 * Lists pickup requests twelve per page by descending PackageId. It binds the grid, then sets the
 * pager's total and current page.
 */
using System;
using System.Web.UI.WebControls;
using Symevik.Common;
using Symevik.Core;

namespace Symevik.WebSite.manager.order
{
    /// <summary>
    /// 上门取件：会员的取件申请，逐条进入 edit_packages.aspx 处理
    /// </summary>
    public partial class admin_packages : AdminPage
    {
        protected GridView cgv;
        protected Symevik.Control.Pager Pager1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // For page=3 in the query, GetPackages receives 2 and the pager below receives 3.
            cgv.DataSource = PackagesCenter.GetPackages(SYMEVIKRequest.GetInt("page", 1) - 1, 12, string.Empty, "ORDER BY [PackageId] DESC");
            cgv.DataBind();
            // The count uses the same empty filter as the list query, so the page count fits the
            // listed rows.
            Pager1.RecoardCount = PackagesCenter.GetPackagesCount(string.Empty);
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 1);
        }
    }
}
