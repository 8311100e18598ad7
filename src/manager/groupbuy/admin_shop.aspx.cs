/*
 * Lists group-buy merchants in a grid, 12 per page, with the page number taken from the query
 * string. The DelItem row command deletes the store whose id is in the command argument, then the
 * list is bound again.
 */
using System;
using Symevik.Common;
using Symevik.Core;
namespace Symevik.WebSite.manager.groupbuy
{
    /// <summary>
    /// 团购商家管理
    /// </summary>
    public partial class admin_shop : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                CgvGridBind();
            }
        }


        /// <summary>
        /// 绑定数据
        /// </summary>
        private void CgvGridBind()
        {
            // One filter string serves both the row query and the count, keeping the pager total
            // in step with the rows.
            string where = string.Empty;
            cgv.DataSource = GroupStoreCenter.GetStore(SYMEVIKRequest.GetInt("page", 0), 12, where, string.Empty, true);
            cgv.DataBind();
            Pager1.RecoardCount = GroupStoreCenter.GetStoreCount(where);
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 0);
        }
        protected void cgv_RowCommand(object sender, System.Web.UI.WebControls.GridViewCommandEventArgs e)
        {
            GroupStoreCenter gsc = new GroupStoreCenter();
            // A command argument that does not parse becomes 0 before DeleteStore; every command
            // ends in a rebind.
            switch (e.CommandName)
            {
                case "DelItem":
                    gsc.DeleteStore(Utils.StrToInt(e.CommandArgument, 0));
                    break;
            }
            CgvGridBind();
        }
    }
}
