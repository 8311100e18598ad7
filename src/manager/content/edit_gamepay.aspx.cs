/*
 * Edits a game prepaid card entry that is stored as an article record. Only the title and the
 * priceList text come from the form, into Title and Message; every other field is given a fixed
 * value, including CategoryId -1, StatusId 99 and ModelId 93. An id in the query string loads the
 * entry on the first request, and addbtn_Click updates or creates it through Contents and then
 * shows the result view.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Symevik.Core;
using Symevik.Entity;
using Symevik.Common;
using Symevik.Config;


namespace Symevik.WebSite.manager.content
{
    public partial class edit_gamepay : AdminPage
    {
        /// <summary>
        /// Read from the query string with 0 as the default passed in; a value above 0 means an
        /// existing entry is edited.
        /// </summary>
        int cntid = SYMEVIKRequest.GetInt("id", 0);
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                //修改新闻
                if (cntid > 0)
                {
                    addbtn.Text = "更新";
                    ArticleInfo article = Contents.GetArticleById(cntid);
                    if (article != null)
                    {
                        titletb.Text = article.Title;
                        // The stored Message is shown exactly as saved. addbtn_Click stores the
                        // trimmed text without encoding or page tags.
                        priceList.Text = article.Message;
                    }
                    else
                    {
                        // An id that matches no record returns the user to the recharge list.
                        Response.Redirect("admin_recharge.aspx");//返回上页
                    }
                }
            }
            this.Page.DataBind();
        }
        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                // AddUserName comes from admininfo and AddUser is fixed at 1. The remaining
                // article fields are left empty or zero because this form does not show them.
                ArticleInfo article = new ArticleInfo
                {
                    CntId = SYMEVIKRequest.GetInt("id", 0),
                    AddTime = string.Empty,
                    Author = string.Empty,
                    CategoryId = -1,
                    StatusId = (byte)99,//状态
                    Description = string.Empty,
                    FullTitle = "",
                    Hits = 0,//访问量
                    Message = this.priceList.Text.Trim(),
                    ParentPath = "",
                    SourceUrl = string.Empty,
                    SourceWeb = string.Empty,
                    Title = titletb.Text.Trim(),
                    TypeId = 0,//正常
                    UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),//更新日期

                    AddUser = 1,
                    AddUserName = admininfo.AdminName,//作者
                    AllowReply =(byte)0,
                    AuthorEmail = string.Empty,

                    Elite = (byte)0,//是否推荐
                    ExtLink = string.Empty,
                    Favorites = 0,//收藏次数

                    GroupsView = string.Empty,//可以访问的组Id
                    MetaDesc = string.Empty,
                    MetaKey = string.Empty,

                    ModelId =(byte)93,

                    Password = string.Empty,//密码
                    ReadPoints = 0,//阅读点数
                    Replies = 0,//回复次数
                    Style = string.Empty,
                    Template = string.Empty,
                    TitleImage = string.Empty
                };

                Contents createcontent = new Contents();
                // An id above 0 updates the entry. On create, success depends on CreateArticle
                // returning a positive value.
                if (article.CntId > 0)
                {
                    createcontent.UpdateArticle(article);
                    OperateInfo1.SetInfo("", "网游点卡更新成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_recharge.aspx\">点此直接返回</a>。");
                }
                else
                {
                    if (createcontent.CreateArticle(article) > 0)
                    {
                        OperateInfo1.SetInfo("", "网游点卡添加成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_recharge.aspx\">点此直接返回</a>。");
                    }
                    else
                    {
                        OperateInfo1.SetInfo("", "网游点卡添加失败，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_recharge.aspx\">点此直接返回</a>。");
                    }
                }
                // The second view shows the message, and the script returns to the recharge list
                // after 2000 ms.
                MultiView1.ActiveViewIndex = 1;
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_recharge.aspx'\",2000);</script>");
            }
        }
        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_recharge.aspx");
        }
    }
}
