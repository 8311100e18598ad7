/*
 * Holds a message for display. SetInfo stores the info text in InfoList and binds the page, so the
 * text is empty until SetInfo is called.
 */
using System;
using System.Web.UI;

namespace Symevik.WebSite.include.control
{
    public partial class OperateControl : UserControl
    {
        protected string InfoList = "";

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        public void SetInfo(string image, string info)
        {
            InfoList = info;
            Page.DataBind();
        }
    }
}
