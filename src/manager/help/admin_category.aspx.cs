/*
 * Shows the majhelp categories returned by GetMenuByModelId in a grid and deletes them on request.
 * The grid is bound on first load and again after every row command.
 */
namespace Symevik.WebSite.manager.help
{
    using Symevik.Core;
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class admin_category : AdminPage
    {
        protected GridView cgv;
        protected HtmlForm form1;
        protected HtmlHead Head1;

        private void CgvGridBind()
        {
            this.cgv.DataSource = Category.GetMenuByModelId(0, string.Empty, "majhelp");
            this.cgv.DataBind();
        }

        /// <summary>
        /// Returns the p-th comma-separated part of s, or an empty string when p is past the end.
        /// For "3,7,9", p 1 gives "7" and p 5 gives "".
        /// </summary>
        protected string GetNum(string s, int p)
        {
            string[] strArray = s.Split(new char[] { ',' });
            if (p < strArray.Length)
            {
                return strArray[p];
            }
            return string.Empty;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                this.CgvGridBind();
            }
        }

        /// <summary>
        /// A DelItem command deletes the category whose id is the row argument; int.Parse throws if
        /// it is not numeric.
        /// </summary>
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
