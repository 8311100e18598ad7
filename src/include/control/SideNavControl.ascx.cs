/*
 * Builds side navigation for the current category by choosing the section root, its display name
 * and its side-menu entries. This happens only on first load and only when a category is present.
 */
using System;
using System.Collections.Generic;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.include.control
{
    public partial class SideNavControl : ControlBase
    {
        protected IList<MenuLink> iml = new List<MenuLink>();
        private int pid;
        protected string parentLink = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack && categoryInfo != null)
            {
                // For a depth-2 category its parent is the root, so category 12 under 3 lists the
                // menu of 3; any other depth uses the category itself.
                if (categoryInfo.Depth == 2)
                    pid = categoryInfo.ParentId;
                else
                    pid = categoryInfo.CategoryId;
                // The parent's name is looked up only when it differs from the current category
                // and is not 0; otherwise the category's own name is used.
                if (pid != categoryInfo.CategoryId && pid != 0)
                    parentLink = Category.GetCategoryName(pid, "majcms");
                else
                    parentLink = categoryInfo.CategoryName;
                iml = Category.GetSideMenu(pid, "majcms");
            }
        }
    }
}
