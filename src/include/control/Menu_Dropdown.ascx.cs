/*
 * Builds two-level drop-down navigation. Each top-level majcms entry becomes a dd holding its
 * link, and an entry with children also gets a ul with id menuN listing the child links.
 * GetDropdownMenuLink writes the top-level anchor, and when children exist it adds a rel equal to
 * that ul's id, which ties the link to its drop-down.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Common;

namespace Symevik.WebSite.include.control
{
    public partial class Menu_Dropdown : ControlBase
    {
        protected StringBuilder menu = new StringBuilder();

        protected void Page_Load(object sender, EventArgs e)
        {
            IList<MenuLink> mls = Category.GetTopMenu(0, "majcms");
            for (int i = 0; i < mls.Count; i++)
            {
                // Children are fetched before the dd is written because their count decides
                // whether the anchor gets a rel attribute.
                IList<MenuLink> subMenu = Category.GetTopMenu(mls[i].CategoryId, "majcms");
                menu.Append("<dd");
                // The first entry is tagged menu-home and the last menu-end; with four entries
                // these are i = 0 and i = 3.
                if (i == 0)
                    menu.Append(" class=\"menu-home\"");
                if (i + 1 == mls.Count)
                    menu.Append(" class=\"menu-end\"");
                menu.Append(">" + GetDropdownMenuLink(mls[i], catid, true, false, i, subMenu.Count) + "\r\n");
                #region 取第一级菜单
                if (subMenu.Count > 0)
                {
                    menu.Append("<ul id=\"menu" + i + "\" class=\"dropMenu\">\r\n");
                    foreach (MenuLink ml in subMenu)
                    {
                        menu.Append("<li>" + Category.GetMenuLink(ml, catid, true, false) + "</li>\r\n");
                    }
                    menu.Append("</ul>\r\n");
                }
                #endregion
                menu.Append("</dd>\r\n");
            }
            Page.DataBind();
        }

        /// <summary>
        /// id is the loop index used to build the rel target. currid and parent go to the
        /// current-item check, and shortname chooses the label.
        /// </summary>
        private string GetDropdownMenuLink(MenuLink ml, int currid, bool parent, bool shortname, int id, int subNum)
        {
            string link = "<a href=\"" + Category.AspxUrlRewriter(ml, 1) + "\"";
            //下拉菜单id
            if (subNum > 0)
                link += " rel=\"menu" + id + "\"";
            if (ml.NewWin)
                link += " target=\"_blank\"";
            // Marked active when either the category check or the URL check reports the entry as
            // current.
            if (Category.IsCurrent(ml.CategoryId, currid, parent, "majcms") || Category.IsCurrentUrl(ml.LinkUrl))
                link += " class=\"active\"";
            link += " title=\"" + ml.Title + "\">";
            // Uses the short name only when one is requested and it is non-empty; otherwise uses
            // the full category name.
            link += (shortname && ml.ShortName != string.Empty ? ml.ShortName : ml.CategoryName) + "</a>";
            return link;
        }
    }
}
