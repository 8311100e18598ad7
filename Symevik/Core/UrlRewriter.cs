using System;
using System.Text.RegularExpressions;
using System.Web;

namespace Symevik.Core
{
    /// <summary>
    /// Resolves the site's short addresses (registered in Web.config): "/article_12/" and "/article_12_2/" (article 12,
    /// page 2) go to article.aspx, "/list_news.shtml" and "/list_news_2.shtml" (the site channel whose StaticPath is
    /// "news", page 2) to article_list.aspx. The article and list pagers always print these forms; with IsRewriter on,
    /// Contents.AspxUrlRewriter and Category.AspxUrlRewriter print them for the links too. Other addresses pass unchanged.
    /// </summary>
    public class UrlRewriter : IHttpModule
    {
        private static readonly Regex ArticleUrl = new Regex(@"^/article_(\d+)(?:_(\d+))?/(?:_default\.aspx)?$", RegexOptions.IgnoreCase);
        private static readonly Regex ListUrl = new Regex(@"^/list_([^/]+)\.shtml$", RegexOptions.IgnoreCase);
        private static readonly Regex PagedName = new Regex(@"^(.+)_(\d+)$");

        public void Init(HttpApplication context)
        {
            context.BeginRequest += OnBeginRequest;
        }

        public void Dispose()
        {
        }

        private static void OnBeginRequest(object sender, EventArgs e)
        {
            HttpContext context = ((HttpApplication)sender).Context;
            string target = MapShortUrl(context.Request.Path) ?? FolderDefault(context);
            if (target == null)
            {
                return;
            }
            int q = target.IndexOf('?');
            string query = target.Substring(q + 1);
            string own = context.Request.Url.Query;
            if (own.Length > 1)
            {
                query += "&" + own.Substring(1);
            }
            context.RewritePath(target.Substring(0, q), string.Empty, query);
        }

        /// <summary>
        /// The page a request names when its file is spelled in another case ("admin_Prepaid.aspx" for admin_prepaid.aspx,
        /// as some of the pages' redirects write it; file names are case-sensitive here), and for a folder address
        /// ("/usercenter/", which nginx hands on as "/usercenter/_default.aspx") the folder's default.aspx when it has no
        /// _default.aspx; null when the file exists or nothing matches.
        /// </summary>
        private static string FolderDefault(HttpContext context)
        {
            string path = context.Request.Path;
            string file = context.Server.MapPath(path);
            string dir = System.IO.Path.GetDirectoryName(file);
            if (System.IO.File.Exists(file) || !System.IO.Directory.Exists(dir))
            {
                return null;
            }
            string name = System.IO.Path.GetFileName(file);
            if (string.Equals(name, "_default.aspx", StringComparison.OrdinalIgnoreCase))
            {
                name = "default.aspx";
            }
            foreach (string found in System.IO.Directory.GetFiles(dir))
            {
                if (string.Equals(System.IO.Path.GetFileName(found), name, StringComparison.OrdinalIgnoreCase))
                {
                    return path.Substring(0, path.LastIndexOf('/') + 1) + System.IO.Path.GetFileName(found) + "?";
                }
            }
            return null;
        }

        /// <summary>
        /// The page address ("/article.aspx?cntid=12&amp;page=2") of a short address, or null when path is none. A list name
        /// that is not a StaticPath as a whole is read as "&lt;path&gt;_&lt;page&gt;".
        /// </summary>
        public static string MapShortUrl(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            Match m = ArticleUrl.Match(path);
            if (m.Success)
            {
                return "/article.aspx?cntid=" + m.Groups[1].Value + (m.Groups[2].Success ? "&page=" + m.Groups[2].Value : string.Empty);
            }
            m = ListUrl.Match(path);
            if (!m.Success)
            {
                return null;
            }
            string name = m.Groups[1].Value;
            string page = null;
            int catid = Category.GetCategoryId(name, "majcms");
            if (catid <= 0)
            {
                Match p = PagedName.Match(name);
                if (!p.Success)
                {
                    return null;
                }
                catid = Category.GetCategoryId(p.Groups[1].Value, "majcms");
                page = p.Groups[2].Value;
            }
            if (catid <= 0)
            {
                return null;
            }
            return "/article_list.aspx?catid=" + catid + (page != null ? "&page=" + page : string.Empty);
        }
    }
}
