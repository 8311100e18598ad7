/*
 * Shows one question and its replies to the user who created it, and lets that user add a reply.
 * The id is read from the query string when the page object is built. Both Page_Load and
 * addbtn_Click look the question up again and redirect to askList.aspx if it is missing or owned
 * by someone else. Page_Load keeps the question's ModelId in view state so backbtn_Click can
 * return to the question list for 0 or the complaints list otherwise.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Common;
using Symevik.Cache;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.usercenter
{
    public partial class ask_detail : UserPage
    {
        /// <summary>
        /// The id is read on every request. A missing or non-numeric value gives 0.
        /// </summary>
        int id = SYMEVIKRequest.GetInt("id", 0);
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Title += "-" + pagetitle;
            if (!Page.IsPostBack)
            {
                AskInfo ask = AskCenter.GetAskById(id);
                if (ask != null && ask.AddUser == userid)
                {
                    // The startup script passes setCurrent the list page matching the record type:
                    // askList for ModelId 0, complaintsList otherwise.
                    if (ask.ModelId == 0)
                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "cback", "setCurrent('askList.aspx');", true);
                    else
                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "cback", "setCurrent('complaintsList.aspx');", true);
                   titleL.Text = ask.Title;
                   msgL.Text = ask.Message;
                   // Replies are filtered to this question and sorted oldest first.
                   answerRp.DataSource = AskCenter.GetAskAnswer(0, "[AskId] = " + id, "ORDER BY [AddTime] ASC");
                   answerRp.DataBind();
                   // Stored so that backbtn_Click, which runs on a postback without reloading the
                   // question, knows which list to return to.
                   ViewState["mid"] = ask.ModelId;
                   // A page-wide DataBind evaluates the page's binding expressions after the
                   // controls above are filled.
                   DataBind();
                    
                }
                else
                    Response.Redirect("askList.aspx");
            }
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            // The ownership check is repeated on postback because nothing from Page_Load's lookup
            // is kept between requests.
            AskInfo ask = AskCenter.GetAskById(id);
            if (ask == null || ask.AddUser != userid)
            {
                Response.Redirect("askList.aspx");
                return;
            }
            Page.Validate();
            if (Page.IsValid)
            {
                //本地创建
                AskAnswerInfo answer = new AskAnswerInfo
                {
                    AddUser = userid,
                    AddUserName = username,
                    AskId = id,
                    Attach = string.Empty,
                    Message = Server.HtmlEncode(msgtb.Text.Trim()),
                    IsAdmin = false,
                    IsRead = true
                };                
                AskCenter sr = new AskCenter();
                if (sr.CreateAskAnswer(answer) > 0)
                {                    
                    OperateControl1.SetInfo("", "您的回复已成功提交，请等待管理员处理！<br/>如果长时间没有响应，请<a href=\"ask_detail.aspx?id=" + id + "\">点此直接返回</a>。");
                }
                else
                {    
                    OperateControl1.SetInfo("", "您的回复提交失败，请返回复试！<br/>如果长时间没有响应，请<a href=\"ask_detail.aspx?id=" + id + "\">点此直接返回</a>。");                
                }
                MultiView1.ActiveViewIndex = 1;
                // After 2000 ms the detail page reloads with the same id, showing the new reply.
                Page.ClientScript.RegisterClientScriptBlock(GetType(), "Page", "<script language=\"javascript\">setTimeout(\"location.href='ask_detail.aspx?id=" + id + "'\",2000);</script>");
            }
        }

        protected void backbtn_Click(object sender, EventArgs e)
        {
            // The check depends on "mid" having been saved on the first load and compares it as
            // text.
            if (ViewState["mid"].ToString() == "0")
                Response.Redirect("askList.aspx");
            else 
                Response.Redirect("complaintsList.aspx");
        }
    }
}
