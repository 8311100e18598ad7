/*
 * Adds or edits an SMS configuration chosen by the query string id. On first load in edit mode it
 * fills the fields from the stored record, disables the name box and relabels the button,
 * redirecting to the list if the record is missing. Saving builds an SMSInfo, updates it when the
 * id is positive and creates it otherwise, then shows the result view and returns to
 * admin_sms.aspx after two seconds.
 */
namespace Symevik.WebSite.manager.sms
{
    using Symevik.Common;
    using Symevik.Control;
    using Symevik.Core;
    using Symevik.Entity;
    using Symevik.WebSite.manager.inc;
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class edit_sms : AdminPage
    {
        protected Symevik.Control.Button addbtn;
        protected Symevik.Control.Button backbtn;
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Symevik.Control.TextBox smsnametb;
        protected Symevik.Control.TextBox corpidtb;
        protected Symevik.Control.TextBox corpwdtb;
        protected Symevik.Control.TextBox corpservicetb;
        protected Symevik.Control.TextBox filtertb;

        protected MultiView MultiView1;

        protected View View1;

        protected View View2;
        protected OperateInfo OperateInfo1;
        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                SMSInfo model = new SMSInfo
                {
                    SMSId = SYMEVIKRequest.GetInt("id", 0),
                    SMSName = smsnametb.Text.Trim(),
                    CorpService = corpservicetb.Text.Trim(),
                    ApiId =  (short)1,
                    CorpId =corpidtb.Text.Trim(),
                    CorpPwd = corpwdtb.Text.Trim(),
                    Filter = filtertb.Text.Trim()
                };

                SMSCenter center = new SMSCenter();
                if (model.SMSId > 0)
                {
                    // The update's outcome is not checked, so the success message always follows
                    // an edit.
                    center.UpdateSMS(model);
                    OperateInfo1.SetInfo("", "接口信息已成功更新，现在将返回模型管理页面！<br/>如果长时间没有响应，请<a href=\"admin_sms.aspx\">点此直接返回</a>。");
                }
                else if (center.CreateSMS(model) > 0)
                {
                    OperateInfo1.SetInfo("", "接口信息已成功添加，现在将返回模型管理页面！<br/>如果长时间没有响应，请<a href=\"admin_sms.aspx\">点此直接返回</a>。");
                }
                else
                {
                    OperateInfo1.SetInfo("", "接口信息添加失败，现在将返回模型管理页面！<br/>如果长时间没有响应，请<a href=\"admin_sms.aspx\">点此直接返回</a>。");
                }
                // The assignment evaluates to 1, so ViewState["v"] records the active view index.
                this.ViewState["v"] = (this.MultiView1.ActiveViewIndex = 1);
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_sms.aspx'\",2000);</script>");
            }
        }

        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_sms.aspx");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if ((!this.IsPostBack && (SYMEVIKRequest.GetInt("id", 0) > 0)))
            {
                // The id is cast to short without a range check, so a value such as 32768 wraps to
                // -32768.
                SMSInfo sMSInfoById = SMSCenter.GetSMSInfoById((short)SYMEVIKRequest.GetInt("id", 0));
                if (sMSInfoById == null)
                {
                    Response.Redirect("admin_sms.aspx");
                    return;
                }
                this.smsnametb.Text = sMSInfoById.SMSName;
                // The name cannot be changed while editing an existing entry.
                this.smsnametb.Enabled = false;
                this.corpidtb.Text = sMSInfoById.CorpId;
                this.corpwdtb.Text = sMSInfoById.CorpPwd;
                this.corpservicetb.Text = sMSInfoById.CorpService;
                this.filtertb.Text = sMSInfoById.Filter;
                this.addbtn.Text = "更新";
            }
        }
    }
}
