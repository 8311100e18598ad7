/*
 * Help center home page. It reads the category id from query value "cid" (default 1), loads that
 * category from the "majhelp" set and data-binds the page, redirecting when the category is
 * missing. It derives from Page directly, so it loads its own config.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Entity;
using Symevik.Common;
using Symevik.Core;
using Symevik.Config;

namespace Symevik.WebSite.help
{
    public partial class _default : System.Web.UI.Page
    {
        protected CategoryInfo ci;
        private GeneralConfigInfo config = GeneralConfigs.GetConfig();

        /// <summary>
        /// A field initialiser reads the query when the page object is created, before Page_Load.
        /// </summary>
        protected int cid = SYMEVIKRequest.GetInt("cid", 1);

        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Symevik.WebSite.include.control.AparentControl1 AparentControl11;
        protected Symevik.WebSite.include.control.HeaderControl HeaderControl1;
        protected Symevik.WebSite.include.control.HelpSideControl HelpSideControl1;
        protected Symevik.WebSite.include.control.FooterControl FooterControl1;

        protected void Page_Load(object sender, EventArgs e)
        {

            Title = "帮助中心首页-" + config.WebTitle + "-Powered by SymevikShop!";
            // A cid of 0 or below skips the lookup and binding, leaving ci null.
            if (cid > 0)
            {
                ci = Category.GetCategoryById(cid, "majhelp");
                if (ci != null)
                {
                    this.Page.DataBind();
                }
                else
                {
                    // When category 1 itself is missing the visitor goes to the site root; other
                    // missing ids go to /help/, which falls back to cid 1, so there is no redirect
                    // loop.
                    if (cid == 1)
                    {
                        Response.Redirect("/");
                    }
                    else
                    {
                        Response.Redirect("/help/");
                    }
                }
            }
        
        }
    }
}
