/*
 * Master page that places header and footer user controls around a content placeholder for the
 * content pages, and fills one literal on each load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Symevik.WebSite
{
    public class Site : System.Web.UI.MasterPage
    {
        protected ContentPlaceHolder head;
        protected HtmlForm form1;
        protected Symevik.WebSite.include.control.AparentControl1 AparentControl11;
        protected Symevik.WebSite.include.control.HeaderControl HeaderControl1;
        protected ContentPlaceHolder contentPlaceHolder;
        protected Symevik.WebSite.include.control.FooterControl FooterControl1;
        protected Literal poweredby;

        protected void Page_Load(object sender, EventArgs e)
        {
            // This runs on every request, postbacks included. The span has inline display:none, so
            // its text sits in the markup but is not shown.
            poweredby.Text = "<span style=\"display:none\">Powered by SymevikExpress!</span>";
        }
    }
}
