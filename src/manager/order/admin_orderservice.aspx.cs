/*
 * Lists value-added service requests twelve per page, newest RecordId first. It binds the grid and
 * then gives the pager the total and the current page.
 */
using System;
using System.Web.UI.WebControls;
using Symevik.Common;
using Symevik.Core;

namespace Symevik.WebSite.manager.order
{
    /// <summary>
    /// 增值服务申请：会员提交的增值服务，逐条进入 edit_orderservice.aspx 处理
    /// </summary>
    public partial class admin_orderservice : AdminPage
    {
        protected GridView cgv;
        protected Symevik.Control.Pager Pager1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The page query value is passed minus one, while the pager gets it unchanged. With no
            // page value, the list asks for index 0 and the pager shows page 1.
            cgv.DataSource = OrderCenter.GetOrderService(SYMEVIKRequest.GetInt("page", 1) - 1, 12, string.Empty, "ORDER BY [RecordId] DESC");
            cgv.DataBind();
            // The count uses the same empty filter as the list, so the pager total matches the
            // rows that can be listed.
            Pager1.RecoardCount = OrderCenter.GetOrderServiceCount(string.Empty);
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 1);
        }
    }
}
