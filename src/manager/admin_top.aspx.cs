/*
 * Admin page with an empty load handler that declares only a Literal field named ltScript.
 */
namespace Symevik.WebSite.manager
{
    using System;

    public class admin_top : Symevik.Core.AdminPage
    {
        protected System.Web.UI.WebControls.Literal ltScript;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
