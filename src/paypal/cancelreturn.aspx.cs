/*
 * The load handler is empty, so the page only renders its markup and does no server work.
 */
using System;
using System.Web;
using System.Web.UI;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.paypal
{
    public partial class cancelreturn : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
