/*
 * Lists shopping sites in a paged grid and deletes them one at a time or in bulk. The siteid,
 * classid and sortid filters are read from the query string when the page object is built.
 * GetWhereStr turns each positive filter into an AND clause, and CgvGridBind uses that fragment
 * for both the page query and the count. Page_Load rebinds on every request, including postbacks,
 * and each delete handler rebinds again after deleting.
 */
namespace Symevik.WebSite.manager.shopsite
{
    using Symevik.Common;
    using Symevik.Control;
    using Symevik.Core;
    using System;
    using System.Text;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class admin_shopsite : AdminPage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected HiddenField HiddenField1;
        protected GridView cgv;
        protected Pager Pager1;
        protected Symevik.Control.Button delbtn;
         /// <summary>
         /// A value of 0, or a missing parameter, means no filter on that column.
         /// </summary>
         private int siteid = SYMEVIKRequest.GetInt("siteid", 0);
         private int classid = SYMEVIKRequest.GetInt("classid", 0);
         private int sortid = SYMEVIKRequest.GetInt("sortid", 0);
         private string whereStr = string.Empty;

        private void CgvGridBind()
        {
            whereStr = GetWhereStr();
            // The page parameter is 1-based and is passed 0-based; for example, page=3 requests
            // index 2.
            cgv.DataSource = ShopSiteCenter.GetShopSite(SYMEVIKRequest.GetInt("page", 1) - 1, Pager1.PageSize, whereStr, "order by [SiteId] desc");
            cgv.DataBind();
            Pager1.RecoardCount = ShopSiteCenter.GetShopSiteCount(whereStr);
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 1);
        }

        protected void allbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_shopsite.aspx");
        }

        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            ShopSiteCenter center = new ShopSiteCenter();
            string commandName = e.CommandName;
            string str = commandName;
            // Only the "DelItem" command deletes, but any row command causes a rebind.
            if ((commandName != null) && (str == "DelItem"))
            {
                center.DeleteShopSite(Utils.StrToInt(e.CommandArgument, 0).ToString());
            }
            this.CgvGridBind();
        }

        protected void delbtn_Click(object sender, EventArgs e)
        {
            string str = this.HiddenField1.Value;
            // HiddenField1 holds comma-separated ids. Each is converted with StrToInt, so
            // non-numeric parts become 0 and the result ends with a comma; for example, "4,x,7"
            // becomes "4,0,7,".
            string[] strArray = str.Split(new char[] { ',' });
            str = string.Empty;
            foreach (string str2 in strArray)
            {
                str = str + Utils.StrToInt(str2, 0) + ",";
            }
            ShopSiteCenter center = new ShopSiteCenter();
            center.DeleteShopSite(str);
            this.CgvGridBind();
        }

        private string GetQuerystring()
        {
            StringBuilder builder = new StringBuilder();
            // Returns just "?", so the search button reloads the list with no filters.
            builder.Append("?");
            return builder.ToString();
        }

        private string GetWhereStr()
        {
            StringBuilder builder = new StringBuilder();
            if (this.siteid > 0)
            {
                // Every clause starts with " AND ", so a non-empty fragment begins with AND.
                builder.Append(" AND [SiteId] = " + this.siteid);
            }
            if (this.classid > 0)
            {
                builder.Append(" AND [ClassId] = " + this.classid);
            }
            if (this.sortid > 0)
            {
                builder.Append(" AND [SortId] = " + this.sortid);
            }

            return builder.ToString();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            CgvGridBind();
            DataBind();
        }

        protected void searchbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_shopsite.aspx" + GetQuerystring());
        }
    }
}
