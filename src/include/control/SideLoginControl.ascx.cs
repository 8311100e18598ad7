/*
 * User control whose load handler is empty, so its code adds nothing beyond the base UserControl.
 */
using System;
using System.Web.UI;

namespace Symevik.WebSite.include.control
{
    public partial class SideLoginControl : UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
