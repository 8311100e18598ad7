/*
 * Adds or edits an e-mail template: its code, tags, description, subject and rich-text body. The
 * id and typeid come from the query string. With a positive id, the first load selects the saved
 * code and fills the form, and the code, tags and description show as labels while their inputs
 * are hidden. On submit the body and tags are HTML-encoded and the template is updated or created.
 * The result then shows before a timed return to the template list.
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
namespace Symevik.WebSite.manager.global
{
    public partial class edit_mailTemplate : Symevik.Core.AdminPage
    {
        private int id=SYMEVIKRequest.GetInt("id",0);
        /// <summary>
        /// typeid is saved as the template type and is narrowed to a byte on save.
        /// </summary>
        private int typeid=SYMEVIKRequest.GetInt("typeid",0);
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (id > 0)
                {
                    MailTemplateInfo info = MailCenter.GetTemplateById(id);
                    if (info != null)
                    {
                        // Selects the saved template code by value, stopping at the first match.
                        templateCodedpl.ClearSelection();
                        foreach (ListItem li in templateCodedpl.Items)
                        {
                            if (li.Value == info.TemplateCode)
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                        // In edit mode the code, tags and description cannot be changed in the
                        // form. They show as labels, yet addbtn_Click still reads templateCodedpl,
                        // tagstb and maildesctb.
                        templateCodedpl.Visible = false;
                        codeTypeL.Text = templateCodedpl.SelectedItem.Text;
                        // Tags and body are stored HTML-encoded by addbtn_Click, so they are
                        // decoded here before they are shown or edited.
                        tags.Text = Server.HtmlDecode(info.Tags);
                        tagstb.Text = Server.HtmlDecode(info.Tags);
                        tagstb.Visible = false;
                        maildesctb.Text = info.MailDesc;
                        maildescL.Text = info.MailDesc;
                        maildesctb.Visible = false;
                        sujecttb.Text = info.Subject;
                        msgtb.Value = Server.HtmlDecode(info.MsgBody);
                        addbtn.Text = "更新";
                    }
                    else
                    {
                        Response.Redirect("mail_template.aspx");
                    }
                }
            }
        }
        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                MailTemplateInfo info = new MailTemplateInfo();
                info.TemplateId = id;
                // AddTime is stored as a "yyyy-MM-dd HH:mm:ss" string, while UpTime keeps a
                // DateTime.
                info.AddTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // username is the AdminPage base's name for the current admin.
                info.AddUser = username;
                // IsHtml, MailTo and Priority are fixed for every template saved here, and
                // LastPost is always empty.
                info.IsHtml = 1;
                info.LastPost = string.Empty;
                info.MailDesc = maildesctb.Text.Trim();
                info.MailTo = 0;
                // The editor's HTML is encoded before storage; Page_Load decodes it again on the
                // next edit.
                info.MsgBody = Server.HtmlEncode(msgtb.Value);
                info.Priority = 1;
                info.Subject = sujecttb.Text.Trim();
                info.Tags = Server.HtmlEncode(tagstb.Text.Trim());
                info.TemplateCode = templateCodedpl.SelectedValue;
                info.TemplateType = (byte)typeid;
                info.UpTime = System.DateTime.Now;
                MailCenter MC = new MailCenter();
                if (info.TemplateId > 0)
                {
                    MC.UpdateTemplate(info);
                    OperateInfo1.SetInfo("", "模板信息已更新，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"mail_template.aspx\">点此直接返回</a>。");
                }
                else
                {
                    // Only a positive return from CreateTemplate counts as a successful add.
                    if (MC.CreateTemplate(info) > 0)
                    {
                        OperateInfo1.SetInfo("", "模板信息已添加，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"mail_template.aspx\">点此直接返回</a>。");
                    }
                    else
                    {
                        OperateInfo1.SetInfo("", "模板信息添加失败，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"mail_template.aspx\">点此直接返回</a>。");
                    }
                }
                // Switches to the result view and records the index 1 under view-state key "v".
                this.ViewState["v"] = MultiView1.ActiveViewIndex = 1;
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='mail_template.aspx'\",2000);</script>");
            }
        }
        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("mail_template.aspx");
        }
}
}
