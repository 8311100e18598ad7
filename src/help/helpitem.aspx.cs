/*
 * Shows one help item using the category that PageBase resolved: it sets the title from the
 * category name and data-binds the page, or redirects to the help home when there is no category.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.help
{
    public partial class helpitem : PageBase
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Symevik.WebSite.include.control.AparentControl1 AparentControl11;
        protected Symevik.WebSite.include.control.HeaderControl HeaderControl1;
        protected Symevik.WebSite.include.control.HelpSideControl HelpSideControl1;
        protected Symevik.WebSite.include.control.FooterControl FooterControl1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (categoryInfo == null)
            {
                // Response.Redirect(string) ends the response, so the next line does not run with
                // a null category.
                Response.Redirect("/help/");
            }
            Title = categoryInfo.CategoryName + "-帮助中心-" + pagetitle;            
            Page.DataBind();
        }
    }
}
