/*
 * Backs the admin home page; its load handler is empty, so the page does only what AdminPage and
 * its markup provide.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Core;

namespace Symevik.WebSite.manager
{
    public partial class _default : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
