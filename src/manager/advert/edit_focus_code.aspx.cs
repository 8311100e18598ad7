/*
 * Adds or edits a focus code template. With a positive id, Page_Load fills the form from the
 * stored code and decodes the HTML-encoded page content and repeater template. addbtn_Click
 * encodes them again, updates or creates the code, shows the result view and sends the browser to
 * admin_focus_code.aspx after two seconds.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Common;

namespace Symevik.WebSite.manager.advert
{
    public partial class edit_focus_code : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (SYMEVIKRequest.GetInt("id", 0) > 0)
                {
                    FocusCodeInfo focus = Symevik.Core.FocusAds.GetFocusCode(SYMEVIKRequest.GetInt("id", 0));
                    if (focus != null)
                    {
                        codenametb.Text = focus.CodeName;
                        desctb.Text = focus.Description;
                        formatcb.ClearSelection();
                        // Format is used directly as the radio item index, so a stored Format must
                        // lie within the list. It is saved back from SelectedIndex.
                        formatcb.Items[focus.Format].Selected = true;
                        // Decoded for editing because this field and RepeaterCnt are stored
                        // HTML-encoded. BeforeCnt and AfterCnt are stored as typed.
                        pagecnttb.Text = Server.HtmlDecode(focus.PageContent);
                        beforecnttb.Text = focus.BeforeCnt;
                        aftercnttb.Text = focus.AfterCnt;
                        repeatertb.Text = Server.HtmlDecode(focus.RepeaterCnt);
                        maxnumbertb.Text = focus.MaxNumber.ToString();
                        statusIdcb.ClearSelection();
                        // A StatusId of 1 or more selects the second item, and 0 or less selects
                        // the first.
                        if (focus.StatusId >= 1)
                        {
                            statusIdcb.Items[1].Selected = true;
                        }
                        else
                        {
                            statusIdcb.Items[0].Selected = true;
                        }
                        splittertb.Text = focus.Splitter;
                        addbtn.Text = "更新";
                    }
                    else
                    {
                        // An id with no stored code returns to the list.
                        Response.Redirect("admin_focus_code.aspx");
                    }
                }
            }
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (IsValid)
            {
                FocusCodeInfo focus = new FocusCodeInfo();
                focus.CodeId = SYMEVIKRequest.GetInt("id", 0);
                focus.AfterCnt = aftercnttb.Text;
                focus.BeforeCnt = beforecnttb.Text;
                // Single quotes in the name are replaced by | before saving.
                focus.CodeName = codenametb.Text.Trim().Replace('\'', '|');
                focus.Description = desctb.Text.Trim();
                // Format is the position of the chosen radio item, or -1 if none is selected.
                // admin_focus writes files only for Format 2.
                focus.Format = formatcb.SelectedIndex;
                focus.MaxNumber = Utils.StrToInt(maxnumbertb.Text.Trim(), 0);
                focus.PageContent = Server.HtmlEncode(pagecnttb.Text);
                focus.RepeaterCnt = Server.HtmlEncode(repeatertb.Text);
                // Saved as 1 only when the second item is selected, which matches the load rule
                // above.
                focus.StatusId = statusIdcb.Items[1].Selected ? 1 : 0;
                focus.Splitter = splittertb.Text.Trim();
                Symevik.Core.FocusAds fd = new Symevik.Core.FocusAds();

                // The id from the query string chooses update for values above 0 and create
                // otherwise.
                if (focus.CodeId > 0)
                {
                    fd.UpdateFocusCode(focus);
                    OperateInfo1.SetInfo(string.Empty, "焦点图代码更新成功，现在将返回用户管理页面！<br/>如果长时间没有响应，请<a href=\"admin_focus_code.aspx\">点此直接返回</a>。");
                }
                else
                {

                    if (fd.CreateFocusCode(focus) > 0)
                        OperateInfo1.SetInfo(string.Empty, "焦点图代码添加成功，现在将返回用户管理页面！<br/>如果长时间没有响应，请<a href=\"admin_focus_code.aspx\">点此直接返回</a>。");
                    else
                        OperateInfo1.SetInfo(string.Empty, "焦点图代码添加失败，现在将返回用户管理页面！<br/>如果长时间没有响应，请<a href=\"admin_focus_code.aspx\">点此直接返回</a>。");
                }
                ViewState["v"] = MultiView1.ActiveViewIndex = 1;
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_focus_code.aspx'\",2000);</script>");
            }
        }

        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_focus_code.aspx");
        }
    }
}
