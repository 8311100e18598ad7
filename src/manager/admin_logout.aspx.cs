/*
 * Signs the administrator out by expiring the majadmin cookie and registering a script that calls
 * testTime every second. The logoutback field, bound into the page, holds the return URL. It comes
 * from the backurl query value and falls back to the configured site URL unless IsLocalUrl accepts
 * it.
 */
namespace Symevik.WebSite.manager
{
    using Symevik.Common;
    using Symevik.Config;
    using Symevik.Core;
    using System;
    using System.Data;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    public class admin_logout : AdminPage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected string logoutback = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.Title = "退出管理-Majcms内容管理系统管理平台-Powered By Talrelix";
            this.logoutback = SYMEVIKRequest.GetString("backurl");
            if ((this.logoutback == string.Empty) || !this.IsLocalUrl(this.logoutback))
            {
                this.logoutback = config.WebUrl;
            }
            base.Page.DataBind();
            HttpCookie cookie = new HttpCookie("majadmin");
            cookie.Values.Clear();
            // A date one year in the past makes the browser discard the cookie.
            cookie.Expires = DateTime.Now.AddYears(-1);
            cookie.Domain = string.Empty;
            HttpContext.Current.Response.AppendCookie(cookie);
            base.CallBaseRegisterStartupScript("logout", "<script language=\"javascript\" type=\"text/javascript\">setInterval(\"testTime()\",1000);</script>");
        }

        /// <summary>
        /// Rejects protocol-relative forms starting with "//" or "/\" and accepts any other
        /// well-formed relative URL. Absolute URLs must use http or https and have a host equal to
        /// this request's host or the configured WebUrl host, ignoring case; for example,
        /// "/admin/x.aspx" passes and "//other.host/x" fails.
        /// </summary>
        private bool IsLocalUrl(string url)
        {
            if (url.StartsWith("//") || url.StartsWith("/\\") || !Uri.IsWellFormedUriString(url, UriKind.RelativeOrAbsolute))
            {
                return false;
            }
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
            {
                return true;
            }
            if ((uri.Scheme != Uri.UriSchemeHttp) && (uri.Scheme != Uri.UriSchemeHttps))
            {
                return false;
            }
            Uri site;
            return string.Equals(uri.Host, base.Request.Url.Host, StringComparison.OrdinalIgnoreCase)
                || (Uri.TryCreate(config.WebUrl, UriKind.Absolute, out site) && string.Equals(uri.Host, site.Host, StringComparison.OrdinalIgnoreCase));
        }
    }
}
