/*
 * Lists group-buy categories in a single unpaged grid, bound on first load. The DelItem row
 * command deletes the category whose id is in the command argument and then rebinds.
 */
using System;
using Symevik.Common;
using Symevik.Core;
namespace Symevik.WebSite.manager.groupbuy
{
    /// <summary>
    /// 团购分类
    /// </summary>
    public partial class admin_groupcate : AdminPage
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
            // GetGroupCategoryInfo takes no paging arguments, so every category it returns is
            // bound at once.
            cgv.DataSource = GroupPurchasingCenter.GetGroupCategoryInfo();
            cgv.DataBind();
        }
        protected void cgv_RowCommand(object sender, System.Web.UI.WebControls.GridViewCommandEventArgs e)
        {
            var gp = new GroupPurchasingCenter();
            switch (e.CommandName)
            {
                case "DelItem":
                    gp.DeleteCategory(Utils.StrToInt(e.CommandArgument, 0));
                    break;
            }
            CgvGridBind();
        }

    }
}
