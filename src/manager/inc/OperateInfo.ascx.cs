/*
 * A user control that shows the result of an operation: a page calls SetInfo, which puts the
 * message into a Literal and stores an image value in opImg for the markup to read.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Symevik.WebSite.manager.inc
{
    public class OperateInfo : System.Web.UI.UserControl
    {
        protected Literal opInfo;

        protected string opImg = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The text goes into a Literal, so HTML in it, such as the bold name and link from
        /// edit_help, is rendered as markup.
        /// </summary>
        public void SetInfo(string opimg, string opInfo)
        {
            opImg = opimg;
            this.opInfo.Text = opInfo;
        }
    }
}
