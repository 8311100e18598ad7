/*
 * Header control whose load handler is empty, adding nothing to what ControlBase provides.
 */
using System;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.include.control
{
    public partial class MiniHeaderControl : ControlBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
