/*
 * Shows one private message chosen by the id query value and lets the user return to where they
 * came from. First load saves the referring URL in ViewState, loads the message and fills the
 * recipient, subject and body labels. It redirects to the message list when the id is missing or
 * no message is found. The back button redirects to the saved referrer, or to that list when none
 * was saved.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.manager.member
{
    public partial class view_message : UserPage
    {
        private int id = SYMEVIKRequest.GetInt("id", 0);

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (Page.Request.UrlReferrer != null)
                {
                    this.ViewState["retu"] = this.Page.Request.UrlReferrer.ToString();
                }
                if (id > 0)
                {
                    PrivateMessageInfo pmf = MessageCenter.GetMessageById(id);
                    if (pmf == null)
                    {
                        Response.Redirect("admin_message.aspx");
                        return;
                    }
                    usernameL.Text = pmf.MsgTo;
                    // Only the subject is encoded here; the body is shown as stored, since
                    // send_message encodes it on the way in.
                    titleL.Text = HttpUtility.HtmlEncode(pmf.Subject);
                    msgL.Text = pmf.Message;
                }
                else
                {
                    Response.Redirect("admin_message.aspx");
                }
            }
        }

        protected void backbtn_Click1(object sender, EventArgs e)
        {
            if (this.ViewState["retu"] != null)
            {
                Response.Redirect(this.ViewState["retu"].ToString());
            }
            else
            {
                Response.Redirect("admin_message.aspx");
            }
        }
    }
}
