/*
 * Has no logic of its own beyond binding the whole page on load, so the page's inline data-binding
 * expressions evaluate.
 */
using Symevik.Core;
using System;

namespace Symevik.WebSite.include.control
{
    public partial class HelpSideControl : ControlBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Page.DataBind();
        }
    }
}
