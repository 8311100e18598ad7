/*
 * Lists the menu entries under the parent id given by the pid query value and lets the admin
 * delete one. The grid is bound only on the first request. A delete reloads the page at the same
 * pid with a redirect, and GetTarget turns each entry's target value into a display label.
 */
namespace Symevik.WebSite.manager.@global
{
    using Symevik.Common;
    using Symevik.Core;
    using Symevik.Entity;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class admin_menu : AdminPage
    {
        protected GridView cgv;
        protected HtmlForm form1;
        protected HtmlHead Head1;
        private Menus m = new Menus();

        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            Menus menus = new Menus();
            string commandName = e.CommandName;
            if ((commandName != null) && (commandName == "DelItem"))
            {
                menus.DeleteMenuById(Utils.StrToInt(e.CommandArgument, 0));
                // Redirecting to the same pid reloads the list as a fresh request, so Page_Load
                // binds it again.
                base.Response.Redirect("admin_menu.aspx?pid=" + SYMEVIKRequest.GetInt("pid", 0));
            }
        }

        private void GetMenu()
        {
            IList<MenuInfo> menuInfoByParentId = Menus.GetMenuInfoByParentId(SYMEVIKRequest.GetInt("pid", 0));
            this.cgv.DataSource = menuInfoByParentId;
            this.cgv.DataBind();
        }

        protected string GetTarget(object target)
        {
            string str;
            // "main" and any value not listed below fall through to the right-side menu label; the
            // others map to the new window, current window, left menu and top menu labels.
            if (((str = target.ToString()) != null) && !(str == "main"))
            {
                if (str == "_blank")
                {
                    return "新窗口";
                }
                if (str == "_self")
                {
                    return "当前窗口";
                }
                if (str == "left")
                {
                    return "左侧菜单";
                }
                if (str == "top")
                {
                    return "顶部菜单";
                }
            }
            return "右侧菜单";
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                this.GetMenu();
            }
        }
    }
}
