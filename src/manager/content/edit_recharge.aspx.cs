/*
 * Backs an admin form that creates or edits one article record holding only a title and a
 * rich-text message; its status messages call the record a recharge type. The "id" query value is
 * read once into cntid. On the first request with a positive id, Page_Load fills the form from
 * Contents.GetArticleById, or returns to admin_recharge.aspx when no record exists. addbtn_Click
 * builds a full ArticleInfo from the two inputs plus fixed defaults, then updates when the id is
 * positive and creates otherwise. Afterwards it shows the result view and redirects to the list by
 * script after two seconds.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Entity;
using Symevik.Core;
using Symevik.Common;
using Symevik.Config;

namespace Symevik.WebSite.manager.content
{
    public partial class edit_recharge : AdminPage
    {
        /// <summary>
        /// Set when the page object is built; the fallback 0 means a new article is being created.
        /// </summary>
        private int cntid = SYMEVIKRequest.GetInt("id", 0);

        protected void Page_Load(object sender, EventArgs e)
        {
            // Loading only on the first request keeps postbacks from replacing the user's edits
            // with the stored values.
            if (!Page.IsPostBack && cntid > 0)
            {
                addbtn.Text = "更新";
                ArticleInfo model = Contents.GetArticleById(cntid);
                if (model != null)
                {
                    titletb.Text = model.Title;
                    // The stored message is HTML-encoded by addbtn_Click, so it is decoded here to
                    // give the editor real markup.
                    contenttb.Value = Server.HtmlDecode(model.Message);
                }
                else
                {
                    // An unknown id leaves the page, so no empty form can later post an update
                    // against that id.
                    Response.Redirect("admin_recharge.aspx");
                }
            }
            Page.DataBind();
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                ArticleInfo article = new ArticleInfo();
                // Taken from the query string again; it matches cntid for the same request.
                article.CntId = SYMEVIKRequest.GetInt("id", 0);
                article.AddTime = string.Empty;
                article.Author = string.Empty;
                article.CategoryId = -1;
                article.StatusId = (byte)CntStatu.Publish;
                article.Description = string.Empty;
                article.FullTitle = "";
                article.Hits = 0;
                // Encoded on save and decoded in Page_Load, so a round trip through the editor
                // keeps the markup unchanged.
                article.Message = Server.HtmlEncode(contenttb.Value);
                article.ParentPath = "";
                article.SourceUrl = string.Empty;
                article.SourceWeb = string.Empty;
                article.Title = titletb.Text.Trim();
                article.TypeId = 0;
                // Local server time as text, in year-month-day 24-hour form.
                article.UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                article.AddUser = 1;
                article.AddUserName = admininfo.AdminName;
                article.AllowReply = (byte)Switch.OFF;
                article.AuthorEmail = string.Empty; ;
                article.Elite = (byte)Switch.OFF;
                article.ExtLink = string.Empty; ;
                article.Favorites = 0;
                article.GroupsView = string.Empty;
                article.MetaDesc = string.Empty;
                article.MetaKey = string.Empty;
                article.ModelId = (byte)90;
                article.Password = string.Empty;
                article.ReadPoints = 0;
                article.Replies = 0;
                article.Style = string.Empty;
                article.Template = string.Empty;
                article.TitleImage = string.Empty;

                Contents cntbll = new Contents();
                // Positive id means update of that article; 0 means create.
                if (article.CntId > 0)
                {
                    cntbll.UpdateArticle(article);
                    OperateInfo1.SetInfo("", "充值类型更新成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_recharge.aspx\">点此直接返回</a>。");
                }
                else
                {
                    // CreateArticle must return a value above 0 for the success message; any other
                    // value reports failure.
                    if (cntbll.CreateArticle(article) > 0)
                    {
                        OperateInfo1.SetInfo("", "充值类型添加成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_recharge.aspx\">点此直接返回</a>。");
                    }
                    else
                        OperateInfo1.SetInfo("", "充值类型添加失败，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_recharge.aspx\">点此直接返回</a>。");
                }
                // Switches to View2, where OperateInfo1 shows the outcome in place of the form.
                MultiView1.ActiveViewIndex = 1;
                // Client-side return to the list after 2000 ms, so the message stays visible
                // briefly.
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_recharge.aspx'\",2000);</script>");
            }
        }

        protected void backbtn_Click(object sender, EventArgs e)
        {
            // Leaves the form without saving.
            Response.Redirect("admin_recharge.aspx");
        }
    }
}
