/*
 * Top navigation bar control. It builds a greeting with links that depend on login state, picks
 * the top ad HTML from the current category or else from site config, then data-binds the page.
 */
using System;
using System.Web;
using System.Web.Caching;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Config;

namespace Symevik.WebSite.include.control
{
    /// <summary>
    /// 顶部导航栏
    /// </summary>
    public partial class AparentControl1 : ControlBase
    {
        protected string userInfo = string.Empty;   //用户信息
        protected StringBuilder menu = new StringBuilder();
        protected string topad = "";   //顶部广告

        protected void Page_Load(object sender, EventArgs e)
        {
            if (userid > 0)
                userInfo = "欢迎您回来," + username + "！ &nbsp; <a href=\"/usercenter/\">用户中心</a> &nbsp; <a href=\"/logout.aspx\">退出</a>";
            else
                userInfo = "欢迎光临" + config.WebTitle + "，请先<a href=\"/login.aspx\">登录</a>或<a href=\"/register.aspx\">注册</a>。";

            // A non-empty category ad takes priority; the stored text is HTML-decoded so the
            // markup renders it as HTML.
            if (categoryInfo != null && categoryInfo.TopAd != string.Empty)
                topad = Server.HtmlDecode(categoryInfo.TopAd);
            else
                topad = Server.HtmlDecode(config.TopAd);

            // Page.DataBind binds every data-binding expression on the host page, not only this
            // control's.
            Page.DataBind();
        }
    }
}
