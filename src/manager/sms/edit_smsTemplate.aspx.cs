/*
 * Edits or creates one template record through MailCenter, keyed by the "id" query value. A
 * positive id loads that record on the first GET and turns the save into an update, while 0 or a
 * missing id leaves the form blank and saves a new record. On postback addbtn_Click rebuilds a
 * full MailTemplateInfo from the controls, shows the result view and sends the browser back to the
 * list page after two seconds.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Symevik.Core;
using Symevik.Common;
using Symevik.Entity;
using Symevik.Config;
using Symevik.WebSite.manager.inc;

namespace Symevik.WebSite.manager.sms
{
    public partial class edit_smsTemplate : AdminPage
    {
        /// <summary>
        /// Read when the page object is built on each request; any value of 0 or less means create.
        /// </summary>
        private int id = SYMEVIKRequest.GetInt("id", 0);
        /// <summary>
        /// Never changed, so every saved record gets TemplateType 1.
        /// </summary>
        private int typeid = 1;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack && id > 0)
            {
                MailTemplateInfo mti = MailCenter.GetTemplateById(id);
                if (mti != null)
                {
                    templateCodedpl.ClearSelection();
                    foreach (ListItem li in templateCodedpl.Items)
                    {
                        if (li.Value == mti.TemplateCode)
                        {
                            li.Selected = true;
                            break;
                        }
                    }
                    // In edit mode the code, tags and description show only as labels. The hidden
                    // controls keep the loaded values in view state, so the save writes them back
                    // unchanged.
                    templateCodedpl.Visible = false;
                    codeTypeL.Text = templateCodedpl.SelectedItem.Text;
                    // Tags are stored HTML-encoded and the save encodes them again, so "<b>" is
                    // stored as "&lt;b&gt;" and shown here as "<b>".
                    tags.Text = Server.HtmlDecode(mti.Tags);
                    tagstb.Text = Server.HtmlDecode(mti.Tags);
                    tagstb.Visible = false;
                    maildesctb.Text = mti.MailDesc;
                    maildescL.Text = mti.MailDesc;
                    maildesctb.Visible = false;
                    sujecttb.Text = mti.Subject;
                    msgtb.Text = mti.MsgBody;
                    addbtn.Text = "更新";
                }
                else
                    Response.Redirect("admin_smstemplate.aspx");
            }
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                MailTemplateInfo mti = new MailTemplateInfo();
                mti.TemplateId = id;
                // "HH" is the 24-hour clock, so 14:05 is written as 14:05.
                mti.AddTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                mti.AddUser = username;
                mti.IsHtml = 1;
                mti.LastPost = string.Empty;
                mti.MailDesc = maildesctb.Text.Trim();
                mti.MailTo = 0;
                mti.MsgBody = msgtb.Text;
                mti.Priority = 1;
                mti.Subject = sujecttb.Text.Trim();
                mti.Tags = Server.HtmlEncode(tagstb.Text.Trim());
                mti.TemplateCode = templateCodedpl.SelectedValue;
                mti.TemplateType = (byte)typeid;
                mti.UpTime = DateTime.Now;

                MailCenter mc = new MailCenter();
                // UpdateTemplate's result is not checked; only the create path can report failure,
                // when CreateTemplate returns 0 or less.
                if (mti.TemplateId > 0)
                {
                    mc.UpdateTemplate(mti);
                    OperateInfo1.SetInfo("", "模板信息已更新，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_smstemplate.aspx\">点此直接返回</a>。");
                }
                else
                {
                    if (mc.CreateTemplate(mti) > 0)
                        OperateInfo1.SetInfo("", "模板信息已添加，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_smstemplate.aspx\">点此直接返回</a>。");
                    else
                        OperateInfo1.SetInfo("", "模板信息添加失败，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_smstemplate.aspx\">点此直接返回</a>。");
                }
                // The chained assignment puts both the active view and ViewState["v"] at 1, the
                // result panel.
                ViewState["v"] = MultiView1.ActiveViewIndex = 1; ;
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_smstemplate.aspx'\",2000);</script>");
            }
        }

        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_smstemplate.aspx");
        }
    }
}
