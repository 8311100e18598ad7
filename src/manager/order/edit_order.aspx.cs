/*
 * Code-behind for an admin web page whose class derives from AdminPage; its load handler does
 * nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Symevik.Core;
using Symevik.Common;
using Symevik.Entity;

namespace Symevik.WebSite.manager.order
{
    public partial class edit_order : AdminPage
    {
        /// <summary>
        /// Runs at page load on every request; because it is empty, any output comes from the
        /// markup and AdminPage.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
