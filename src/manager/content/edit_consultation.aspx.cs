/*
 * Shows a visitor's message with its reply and lets an administrator save a reply. Page_Load fills
 * both boxes for the id in the query string on the first request only. addbtn_Click sends that id
 * and the trimmed reply to Consultations.ReplyComment, then shows the result view.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Entity;
using Symevik.Common;
using Symevik.Core;
namespace Symevik.WebSite.manager.content
{
    public partial class edit_consultation : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                //修改资讯
                if (SYMEVIKRequest.GetInt("id", 0) > 0)
                {
                    // An id that matches no record sends the user back to the list. The return
                    // keeps the fields from being read.
                    ConsultationInfo consultationinfo = Consultations.GetConsultationInfoById(SYMEVIKRequest.GetInt("id", 0));
                    if (consultationinfo == null)
                    {
                        Response.Redirect("admin_consultation.aspx");
                        return;
                    }
                    messagetb.Text = consultationinfo.Message;
                    replycnttb.Text = consultationinfo.ReplyMessage;
                }
            }
        }
        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                Consultations consultations = new Consultations();
                // Only the reply text is saved. The message box is shown but not written back.
                consultations.ReplyComment(SYMEVIKRequest.GetInt("id", 0), this.replycnttb.Text.Trim());
                {
                    OperateInfo1.SetInfo("", "留言回复成功，现在将返回用户管理页面！<br/>如果长时间没有响应，请<a href=\"admin_consultation.aspx\">点此直接返回</a>。");
                    MultiView1.ActiveViewIndex = 1;
                    // The script returns to the list after 2000 ms, while the second view shows
                    // the message.
                    Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_consultation.aspx'\",2000);</script>");
                }
            }
        }
        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_consultation.aspx");
        }
    }
}
