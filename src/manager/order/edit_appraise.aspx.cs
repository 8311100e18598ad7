/*
 * Edits the seller reply and the status of one appraisal, chosen by the id query parameter. On the
 * first load it shows the message and the stored reply; saving re-fetches the record and writes
 * the reply and status back. After saving it switches to a confirmation view and sends the browser
 * back to the list after two seconds.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Symevik.Core;
using Symevik.Common;
using Symevik.Entity;

namespace Symevik.WebSite.manager.order
{
    public partial class edit_appraise : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // With no positive id nothing loads and the form stays empty; an id that matches
                // no record redirects to the list.
                if (SYMEVIKRequest.GetInt("id", 0) > 0)
                {
                    AppraiseInfo appinfo = AppraiseCenter.GetAppraiseById(SYMEVIKRequest.GetInt("id", 0));
                    if (appinfo != null)
                    {
                        msgL.Text = appinfo.Message;
                        // The reply is stored HTML-encoded (see addbtn_Click), so it is decoded
                        // before it is put back in the box.
                        rmsgtb.Text = Server.HtmlDecode(appinfo.SalerMessage);
                        // Clearing first leaves exactly one item selected. Status 99 maps to the
                        // first item, and every other status to the second.
                        statuscb.ClearSelection();
                        if (appinfo.StatusId == 99)
                        {
                            statuscb.Items[0].Selected = true;
                        }
                        else
                        {
                            statuscb.Items[1].Selected = true;
                        }
                    }
                    else
                    {
                        Response.Redirect("admin_appraise.aspx");
                    }
                }
            }
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            if ((Page.IsValid))
            {
                // Re-reads the record by id on save rather than keeping the copy loaded on the
                // first request.
                AppraiseInfo appinfo = AppraiseCenter.GetAppraiseById(SYMEVIKRequest.GetInt("id", 0));
                appinfo.SalerMessage = Server.HtmlEncode(rmsgtb.Text.Trim());
                if (statuscb.Items[0].Selected)
                {
                    // The first item maps back to 99 and the second to 0, so any status other than
                    // 99 is saved as 0.
                    appinfo.StatusId = 99;
                }
                else
                {
                    appinfo.StatusId = 0;
                }
                AppraiseCenter mycenter = new AppraiseCenter();
                mycenter.UpdateAppraise(appinfo);

                OperateInfo1.SetInfo("", "订单评论已成功回复，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_appraise.aspx\">点此直接返回</a>。");
                // Shows the confirmation view and also stores its index under "v".
                ViewState["v"] = MultiView1.ActiveViewIndex = 1;
                // A client-side timer returns to the list after 2000 ms, so the confirmation view
                // stays visible in the meantime.
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_appraise.aspx'\",2000);</script>");

            }
        }

        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_appraise.aspx");
        }
    }
}
