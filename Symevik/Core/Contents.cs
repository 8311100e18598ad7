using System;
using Symevik.Common;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>
    /// The site's content ([Symevik_Content]): articles, products, promotions and the recharge/service items, one row
    /// each, told apart by ModelId. List calls take a 0-based page index and the caller's where / order fragments;
    /// their last argument <c>paged</c> false returns every matching row instead of one page.
    /// </summary>
    public class Contents
    {
        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

        private static string Table
        {
            get { return DbHelper.Table("Content"); }
        }

        private static List<T> Select<T>(int pageIndex, int pageSize, string where, string order, bool paged) where T : new()
        {
            if (string.IsNullOrEmpty(order) || order.Trim().Length == 0)
            {
                order = "ORDER BY [CntId] DESC";
            }
            if (paged)
            {
                return DbHelper.Page<T>("Content", pageIndex, pageSize, where, order);
            }
            return DbHelper.List<T>("SELECT * FROM " + Table + DbHelper.Where(where) + DbHelper.OrderBy(order));
        }

        private static T ById<T>(int cntId) where T : class, new()
        {
            return DbHelper.Single<T>("SELECT * FROM " + Table + " WHERE [CntId]=@p0", cntId);
        }

        #region reading

        /// <summary>Content rows read as articles (any model; the callers' condition picks it).</summary>
        public static IList<ArticleInfo> GetArticle(int pageIndex, int pageSize, string where, string order, bool paged)
        {
            return Select<ArticleInfo>(pageIndex, pageSize, where, order, paged);
        }

        public static int GetArticleCount(string where)
        {
            return DbHelper.Count("Content", where);
        }

        public static ArticleInfo GetArticleById(int cntId)
        {
            return ById<ArticleInfo>(cntId);
        }

        /// <summary>Products (ModelId 2) matching the caller's condition.</summary>
        public static IList<ProductInfo> GetProduct(int pageIndex, int pageSize, string where, string order, bool paged)
        {
            string w = DbHelper.Where(where);
            string cond = "[ModelId] = " + (int)ModelNumber.Product + (w.Length > 0 ? " AND (" + w.Substring(7) + ")" : string.Empty);
            return Select<ProductInfo>(pageIndex, pageSize, cond, order, paged);
        }

        public static ProductInfo GetProductById(int cntId)
        {
            return ById<ProductInfo>(cntId);
        }

        public static PromotionInfo GetPromotionById(int cntId)
        {
            return ById<PromotionInfo>(cntId);
        }

        /// <summary>The list columns of the content rows of any model, for the back-office grids.</summary>
        public static IList<ShortContent> GetContent(int pageIndex, int pageSize, string where, string order, bool paged)
        {
            return Select<ShortContent>(pageIndex, pageSize, where, order, paged);
        }

        /// <summary>The number of content rows matching the condition.</summary>
        public static int PageCount(string where)
        {
            return DbHelper.Count("Content", where);
        }

        /// <summary>The content row, or null.</summary>
        public static ContentInfo GetContentById(int cntId)
        {
            return ById<ContentInfo>(cntId);
        }

        /// <summary>The number of content rows filed in the category.</summary>
        public static int CurrentCategoryPageCount(int categoryId)
        {
            return DbHelper.Count("Content", "[CategoryId]=@p0", categoryId);
        }

        /// <summary>
        /// Splits an article body into its pages. The editor stores "[title=0]..[/title][title=1]..[/title][page=0]..[/page]
        /// [page=1]..[/page]"; a body without page marks is one page. Titles default to defaultTitle. Pieces stay as stored
        /// (HTML-encoded). There is always a page 0.
        /// </summary>
        public static IList<PageInfo> GetPages(int cntId, string defaultTitle, string message)
        {
            message = message ?? string.Empty;
            defaultTitle = defaultTitle ?? string.Empty;
            List<PageInfo> pages = new List<PageInfo>();
            Dictionary<int, string> titles = new Dictionary<int, string>();
            foreach (Match m in Regex.Matches(message, @"\[title=(\d+)\](.*?)\[/title\]", RegexOptions.Singleline))
            {
                titles[int.Parse(m.Groups[1].Value)] = m.Groups[2].Value;
            }
            foreach (Match m in Regex.Matches(message, @"\[page=(\d+)\](.*?)\[/page\]", RegexOptions.Singleline))
            {
                int index = int.Parse(m.Groups[1].Value);
                string title;
                pages.Add(new PageInfo
                {
                    CntId = cntId,
                    PageIndex = index,
                    PageTitle = titles.TryGetValue(index, out title) ? title : defaultTitle,
                    PageContent = m.Groups[2].Value
                });
            }
            if (pages.Count == 0)
            {
                string title;
                pages.Add(new PageInfo
                {
                    CntId = cntId,
                    PageIndex = 0,
                    PageTitle = titles.TryGetValue(0, out title) ? title : defaultTitle,
                    PageContent = Regex.Replace(message, @"\[title=\d+\].*?\[/title\]", string.Empty, RegexOptions.Singleline)
                });
            }
            pages.Sort((a, b) => a.PageIndex.CompareTo(b.PageIndex));
            return pages;
        }

        /// <summary>
        /// The address of a content item: its external link when it has one, else its article page (page &gt; 1 adds the page),
        /// "/article_12/" ("/article_12_2/") when IsRewriter is on.
        /// </summary>
        public static string AspxUrlRewriter(int modelId, int categoryId, int cntId, int page, string extLink)
        {
            if (!string.IsNullOrEmpty(extLink) && extLink.Trim().Length > 0)
            {
                return extLink.Trim();
            }
            if (Symevik.Config.GeneralConfigs.GetConfig().IsRewriter == 1)
            {
                // the short form UrlRewriter resolves
                return "/article_" + cntId + (page > 1 ? "_" + page : string.Empty) + "/";
            }
            string url = "/article.aspx?cntid=" + cntId;
            if (categoryId > 0)
            {
                url += "&catid=" + categoryId;
            }
            if (page > 1)
            {
                url += "&page=" + page;
            }
            return url;
        }

        #endregion

        #region writing

        /// <summary>A time as stored ("yyyy-MM-dd HH:mm:ss"); blank or unreadable text gives the fallback.</summary>
        private static string Time(string value, string fallback)
        {
            DateTime t;
            if (!string.IsNullOrEmpty(value) && DateTime.TryParse(value, out t))
            {
                return t.ToString(TimeFormat, CultureInfo.InvariantCulture);
            }
            return fallback;
        }

        private int Create(ContentInfo info)
        {
            string now = DateTime.Now.ToString(TimeFormat, CultureInfo.InvariantCulture);
            info.AddTime = Time(info.AddTime, now);
            info.UpTime = Time(info.UpTime, now);
            return DbHelper.Insert("Content", info, "CntId");
        }

        /// <summary>
        /// Writes the edited row. The counters (hits, replies, favorites) are the visitors' and stay as stored; a blank
        /// AddTime keeps the stored one.
        /// </summary>
        private void Update(ContentInfo info)
        {
            ContentInfo old = GetContentById(info.CntId);
            if (old == null)
            {
                return;
            }
            info.Hits = old.Hits;
            info.Replies = old.Replies;
            info.Favorites = old.Favorites;
            info.AddTime = Time(info.AddTime, old.AddTime);
            info.UpTime = Time(info.UpTime, DateTime.Now.ToString(TimeFormat, CultureInfo.InvariantCulture));
            DbHelper.Update("Content", info, "CntId");
        }

        public int CreateArticle(ArticleInfo info)
        {
            return Create(info);
        }

        public int CreateProduct(ProductInfo info)
        {
            return Create(info);
        }

        public int CreatePromotion(PromotionInfo info)
        {
            return Create(info);
        }

        public void UpdateArticle(ArticleInfo info)
        {
            Update(info);
        }

        public void UpdateProduct(ProductInfo info)
        {
            Update(info);
        }

        public void UpdatePromotion(PromotionInfo info)
        {
            Update(info);
        }

        /// <summary>Deletes the content rows of a comma-separated id list ("15,8"); parts that are not ids are skipped.</summary>
        public void DeleteContent(string ids)
        {
            string list = Utils.GetIdList(ids);
            if (list.Length > 0)
            {
                DbHelper.Execute("DELETE FROM " + Table + " WHERE [CntId] IN (" + list + ")");
            }
        }

        /// <summary>Counts one more view of the content.</summary>
        public void AddContentHits(int cntId)
        {
            DbHelper.Execute("UPDATE " + Table + " SET [Hits]=[Hits]+1 WHERE [CntId]=@p0", cntId);
        }

        #endregion
    }
}
