/*
 * Shows one private message chosen by the "id" query value and marks it read if it was new. The
 * page remembers the referring URL so the back button can return there. A missing id or unknown
 * message sends the user to the message box.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Common;

namespace Symevik.WebSite.usercenter
{
    public partial class view_msg : UserPage
    {
        private int id = SYMEVIKRequest.GetInt("id", 0);
        protected void Page_Load(object sender, EventArgs e)
        {
            Page.Title = "阅读站内信-" + pagetitle;
            if (!IsPostBack)
            {
                if (Request.UrlReferrer != null)
                {
                    // The referrer is stored only on the first load, because on the back-button
                    // postback the referrer would be this page itself.
                    ViewState["retu"] = Request.UrlReferrer.ToString();                
                }
                if (id > 0)
                {
                    PrivateMessageInfo message = MessageCenter.GetMessageById(id);
                    if (message != null)
                    {
                        // Who may read depends on the folder. The recipient may read a message
                        // that is not in folder 1 or 2, and the sender may read one that is in
                        // folder 1 or 2. If neither holds, the labels stay empty and the user
                        // stays on the page.
                        if ((message.MsgToId == userid && (message.Folder != 2 && message.Folder != 1))
                           || (message.MsgFromId == userid && (message.Folder == 2||message.Folder==1)))
                        {
                            // The sender name and subject are HTML-encoded, but the message body
                            // is assigned as stored, so any markup in it renders.
                            fromL.Text = HttpUtility.HtmlEncode(message.MsgFrom);
                            subjectL.Text = HttpUtility.HtmlEncode(message.Subject);
                            msgL.Text = message.Message;
                            // Only messages still marked new (NewIs 1) are updated, so reopening a
                            // read message makes no extra call.
                            if (message.NewIs == 1)
                            {
                                MessageCenter mc = new MessageCenter();
                                mc.SetMessageReaded(id, true, userid);
                            }
                        }

                    }
                    else 
                    {
                        Response.Redirect("msg_box.aspx");
                    }
                }
                else
                {
                    Response.Redirect("msg_box.aspx");
                }
            }
        }

        protected void backbtn_Click(object sender, EventArgs e)
        {
            // Without a stored referrer, for example after a direct link, the user goes to the
            // message box.
            if (ViewState["retu"] != null)
            {
                Response.Redirect(ViewState["retu"].ToString());
            }
            else
            {
                Response.Redirect("msg_box.aspx");
            }
        }
    }
}
