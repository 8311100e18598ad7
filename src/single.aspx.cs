/*
 * Category landing page. On first load it builds the title from the category and page title held
 * by the PageBase base class, then data-binds the markup. If no category is present, it redirects
 * to the configured site URL instead.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Symevik.Core;

namespace Symevik.WebSite
{
    public class single : PageBase
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Symevik.WebSite.include.control.AparentControl1 AparentControl11;
        protected Symevik.WebSite.include.control.HeaderControl HeaderControl1;
        protected Symevik.WebSite.include.control.SideNavControl SideNavControl1;
        protected Symevik.WebSite.include.control.FooterControl FooterControl1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (categoryInfo != null)
                {
                    // The title is the category name, a hyphen, then the base page title, as in
                    // "News-MySite".
                    Page.Title = categoryInfo.CategoryName + "-" + pagetitle;

                    Page.DataBind();
                }
                else
                {
                    Response.Redirect(config.WebUrl);
                }
            }
        }
    }
}
