/*
 * Builds the site header by appending one link per top-level majcms menu entry to menu, passing
 * the current category id to each link. It then picks the top ad from the category, falling back
 * to config, and binds the page.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.include.control
{
    public partial class HeaderControl : ControlBase
    {
        protected string topad = string.Empty;
        protected StringBuilder menu = new StringBuilder();


        protected void Page_Load(object sender, EventArgs e)
        {
            IList<MenuLink> mls = Category.GetTopMenu(0, "majcms");
            foreach (MenuLink ml in mls)
                menu.Append(Category.GetMenuLink(ml, catid, true, false));

            // Uses the category ad only when a category is present and its TopAd is non-empty.
            if (categoryInfo != null && categoryInfo.TopAd != string.Empty)
                topad = Server.HtmlDecode(categoryInfo.TopAd);
            else
                topad = Server.HtmlDecode(config.TopAd);

            Page.DataBind();
        }
    }
}
