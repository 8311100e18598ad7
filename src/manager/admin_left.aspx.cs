/*
 * Builds the administrator's left-hand navigation menu on first load, after calling a remote SOAP
 * service to check the configured serial number against the current host. The returned result
 * string picks one of two paths. One path writes nested menu HTML into the menu buffer for data
 * binding. The other rewrites the powered-by value in the general config file, resets the cached
 * config and ends the response with a registration message. Any exception from the remote call
 * sets the result to "001".
 */
namespace Symevik.WebSite.manager
{
    using Symevik.Common;
    using Symevik.Config;
    using Symevik.Core;
    using Symevik.Entity;
    using Symevik.WebSite.VerifyService;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    public class admin_left : AdminPage
    {
        protected HtmlHead Head1;
        /// <summary>
        /// Holds the menu markup plus a trailing initMenu script; the page template reads it after
        /// DataBind.
        /// </summary>
        protected StringBuilder menu = new StringBuilder();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                string checkResult = "000";
                try
                {
                    verifySoapClient client = new verifySoapClient();
                    // Per-request key: MD5 of the password key joined with the current time to the
                    // second, cut to 8 characters. It encrypts the host string and is also passed
                    // to the service as the third argument.
                    string key = Utils.GetSubString(Utils.MD5(config.PasswordKey + DateTime.Now.ToString("yyyyMMddHHmmss")), 8, "");
                    checkResult = client.CheckSN(DES.Encode(config.SN, Utils.MD5("http://" + SYMEVIKRequest.GetHost() + config.RegistKey)), DES.Encode("http://" + SYMEVIKRequest.GetHost(), key), key);
                }
                catch
                {
                    checkResult = "001";
                }
                if (checkResult != "000")
                {
                    string script = "<script type=\"text/javascript\">initMenu(new Array(";
                    // Rank 1 returns the top-level menus filtered by the current user group; each
                    // item's MenuId is then used as the rank to fetch its children.
                    IList<MenuInfo> menuInfoByRankId = Menus.GetMenuInfoByRankId(1, base.usergroupid.ToString());
                    foreach (MenuInfo item in menuInfoByRankId)
                    {
                        this.menu.Append("<div id=\"menu" + item.MenuId + "\" class=\"menu\">\r\n");
                        this.menu.Append("<a class=\"menu_title\" href=\"javascript:menuChange('menu" + item.MenuId + "');\">" + item.MenuName + "</a>\r\n");
                        this.menu.Append("<div class=\"sec_menu\">\r\n");
                        // Child links are rendered only for open items. Closed items are collected
                        // as element ids for initMenu; for example, closed items 3 and 7 give
                        // initMenu(new Array("menu3","menu7")).
                        if (item.IsOpen)
                        {
                            IList<MenuInfo> subMenus = Menus.GetMenuInfoByRankId(item.MenuId, base.usergroupid.ToString());
                            foreach (MenuInfo subItem in subMenus)
                            {
                                this.menu.Append("<a href=\"" + subItem.Url + "\" target=\"" + subItem.Target.Trim() + "\"");
                                if (subItem.Style != string.Empty)
                                {
                                    this.menu.Append(" style=\"" + subItem.Style + "\"");
                                }
                                this.menu.Append(">" + subItem.MenuName + "</a>\r\n");
                            }
                        }
                        else
                        {
                            script = script + "\"menu" + item.MenuId + "\",";
                        }
                        this.menu.Append("</div>\r\n");
                        this.menu.Append("</div>\r\n");
                    }
                    // Removes the trailing comma; with no closed items the call becomes
                    // initMenu(new Array()).
                    script = script.TrimEnd(new char[] { ',' }) + "));</script>";
                    this.menu.Append(script);
                    base.Page.DataBind();
                }
                else
                {
                    GeneralConfigInfo generalConfig = GeneralConfigs.Deserialize(base.Server.MapPath("../config/general.config"));
                    generalConfig.Poweredby = "Powered by SymevikExpress!";
                    // Writes the change back to general.config; ReSetConfig then clears the cached
                    // copy so later reads pick it up.
                    GeneralConfigs.Serialiaze(generalConfig, base.Server.MapPath("../config/general.config"));
                    AdminCaches.ReSetConfig();
                    base.Response.Clear();
                    base.Response.Write("对不起，未能正确检测到您的授权信息，如果您的网站已获得授权，请保持使用您获得授权的主域名来使用管理后台。如有问题请与我们联系。<br/><a href=\"global/reg_info.aspx\" target=\"right\">点此进行注册</a>");
                    base.Response.End();
                    base.Response.Close();
                }
            }
        }
    }
}
