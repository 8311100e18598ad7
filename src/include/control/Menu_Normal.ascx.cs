/*
 * Builds a flat navigation bar by appending the link for each top-level majcms menu entry, passing
 * the current category id, then binds the page.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.include.control
{
    public partial class Menu_Normal : ControlBase
    {
        protected StringBuilder menu = new StringBuilder();

        protected void Page_Load(object sender, EventArgs e)
        {
            IList<MenuLink> mls = Category.GetTopMenu(0,"majcms");
            foreach (MenuLink ml in mls)
                menu.Append(Category.GetMenuLink(ml, catid, true, false));
            Page.DataBind();
        }
    }
}
