/*
 * Footer control whose load handler is empty, adding nothing to what ControlBase provides.
 */
using System;
using Symevik.Core;

namespace Symevik.WebSite.include.control
{
    public partial class MiniFooterControl : ControlBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
