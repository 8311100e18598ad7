/*
 * Edits or creates one SMS API record through SMSCenter, keyed by the "id" query value. A positive
 * id loads the record on the first GET and makes the save an update; otherwise the save creates a
 * record. addbtn_Click builds an SMSAPIInfo from the trimmed text boxes, reports the outcome in
 * the second view and redirects to the list page after two seconds.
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
    public partial class edit_smsapi : AdminPage
    {
        private int id = SYMEVIKRequest.GetInt("id", 0);
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack && id > 0)
            {
                addbtn.Text = "更新";
                SMSAPIInfo sai = SMSCenter.GetSMSAPIById(id);
                if (sai != null)
                {
                    apinametb.Text = sai.ApiName;
                    apicodetb.Text = sai.ApiCode;
                    serviceurltb.Text = sai.ServiceUrl;
                    sendparamtb.Text = sai.SendParam;
                    sendresulttb.Text = sai.SendResult;
                    encodingtb.Text = sai.Encoding;
                    isDefaultcb.ClearSelection();
                    // Radio item 0 stands for IsDefault 1 and item 1 for any other value; the save
                    // maps back with the same rule.
                    if (sai.IsDefault == 1)
                        isDefaultcb.Items[0].Selected = true;
                    else
                        isDefaultcb.Items[1].Selected = true;
                }
                else
                {
                    Response.Redirect("admin_SMSAPI.aspx");
                }
            }
            // Runs on every request, postbacks included, after the fields are filled.
            Page.DataBind();
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                SMSAPIInfo sai = new SMSAPIInfo();
                // The id is narrowed to short. In the default unchecked context an id of 40000
                // becomes -25536, which fails the positive test below and takes the create path.
                sai.ApiId = (short)id;
                sai.ApiName = apinametb.Text.Trim();
                sai.ApiCode = apicodetb.Text.Trim();
                sai.ServiceUrl = serviceurltb.Text.Trim();
                sai.SendParam = sendparamtb.Text.Trim();
                sai.SendResult = sendresulttb.Text.Trim();
                sai.Encoding = encodingtb.Text.Trim();
                sai.IsDefault = (byte)(isDefaultcb.Items[0].Selected ? 1 : 0);

                SMSCenter mc = new SMSCenter();
                // UpdateSMSAPI's result is not checked; only creation can report failure, when
                // CreateSMSAPI returns 0 or less.
                if (sai.ApiId > 0)
                {
                    mc.UpdateSMSAPI(sai);
                    OperateInfo1.SetInfo("", "短信接口API更新成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_smsapi.aspx\">点此直接返回</a>。");
                }
                else
                {
                    if (mc.CreateSMSAPI(sai) > 0)
                        OperateInfo1.SetInfo("", "短信接口API添加成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_smsapi.aspx\">点此直接返回</a>。");
                    else
                        OperateInfo1.SetInfo("", "短信接口API添加失败，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_smsapi.aspx\">点此直接返回</a>。");
                }
                MultiView1.ActiveViewIndex = 1; ;
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_smsapi.aspx'\",2000);</script>");
            }
        }

        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_smsapi.aspx");
        }
    }
}
