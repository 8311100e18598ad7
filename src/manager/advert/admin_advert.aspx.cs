/*
 * Advert admin page with an empty load handler; it declares only the form field and adds nothing
 * beyond what AdminPage provides.
 */
namespace Symevik.WebSite.manager.advert
{
    using System;
    using System.Web;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    public class admin_advert : Symevik.Core.AdminPage
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
