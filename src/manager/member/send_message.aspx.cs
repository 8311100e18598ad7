/*
 * Sends a private message from the admin account to one user and shows the result. The recipient
 * comes from the msgto query id, resolved to a name on first load and shown in a label, or from a
 * typed name when no id is given. setbtn_Click resolves that name back to a user id, builds the
 * message record and stores it. It then shows the result view and writes a script that moves to
 * the message list after two seconds. ViewState key "v" carries the active view index.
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
    public partial class send_message : AdminPage
    {
        /// <summary>
        /// Read from the query string each time the page object is built, postbacks included, with
        /// 0 as the fallback.
        /// </summary>
        private int id = SYMEVIKRequest.GetInt("msgto", 0);

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (this.ViewState["v"] != null)
                {
                    MultiView1.ActiveViewIndex = Utils.StrToInt(ViewState["v"], 0);
                }
                if (id > 0)
                {
                    // An id that matches no user yields an empty label, and the test below treats
                    // an empty name as not found.
                    usernametb.Text = UserCenter.GetUserName(id);
                    inputNametb.Visible = false;
                    if (usernametb.Text != string.Empty)
                    {
                        MultiView1.ActiveViewIndex = 0;
                    }
                    else
                    {
                        MultiView1.ActiveViewIndex = 1;
                        OperateInfo1.SetInfo("", "对不起，指定的用户不存在");
                        return;
                    }
                }
                else
                {
                    // Without an id the label is hidden, and the text box is made required and
                    // placed in the "set" validation group.
                    usernametb.Visible = false;
                    inputNametb.CanBeNull = "必填";
                    inputNametb.ValidationGroup = "set";
                }
            }
        }
        
        protected void setbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                // A typed name replaces the label text; on the msgto path the text box is hidden,
                // so the looked-up name is kept.
                if (inputNametb.Text.Trim() != string.Empty)
                {
                    usernametb.Text = inputNametb.Text.Trim();
                }
                int msgid = UserCenter.GetUserId(usernametb.Text);
                if (msgid > 0)
                {
                    PrivateMessageInfo privateMessageinfo = new PrivateMessageInfo();
                    privateMessageinfo.Subject = subjecttb.Text.Trim();
                    privateMessageinfo.Folder = 5;
                    // The body is HTML-encoded before storing, which is why view_message can put
                    // it straight into a label.
                    privateMessageinfo.Message = Server.HtmlEncode(msgtb.Text.Trim());
                    privateMessageinfo.ReplyId = 0;
                    privateMessageinfo.MessageId = 0;
                    privateMessageinfo.MsgFrom = "系统通知";
                    privateMessageinfo.MsgFromId = userid;
                    privateMessageinfo.MsgTo = usernametb.Text;
                    privateMessageinfo.MsgToId = msgid;
                    privateMessageinfo.PostDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    privateMessageinfo.NewIs = 1;
                    MessageCenter smd = new MessageCenter();
                    if (smd.CreateMessage(privateMessageinfo) > 0)
                    {
                        OperateInfo1.SetInfo("", "发送成功！<br/>如果长时间没有响应，请<a href=\"admin_message.aspx?type=1\">点此直接返回</a>。");
                        this.ViewState["v"] = MultiView1.ActiveViewIndex = 1;
                    }
                    else
                    {
                        OperateInfo1.SetInfo("", "发送失败！<br/>如果长时间没有响应，请<a href=\"admin_message.aspx?type=1\">点此直接返回</a>。");
                    }
                }
                else
                {
                    OperateInfo1.SetInfo("", "对不起，收件人用户名不存在！<br/>如果长时间没有响应，请<a href=\"admin_message.aspx?type=1\">点此直接返回</a>。");
                }
            }
            else
            {
                OperateInfo1.SetInfo("", "对不起，页面验证失败！<br/>如果长时间没有响应，请<a href=\"admin_message.aspx?type=1\">点此直接返回</a>。");
            }
            // Every outcome ends here, so the result view is stored and shown and the redirect
            // script is written whether sending worked or not.
            this.ViewState["v"] = MultiView1.ActiveViewIndex = 1;
            Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_message.aspx'\",2000);</script>");
        }
    }
}
