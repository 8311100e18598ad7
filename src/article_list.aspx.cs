/*
 * Builds the article list for a category as HTML. When catid is positive, it takes the category's
 * title, page size, static page URLs and list style, and builds a filter that also takes in
 * subcategories. CreateContentList then fetches one page of articles, newest first, and renders
 * them in one of two styles into cntList. The pager gets the total count for the same filter.
 * Without a category the filter is empty, the page size stays 12 and the plain style is used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Core;
using Symevik.Entity;
using System.Text;
using Symevik.Common;
namespace Symevik.WebSite
{
    /// <summary>
    /// 文章列表
    /// </summary>
    public partial class article_list : PageBase
    {
        /// <summary>
        /// Left empty, which means no filter, unless a category id is given.
        /// </summary>
        string whereStr = string.Empty;
        protected StringBuilder cntList = new StringBuilder();
        int pagesize = 12;
        /// <summary>
        /// Style 0 renders plain title rows and style 1 renders image items; any other value yields
        /// an empty list.
        /// </summary>
        int liststyle = 0;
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
                if (catid > 0)
                {
                    this.Title = categoryInfo.CategoryName + "-" + pagetitle;
                    // Matches the category itself plus any article whose ParentPath holds the id
                    // as a whole comma-separated item in the middle, at the start or at the end:
                    // for catid 5 it matches 1,5,9 and 5,9 and 1,5, but not 15,9 or 1,52.
                    whereStr += " [CategoryId] = " + catid + " OR  [ParentPath] LIKE '%," + catid + ",%' OR [ParentPath] LIKE '" + catid + ",%' OR [ParentPath] LIKE '%," + catid + "' ";
                    //列表页
                    pagesize = categoryInfo.PageSize;
                    Pager1.UrlPattern = "list_" + categoryInfo.StaticPath + "_{0}.shtml";
                    Pager1.DefaultPage = "list_" + categoryInfo.StaticPath + ".shtml";

                    liststyle = categoryInfo.ListStyle;

                }
                else this.Title = "新闻列表-" + pagetitle;
                // The listing must be built after the branch above, since it reads whereStr,
                // pagesize and liststyle.
                CreateContentList();
                Pager1.PageSize = pagesize;
                // The count uses the same filter as the listing, so the pager's page count agrees
                // with the rows shown.
                Pager1.RecoardCount = Contents.GetArticleCount(whereStr);
                // The pager gets the raw page parameter with 0 as its default, while the listing
                // below uses 1 as the default.
                Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 0);
            }
        }
        /// <summary>
        /// 创建列表
        /// </summary>
        private void CreateContentList()
        {
            // The one-based page parameter is turned zero-based here, so page 3 asks for the third
            // block of pagesize rows, newest id first.
            IList<ArticleInfo> article = Contents.GetArticle(SYMEVIKRequest.GetInt("page",1) - 1, pagesize, whereStr, "ORDER BY [CntId] DESC", true);
            cntList.Append("<ul class=\"cntList\">");
            switch (liststyle)
            {
                case 0:
                    for (int i = 0; i < article.Count; i++)
                    {
                        // Items are numbered item1, item2 and so on in display order.
                        cntList.Append("<li id=\"item" + (i+1) + "\"");                      
                        cntList.Append(">");
                        // Each link comes from AspxUrlRewriter using the article's model,
                        // category, id and external link; the date is shown as month-day, for
                        // example 03-07.
                        cntList.Append("<a href=\"" + Symevik.Core.Contents.AspxUrlRewriter(article[i].ModelId, article[i].CategoryId, article[i].CntId, 0, article[i].ExtLink) + "\" target=\"_blank\" title=\"" + article[i].Title + "\">" + article[i].Title + "</a>");
                        cntList.Append("<span class=\"more\">" + DateTime.Parse(article[i].AddTime).ToString("MM-dd") + "</span>");
                        cntList.Append("</li>");
                    }
                    break;
                case 1:
                    for (int i = 0; i < article.Count; i++)
                    {
                        cntList.Append("<li id=\"item" + (i + 1) + "\"");
                        cntList.Append(" class=\"imgItem\"");
                        cntList.Append(">");
                        cntList.Append("<div class=\"left aimg\">");
                        cntList.Append("<a href=\"" + Symevik.Core.Contents.AspxUrlRewriter(article[i].ModelId, article[i].CategoryId, article[i].CntId, 0, article[i].ExtLink) + "\" target=\"_blank\" title=\"" + article[i].Title + "\"><img src=\"");
                        // An empty TitleImage falls back to the placeholder image.
                        if (article[i].TitleImage != string.Empty)
                        { cntList.Append(article[i].TitleImage); }
                        else
                        { cntList.Append("/images/nophoto.jpg"); }
                        cntList.Append("\" alt=\"" + article[i].Title + "\" /></a>");
                        cntList.Append("</div><div class=\"right aitem\">");
                        cntList.Append("<h2><a href=\"" + Symevik.Core.Contents.AspxUrlRewriter(article[i].ModelId, article[i].CategoryId, article[i].CntId, 0, article[i].ExtLink) + "\" target=\"_blank\" title=\"" + article[i].Title + "\">" + article[i].Title + "</a></h2>");
                        // A non-empty description is shortened by Utils.GetSubString to a limit of
                        // 150 with an ellipsis; an empty one still produces an empty description
                        // div.
                        if (article[i].Description.Length > 0)
                        {cntList.Append("<div class=\"adesc\">" + Utils.GetSubString(article[i].Description, 150, "...") + "</div>"); } else { cntList.Append("<div class=\"adesc\">" + article[i].Description + "</div>"); }
                        cntList.Append("<a class=\"more_link\" href=\"" + Symevik.Core.Contents.AspxUrlRewriter(article[i].ModelId, article[i].CategoryId, article[i].CntId, 0, article[i].ExtLink) + "\" target=\"_blank\" title=\"" + article[i].Title + "\">点击获取更多 " + article[i].Title + " 详细说明...</a>");
                        cntList.Append("</div>");
                        cntList.Append("</li>");
                    }
                    break;
            }
            cntList.Append("</ul>");
        }
    }
}
