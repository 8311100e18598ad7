/*
 * Sends one private message from the current user to another member and shows the outcome in a
 * second view. On first load Page_Load picks the recipient mode: a msgto id fills a read-only name
 * label, and otherwise a required name textbox is shown. setbtn_Click resolves the name to a user
 * id, builds a PrivateMessageInfo and passes it to MessageCenter.CreateMessage. Every outcome then
 * switches to the result view and schedules a client redirect to the message box.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Symevik.Entity;
using Symevik.Core;
using Symevik.Common;
using Symevik.Control;

namespace Symevik.WebSite.usercenter
{
    public partial class msg_send : UserPage
    {
        /// <summary>
        /// Recipient id from the msgto query value; it is 0 when absent, which selects the
        /// typed-name mode below.
        /// </summary>
        private int id = SYMEVIKRequest.GetInt("msgto", 0);
        protected void Page_Load(object sender, EventArgs e)
        {

            Title = "发送站内信-" + pagetitle;
            if (!IsPostBack)
            {
                if (ViewState["v"] != null)
                    MultiView1.ActiveViewIndex = Utils.StrToInt(ViewState["v"], 0);
                // Naming yourself through msgto ends the load on the result view, before any
                // recipient lookup.
                if (userid == id)
                {
                    MultiView1.ActiveViewIndex = 1;
                    OperateControl1.SetInfo(string.Empty, "对不起，不能给自己发送短信");
                    return;
                }

                if (id > 0)
                {
                    usernametb.Text = UserCenter.GetUserName(id);
                    inputNametb.Visible = false;
                    // An empty name back from GetUserName is treated as an unknown id, so the
                    // error view replaces the form.
                    if (usernametb.Text != string.Empty)
                    
                        MultiView1.ActiveViewIndex = 0;
                    else
                    {
                        MultiView1.ActiveViewIndex = 1;
                        OperateControl1.SetInfo(string.Empty, "对不起，指定的用户不存在");
                    }
                }
                else
                {
                    // With no msgto id the label is hidden and the textbox is made mandatory in
                    // the "set" validation group.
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
                // A typed name takes precedence over the label, so both modes end with the
                // recipient name in usernametb.Text.
                if (inputNametb.Text.Trim() != string.Empty)
                    usernametb.Text = inputNametb.Text.Trim();

                // Any non-positive id is treated as an unknown recipient.
                int tid = UserCenter.GetUserId(usernametb.Text);
                if (tid > 0)
                {
                    if (tid != userid)
                    {
                        // Only the body is HTML-encoded; the subject is stored trimmed but
                        // otherwise as typed. The timestamp is a yyyy-MM-dd HH:mm:ss string in
                        // server local time.
                        PrivateMessageInfo message = new PrivateMessageInfo
                        {
                            Subject = subjecttb.Text.Trim(),
                            Folder = 0,
                            Message = Server.HtmlEncode(msgtb.Text.Trim()),
                            ReplyId = 0,
                            MessageId = 0,
                            MsgFrom = username,
                            MsgFromId = userid,
                            MsgTo = usernametb.Text,
                            MsgToId = tid,
                            PostDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            NewIs = 1
                        };

                        MessageCenter mc = new MessageCenter();
                        // A positive return counts as success; zero or less only sets the failure
                        // text before the shared steps below.
                        if (mc.CreateMessage(message) > 0)
                        {
                            OperateControl1.SetInfo(string.Empty, "发送成功！<br/>如果长时间没有响应，请<a href=\"msg_box.aspx?type=1\">点此直接返回</a>。");
                            ViewState["v"] = MultiView1.ActiveViewIndex = 1;
                        }
                        else
                        {
                            OperateControl1.SetInfo(string.Empty, "发送失败！<br/>如果长时间没有响应，请<a href=\"msg_box.aspx?type=1\">点此直接返回</a>。");
                        }
                    }
                    else
                    {
                        OperateControl1.SetInfo(string.Empty, "对不起，不可以向自己发送站内信！<br/>如果长时间没有响应，请<a href=\"msg_box.aspx?type=1\">点此直接返回</a>。");
                    }
                }
                else
                {
                    OperateControl1.SetInfo(string.Empty, "对不起，收件人用户名不存在！<br/>如果长时间没有响应，请<a href=\"msg_box.aspx?type=1\">点此直接返回</a>。");
                }
            }
            else
            {
                OperateControl1.SetInfo(string.Empty, "对不起，页面验证失败！<br/>如果长时间没有响应，请<a href=\"msg_box.aspx?type=1\">点此直接返回</a>。");
            }
            //防止页面刷新后重复发送
            ViewState["v"] = MultiView1.ActiveViewIndex = 1;
            // Whatever the outcome, the browser moves to msg_box.aspx?type=1 after 2000 ms.
            ClientScript.RegisterClientScriptBlock(this.GetType(), "Page", "<script language=\"javascript\">setTimeout(\"location.href='msg_box.aspx?type=1'\",2000);</script>");
        }

    }
}
