/*
 * Lists the current user's package requests by descending PackageId through PackagesCenter. The
 * grid and the pager total share one UserId filter and are bound on the first request.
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
    public partial class myPackages : UserPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            Title = "申请记录-" + pagetitle;
            if (!IsPostBack)
            {
                CgvGridBind();
            }
        }

        private void CgvGridBind()
        {
            string strWhere = "[UserId] = " + userid;
            // The page size comes from Pager1.PageSize rather than a fixed 12.
            cgv.DataSource = Symevik.Core.PackagesCenter.GetPackages(SYMEVIKRequest.GetInt("page", 1) - 1, Pager1.PageSize, strWhere, "order by [PackageId] desc");
            cgv.DataBind();
            Pager1.RecoardCount = Symevik.Core.PackagesCenter.GetPackagesCount(strWhere);
            // Here the pager index defaults to 1 when no page value is given.
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 1);

        }
    }
}
