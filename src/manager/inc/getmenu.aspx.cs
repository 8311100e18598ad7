/*
 * Builds an HTML select of child menus for the "parentid" query value, filtered by the current
 * user's group, and writes it as the response. It writes nothing when there are no child menus.
 * Choosing an option calls the client function getchild with the chosen MenuId and disables the
 * select.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using Symevik.Entity;
using Symevik.Core;
using Symevik.Common;

namespace Symevik.WebSite.manager.inc
{
    public class getmenu : AdminPage
    {
        private StringBuilder str = new StringBuilder();

        protected void Page_Load(object sender, EventArgs e)
        {
            // GetInt defaults to 0, so a missing parentid passes this check and lists the
            // top-level children; only a negative value skips it.
            if (Symevik.Common.SYMEVIKRequest.GetInt("parentid", 0) >= 0)
            {
                IList<MenuInfo> menu = Menus.GetMenuInfoByRankId(Symevik.Common.SYMEVIKRequest.GetInt("parentid", 0), usergroupid.ToString());
                if (menu.Count > 0)
                {
                    // The select id is "parent" plus the parent id. For example, parentid=5 gives
                    // "parent5", and the onchange script uses this id to disable the same element.
                    string parentid = "parent" + Symevik.Common.SYMEVIKRequest.GetInt("parentid", 0).ToString();
                    str.Append(" <select id=\"" + parentid + "\" onchange=\"javascript:getchild(this.options[this.selectedIndex].value);document.getElementById('" + parentid + "').disabled = true;\">\r\n");
                    // The first option has value 0 as a placeholder, so picking a real menu always
                    // fires onchange.
                    str.Append("  <option value=\"0\">请选择</option>\r\n");
                    foreach (MenuInfo m in menu)
                        str.Append("  <option value=\"" + m.MenuId + "\">" + m.MenuName + "</option>\r\n");
                    str.Append("</select>");
                }
            }
            Response.Write(str.ToString());
        }
    }
}
