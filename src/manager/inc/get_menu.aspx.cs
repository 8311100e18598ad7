/*
 * Writes plain anchor tags for the child menus of one menu, limited to the current user's group.
 * The parent id comes from the "menuid" query value with the text "menu" removed; an absent menuid
 * produces an empty response.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.manager.inc
{
    public class get_menu : AdminPage
    {
        protected StringBuilder menu = new StringBuilder();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (SYMEVIKRequest.GetString("menuid") != string.Empty)
            {
                // Every "menu" substring is removed before parsing. For example, "menu12" becomes
                // 12, and a value that still is not numeric becomes 0.
                int parentId = Utils.StrToInt(SYMEVIKRequest.GetString("menuid").Replace("menu", string.Empty), 0);
                // Menus are filtered by usergroupid from the base page, so different groups can
                // receive different link lists.
                IList<MenuInfo> ms = Menus.GetMenuInfoByRankId(parentId, usergroupid.ToString());
                foreach (MenuInfo m in ms)
                {
                    // Target is trimmed so stray spaces from stored values do not reach the
                    // attribute.
                    menu.Append("<a href=\"" + m.Url + "\" target=\"" + m.Target.Trim() + "\"");
                    if (m.Style != string.Empty)
                    {
                        // The style attribute is added only when the menu has a style, keeping
                        // empty attributes out of the markup.
                        menu.Append(" style=\"" + m.Style + "\"");
                    }
                    menu.Append(">" + m.MenuName + "</a>\r\n");
                }
            }
            Response.Write(menu.ToString());
        }
    }
}
