/*
 * Lists majhelp menu entries page by page, ordered by SortId. An id query value narrows the list
 * to children of that parent; without it, every entry whose ParentId is not 0 is shown. Deleting a
 * row rebinds the same page.
 */
namespace Symevik.WebSite.manager.help
{
    using Symevik.Common;
    using Symevik.Core;
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class admin_help : AdminPage
    {
        protected GridView cgv;
        private int id = SYMEVIKRequest.GetInt("id", 0);
        protected Symevik.Control.Pager Pager1;
        protected HtmlForm form1;
        protected HtmlHead Head1;

        private void CgvGridBind()
        {
            string condition = "[Module] = 'majhelp'";
            if (this.id > 0)
            {
                condition = condition + " AND [ParentId] = " + this.id;
            }
            else
            {
                condition = condition + " AND [ParentId] != 0";
            }
            // The page query value is 1-based while GetMenus takes a 0-based index: page=3 asks
            // for index 2, and a missing page gives index 0. The pager gets the raw page value
            // with 0 as its default, and its total comes from the same condition.
            this.cgv.DataSource = Category.GetMenus(SYMEVIKRequest.GetInt("page", 1) - 1, this.Pager1.PageSize, condition, "ORDER BY [SortId] ASC");
            this.cgv.DataBind();
            this.Pager1.RecoardCount = Category.GetMenusCount(condition);
            this.Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 0);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                this.CgvGridBind();
            }
        }

        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            Category category = new Category();
            string commandName = e.CommandName;
            if ((commandName != null) && (commandName == "DelItem"))
            {
                category.DeleteCategory(int.Parse(e.CommandArgument.ToString()), "majhelp");
            }
            this.CgvGridBind();
        }
    }
}
