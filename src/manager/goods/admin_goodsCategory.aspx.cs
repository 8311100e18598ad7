/*
 * Lists the categories that GetShortCategory returns for "majshop", deletes one on a DelItem row
 * command and rebinds. GetNum is a helper for the grid template that picks one field from a
 * comma-separated string.
 */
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

namespace Symevik.WebSite.manager.goods
{
    public partial class admin_goodsCategory : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                CgvGridBind();
            }
        }
        private void CgvGridBind()
        {
            cgv.DataSource = Category.GetShortCategory("majshop");
            cgv.DataBind();
        }

        /// <summary>
        /// Returns part p of the comma-split string, or an empty string when p is past the end. For
        /// "3,12", p=1 gives "12" and p=2 gives "".
        /// </summary>
        protected string GetNum(string s, int p)
        {
            string[] parts = s.Split(',');
            if (p >= parts.Length) return string.Empty;
            return parts[p];
        }
        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            Category c = new Category();
            switch (e.CommandName)
            {
                case "DelItem":
                    c.DeleteCategory( int.Parse(e.CommandArgument.ToString()), "majshop");
                    break;
            }
            CgvGridBind();
        }
    }
}
