/*
 * Shows one page of a multi-page article chosen by the cntid query value. On first load it sets
 * meta tags from site and category settings and splits the article body into pages. It then picks
 * the page named by the page query value for the markup to bind, and counts at most one hit per
 * article per session. An absent id or an unknown article redirects to the configured site URL.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Core;
using Symevik.Common;
using Symevik.Entity;

namespace Symevik.WebSite
{
    public class test : PageBase
    {
        protected Symevik.WebSite.include.control.SideNavControl SideNavControl1;
        protected Symevik.Control.Pager Pager1;
        /// <summary>
        /// This is read when the page object is constructed, before Page_Load runs. It defaults to
        /// 0, which the id check below treats as no article.
        /// </summary>
        private int id = SYMEVIKRequest.GetInt("cntid", 0);
        /// <summary>
        /// The page number starts at 1, but the page list is numbered from 0, so page 1 is matched
        /// against PageIndex 0.
        /// </summary>
        private int page = SYMEVIKRequest.GetInt("page", 1);
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                base.SetMetaKey(config.WebKey, categoryInfo.MetaKey);
                base.SetMetaDescription(config.WebDescription, categoryInfo.MetaDesc);
                base.SetMetaDate();
                base.SetMeta("author", "SiteAuthor.example");
                base.SetMeta("register", config.RegisterFor);
                if (id > 0)
                {
                    articleInfo = Contents.GetArticleById(id);
                    if (articleInfo != null)
                    {
                        // With id 42, the pager builds links from /article_42_{0}/ and uses
                        // /article_42/ as its default page.
                        Pager1.UrlPattern = "/article_" + id + "_{0}/";
                        Pager1.PageIndex = page;
                        Pager1.DefaultPage = "/article_" + id + "/";
                        Page.Title = articleInfo.Title + "-" + pagetitle;
                        IList<PageInfo> pl = Contents.GetPages(SYMEVIKRequest.GetInt("cntid", 0), string.Empty, articleInfo.Message);
                        // A page number beyond the article's page count leaves content and ptitle
                        // at their empty defaults.
                        if (page <= pl.Count)
                        {
                            content = Server.HtmlDecode(pl.Where(p=>p.PageIndex == page - 1).First().PageContent);
                            ptitle = Server.HtmlDecode(pl.Where(p=>p.PageIndex == page - 1).First().PageTitle);
                            // A page with no title of its own falls back to the article title.
                            if (ptitle == string.Empty)
                            {
                                ptitle = articleInfo.Title;
                            }
                        }
                        // The session key is "v" plus the article id, such as "v42", so reloads
                        // within one session add no further hits.
                        if (Session["v" + articleInfo.CntId] == null)
                        {
                            Session["v" + articleInfo.CntId] = true;
                            Contents cnt = new Contents();
                            cnt.AddContentHits(articleInfo.CntId);
                        }
                        Page.DataBind();
                    }
                    else
                    {
                        Response.Redirect(config.WebUrl);
                    }
                }
                else
                {
                    Response.Redirect(config.WebUrl);
                }
            }
        }
        protected ArticleInfo articleInfo;
        protected string content = string.Empty;
        protected string ptitle = string.Empty;
    }
}
