/*
 * Shows one article split into pages. It loads the article by the cntid parameter and picks the
 * page matching the page parameter from the pages Contents.GetPages builds from its message. It
 * also sets meta tags and titles and counts one view per session. A missing or unknown article id
 * redirects to the site's home URL.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Common;
namespace Symevik.WebSite
{
    /// <summary>
    /// 文章页
    /// </summary>
    public partial class article : PageBase
    {
        /// <summary>
        /// Both fields are read when the page object is built, before Page_Load runs; page defaults
        /// to 1 and is one-based.
        /// </summary>
        int id = SYMEVIKRequest.GetInt("cntid", 0);
        int page = SYMEVIKRequest.GetInt("page", 1);
        protected string content = string.Empty;
        protected string ptitle = string.Empty;
        protected ArticleInfo articleInfo;
        /// <summary>
        /// 当前页装载过程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                SetMetaKey(config.WebKey, categoryInfo.MetaKey);
                SetMetaDescription(config.WebDescription, categoryInfo.MetaDesc);
                SetMetaDate();
                SetMeta("author", "Fenvavex.Net");
                SetMeta("register", config.RegisterFor);
                if (id > 0)
                {
                    articleInfo = Contents.GetArticleById(id);
                    if (articleInfo != null)
                    {
                        Pager1.UrlPattern = "/article_" + id + "_{0}/";
                        Pager1.PageIndex = page;
                        Pager1.DefaultPage = "/article_" + id + "/";
                        //内容页标题
                        this.Title = articleInfo.Title + "-" + pagetitle;
                        //分页列表;
                        IList<PageInfo> pager = Contents.GetPages(SYMEVIKRequest.GetInt("cntid", 0), string.Empty, articleInfo.Message);
                        // PageInfo.PageIndex is zero-based, so page 2 selects the entry with
                        // PageIndex 1; a page number beyond the page count leaves content and
                        // ptitle empty.
                        if (page <= pager.Count)
                        {
                            this.content = Server.HtmlDecode(pager.Where(p => p.PageIndex == page - 1).First().PageContent);
                            //分页Title
                            this.ptitle = Server.HtmlDecode(pager.Where(p => p.PageIndex == page - 1).First().PageTitle);
                            // A page without its own title falls back to the article title.
                            if (ptitle == string.Empty) ptitle = articleInfo.Title;
                        }
                        //浏览数增加
                        if (Session["v" + articleInfo.CntId] == null)
                        {
                            // The session flag keyed by v plus the article id lets one session add
                            // at most one hit per article, however often it reloads or moves
                            // between pages.
                            Session["v" + articleInfo.CntId] = true;
                            Symevik.Core.Contents admin = new Symevik.Core.Contents();
                            admin.AddContentHits(articleInfo.CntId);
                        }
                        // Binding runs after content, ptitle and articleInfo are set, so the
                        // markup sees their final values.
                        Page.DataBind();
                    }
                    else Response.Redirect(config.WebUrl);
                }
                else Response.Redirect(config.WebUrl);

            }
        }
    }
}
