/*
 * Lists warehouses with paging and deletes them, either one at a time from a grid row command or
 * in bulk from a comma-separated id list held in a hidden field. No warehouse id is exempt from
 * deletion. The search and show-all handlers both redirect back to this page, and search adds a
 * query string that is just "?".
 */
namespace Symevik.WebSite.manager.storage
{
    using System;
    using System.Text;
    using System.Web.UI.WebControls;
    using Symevik.Common;
    using Symevik.Control;
    using Symevik.Core;

    /// <summary>
    /// 仓库管理
    /// </summary>
    public class admin_warehouse : AdminPage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.HiddenField HiddenField1;
        protected System.Web.UI.WebControls.GridView cgv;
        protected Pager Pager1;
        protected Symevik.Control.Button delbtn;
        protected void Page_Load(object sender, EventArgs e)
        {
            // The grid is bound on every request, and each handler binds it again after a delete.
            CgvGridBind();
            this.DataBind();
        }

        private void CgvGridBind()
        {
            // The one-based page query value, default 1, is passed minus one, with no filter.
            cgv.DataSource = WarehouseCenter.GetWarehouse(SYMEVIKRequest.GetInt("page", 1) - 1, Pager1.PageSize, string.Empty, "order by [HouseId] desc");
            cgv.DataBind();
            Pager1.RecoardCount = WarehouseCenter.GetWarehouseCount(string.Empty);
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 1);

        }

        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            WarehouseCenter wc = new WarehouseCenter();
            switch (e.CommandName)
            {
                case "DelItem":
                    // A non-numeric argument becomes 0 and is still passed to DeleteWarehouse as
                    // "0".
                    wc.DeleteWarehouse(Utils.StrToInt(e.CommandArgument, 0).ToString());
                    break;
                default:
                    break;
            }
           
            CgvGridBind();
        }
        #region 批量修改状态
        protected void delbtn_Click(object sender, System.EventArgs e)
        {
            string id = HiddenField1.Value;
            // Only entries that parse as integers are kept, rebuilt as digits joined by commas
            // with a trailing comma; " 3, x,7" becomes "3,7,".
            string[] carr = id.Split(new char[] { ',' });
            id = string.Empty;
            foreach (string a in carr)
            {
                int n;
                if (int.TryParse(a.Trim(), out n))
                {
                    id = id + n + ",";
                }
            }
            // No delete call is made when no entry parsed.
            if (id != string.Empty)
            {
                WarehouseCenter w = new WarehouseCenter();
                w.DeleteWarehouse(id);
            }
            CgvGridBind();
        }
        #endregion
        private string GetQuerystring()
        {
            // Nothing is appended after "?", so the search redirect carries no parameters.
            StringBuilder qsSb = new StringBuilder();
            qsSb.Append("?");

            return qsSb.ToString();
        }
        //搜索记录
        protected void searchbtn_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("admin_warehouse.aspx" + GetQuerystring());
        }
        //列出全部记录
        protected void allbtn_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("admin_warehouse.aspx");
        }
    }
}
