/*
 * Shows one ask with its answers and lets an admin post a reply. The ask id is read from the
 * request when the page object is created and is used for loading, the answer query and the new
 * reply. On first load it shows the title, the message and the answers in order of AddTime, oldest
 * first, and redirects to the ask list when the ask is not found. Submitting creates an admin
 * answer marked as read, shows the outcome in the second view, and registers a script that reloads
 * this detail page after one second.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.manager.ask
{
    /// <summary>
    /// 后台
    /// </summary>
    public class ask_detail : AdminPage
    {
        #region 内部控件
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.MultiView MultiView1;
        protected System.Web.UI.WebControls.View View1;
        protected System.Web.UI.WebControls.Label titleL;
        protected System.Web.UI.WebControls.Literal msgL;
        protected System.Web.UI.WebControls.Repeater answerRp;
        protected System.Web.UI.WebControls.Label replyType;
        protected Symevik.Control.TextBox msgtb;
        protected Symevik.Control.Button addbtn;
        protected Symevik.Control.Button backbtn;
        protected System.Web.UI.WebControls.View View2;
        protected Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
        #endregion

        /// <summary>
        /// The ask id is read once per request. Because it is an int, the answer filter built from
        /// it contains only digits.
        /// </summary>
        private int id = SYMEVIKRequest.GetInt("id", 0);

        #region 初始化构件属性

        protected void Page_Load(object sender, EventArgs e)
        {
            // Loading happens only on first requests. After a reply, the timed reload performs a
            // new GET that shows the added answer.
            if (!IsPostBack)
            {
                AskInfo fpinfo = AskCenter.GetAskById(id);
                if (fpinfo != null)
                {
                    titleL.Text = fpinfo.Title;
                    msgL.Text = fpinfo.Message;
                    answerRp.DataSource = AskCenter.GetAskAnswer(0, "[AskId] = " + id, "ORDER BY [AddTime] ASC");
                    answerRp.DataBind();
                    this.DataBind();
                }
                else
                {
                    Response.Redirect("admin_ask.aspx");
                }
            }
        }

        #endregion

        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (this.Page.IsValid)
            {
                // The reply text is HTML-encoded before it is stored, so any markup a user types
                // is shown as literal text.
                AskAnswerInfo fp = new AskAnswerInfo
                {
                    AddUser = userid,
                    AddUserName = username,
                    AskId = id,
                    Attach = string.Empty,
                    Message = Server.HtmlEncode(msgtb.Text.Trim()),
                    IsAdmin = true,
                    IsRead = true
                };

                AskCenter fac = new AskCenter();

                // A positive return from CreateAskAnswer is treated as success; zero or a negative
                // value shows the failure message.
                if (fac.CreateAskAnswer(fp) > 0)
                {
                    OperateInfo1.SetInfo(string.Empty, "您的回复已成功提交！<br/>如果长时间没有响应，请<a href=\"ask_detail.aspx?id=" + id + "\">点此直接返回</a>。");
                }
                else
                {
                    OperateInfo1.SetInfo(string.Empty, "您的回复提交失败，请返回复试！<br/>如果长时间没有响应，请<a href=\"ask_detail.aspx?id=" + id + "\">点此直接返回</a>。");
                }
                MultiView1.ActiveViewIndex = 1;
                // RegisterStartupScript with true wraps the code in script tags and registers it
                // once under the "cback" key. It returns to this ask after 1000 ms.
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "cback", "setTimeout(\"location.href='ask_detail.aspx?id=" + id + "'\",1000);", true);
            }
        }
        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_ask.aspx");
        }
    }

}
