using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Entity;
using Symevik.Core;
using Symevik.Common;
using Symevik.Control;
namespace Symevik.WebSite.manager.goods
{
    public partial class admin_gcategory : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                CgvGridBind();
                // Only on the first request: on a postback the grid has no data source, and binding
                // it again would clear the rows kept in view state.
                Page.DataBind();
            }
        }
        private void CgvGridBind()
        {
            cgv.DataSource = GoodsCategory.GetCategory();
            cgv.DataBind();
        }

        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // No command is handled here; any row command only rebinds the list.
            new GoodsCategory();
            CgvGridBind();
        }
    }
}
