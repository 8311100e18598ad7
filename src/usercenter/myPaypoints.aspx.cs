/*
 * Page_Load does nothing, so whatever the page shows comes from its markup and its UserPage base.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Symevik.Entity;
using Symevik.Core;

using Symevik.Common;

namespace Symevik.WebSite.usercenter
{
    public partial class myPaypoints : UserPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
