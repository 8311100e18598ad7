/*
 * Renders a div of links for a paged list. RenderContents clamps the page into 1..PageCount,
 * writes a record summary, then first/previous links, a window of numbered links and next/last
 * links. GetPageUrl builds each address from DefaultPage for page 1, then UrlPattern, then the
 * request's raw URL. The settings live in ViewState, so they survive postbacks without being set
 * again.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Symevik.Control
{
    /// <summary>
    /// Page links for a list. PageIndex is the 1-based page shown (0 counts as 1, the way pages pass
    /// SYMEVIKRequest.GetInt("page", 0)); RecoardCount the number of rows; PageSize the rows per page
    /// (12 unless set). The link of page n is UrlPattern with {0} replaced by n ("list.aspx?type=1&amp;page={0}"),
    /// page 1 links to DefaultPage when it is set; without UrlPattern the current URL with its "page"
    /// query value replaced is used.
    /// </summary>
    public class Pager : WebControl
    {
        /// <summary>
        /// Numbered links shown on each side of the current page; with 20 pages and page 10
        /// current, the links run from 6 to 14.
        /// </summary>
        private const int Around = 4;

        public Pager() : base(HtmlTextWriterTag.Div)
        {
        }

        /// <summary>
        /// Unset entries read as 1 here, 12, 0 and empty strings below; values out of range are
        /// clamped only when rendering.
        /// </summary>
        public int PageIndex
        {
            get { object o = ViewState["PageIndex"]; return o == null ? 1 : (int)o; }
            set { ViewState["PageIndex"] = value; }
        }

        public int PageSize
        {
            get { object o = ViewState["PageSize"]; return o == null ? 12 : (int)o; }
            set { ViewState["PageSize"] = value; }
        }

        public int RecoardCount
        {
            get { object o = ViewState["RecoardCount"]; return o == null ? 0 : (int)o; }
            set { ViewState["RecoardCount"] = value; }
        }

        public string UrlPattern
        {
            get { return (string)ViewState["UrlPattern"] ?? string.Empty; }
            set { ViewState["UrlPattern"] = value; }
        }

        public string DefaultPage
        {
            get { return (string)ViewState["DefaultPage"] ?? string.Empty; }
            set { ViewState["DefaultPage"] = value; }
        }

        /// <summary>Number of pages, at least 1.</summary>
        private int PageCount
        {
            get
            {
                // A PageSize of zero or less falls back to 12, so the division below is never by
                // zero.
                int size = PageSize > 0 ? PageSize : 12;
                // Ceiling division: 25 rows at 12 a page gives (25+11)/12 = 3 pages; 0 rows gives
                // 0, which is raised to 1 so the summary reads 1/1.
                int count = (RecoardCount + size - 1) / size;
                return count < 1 ? 1 : count;
            }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            if (CssClass == string.Empty)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "pager");
            }
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            int count = PageCount;
            // A PageIndex of 0 or less shows page 1, and one past the last page shows the last
            // page, so a stale page number still renders.
            int current = PageIndex < 1 ? 1 : PageIndex;
            if (current > count)
            {
                current = count;
            }

            writer.Write("<span class=\"pager_info\">共 " + RecoardCount + " 条记录 第 " + current + "/" + count + " 页</span> ");
            // With a single page only the summary is written, with no links.
            if (count <= 1)
            {
                return;
            }

            if (current > 1)
            {
                WriteLink(writer, 1, "首页");
                WriteLink(writer, current - 1, "上一页");
            }
            int start = Math.Max(1, current - Around);
            int end = Math.Min(count, current + Around);
            for (int i = start; i <= end; i++)
            {
                if (i == current)
                {
                    writer.Write("<span class=\"current\">" + i + "</span> ");
                }
                else
                {
                    WriteLink(writer, i, i.ToString());
                }
            }
            if (current < count)
            {
                WriteLink(writer, current + 1, "下一页");
                WriteLink(writer, count, "尾页");
            }
        }

        private void WriteLink(HtmlTextWriter writer, int page, string text)
        {
            writer.Write("<a href=\"" + HttpUtility.HtmlAttributeEncode(GetPageUrl(page)) + "\">" + text + "</a> ");
        }

        /// <summary>The URL of the given 1-based page.</summary>
        private string GetPageUrl(int page)
        {
            if (page == 1 && DefaultPage != string.Empty)
            {
                return DefaultPage;
            }
            if (UrlPattern != string.Empty)
            {
                return UrlPattern.Replace("{0}", page.ToString());
            }
            // Without a pattern, an existing page value is rewritten in place, keeping its ? or &.
            // Otherwise page is appended after ? or &, so list.aspx?type=1 becomes
            // list.aspx?type=1&page=3.
            string url = Context != null ? Context.Request.RawUrl : string.Empty;
            if (Regex.IsMatch(url, @"([?&])page=[^&#]*", RegexOptions.IgnoreCase))
            {
                return Regex.Replace(url, @"([?&])page=[^&#]*", "${1}page=" + page, RegexOptions.IgnoreCase);
            }
            return url + (url.IndexOf('?') >= 0 ? "&" : "?") + "page=" + page;
        }
    }
}
