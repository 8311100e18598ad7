/*
 * Banner user control with no server-side logic: its Page_Load is empty, so what it shows comes
 * from its markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Symevik.WebSite.include.control
{
    public partial class BannerCtrl1 : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
