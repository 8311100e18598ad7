/*
 * Lists service types with paging and deletes them, either one at a time from a grid row command
 * or in bulk from a comma-separated id list in a hidden field. Both paths exclude services 6, 12
 * and 13 from deletion. After any delete the grid is rebound, so the page shows the current list.
 */
namespace Symevik.WebSite.manager.storage
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using Symevik.Common;
    using Symevik.Control;
    using Symevik.Core;

    /// <summary>
    /// 服务类型管理
    /// </summary>
    public class admin_service : AdminPage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.HiddenField HiddenField1;
        protected System.Web.UI.WebControls.GridView cgv;
        protected Symevik.Control.Pager Pager1;
        protected Symevik.Control.Button delbtn;
        protected void Page_Load(object sender, EventArgs e)
        {
            // The grid is bound on every request, postbacks included, and each handler binds it
            // again after making its change.
            CgvGridBind();
            this.DataBind();
        }

        private void CgvGridBind()
        {
            // The page query value is one-based; the service list call gets it minus one, and no
            // filter is applied.
            cgv.DataSource = WarehouseCenter.GetService(SYMEVIKRequest.GetInt("page", 1) - 1, Pager1.PageSize, string.Empty, "order by [ServiceId] desc");
            cgv.DataBind();
            Pager1.RecoardCount = WarehouseCenter.GetServiceCount(string.Empty);
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 1);
        }

        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            WarehouseCenter wc = new WarehouseCenter();
            switch (e.CommandName)
            {
                case "DelItem":
                    // A non-numeric argument becomes 0, which falls to the default branch and is
                    // passed to DeleteService as "0".
                    int sid = Utils.StrToInt(e.CommandArgument, 0);
                    switch (sid)
                    {
                        // Ids 6, 12 and 13 fall through with no action, so those service types
                        // cannot be deleted from a row.
                        case 6:
                        case 12:
                            break;
                        case 13:
                            break;
                        default:
                            wc.DeleteService(sid.ToString());
                            break;
                    }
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
            // Only entries that parse as integers, other than 6, 12 and 13, are kept, so the id list
            // passed on holds just digits and commas, with a trailing comma.
            string[] carr = id.Split(new char[] { ',' });
            id = string.Empty;
            foreach (string a in carr)
            {
                int n;
                if (int.TryParse(a.Trim(), out n) && n != 6 && n != 12 && n != 13)
                {
                    id = id + n + ",";
                }
            }
            // No delete call is made when no usable id remains; for example, a hidden value of
            // "6,abc" leaves an empty list.
            if (id != string.Empty)
            {
                WarehouseCenter wc = new WarehouseCenter();
                // Services 6, 12 and 13 were left out above, as the row command skips them.
                wc.DeleteService(id);
            }
            CgvGridBind();
        }
        #endregion
    }
}
