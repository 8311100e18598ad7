/*
 * Builds the site footer: on load it picks the bottom advertisement HTML, shows or hides the
 * nested link list according to ShowLink, and data-binds the page. GetBottomLink separately turns
 * the two-level majhelp menu into help-centre navigation HTML.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Common;

namespace Symevik.WebSite.include.control
{
    public partial class FooterControl : ControlBase
    {
        /// <summary>
        /// Defaults to false, so the link list stays hidden unless ShowLink is set to true before
        /// Page_Load runs.
        /// </summary>
        private bool _showLink;
        protected string bottomad = "";


        protected void Page_Load(object sender, EventArgs e)
        {
            // The category's own ad is used only when a category is present and its BottomAd is
            // non-empty; otherwise the site-wide config ad is used. Either one is HTML-decoded
            // before output.
            if (categoryInfo != null && categoryInfo.BottomAd != string.Empty)
                bottomad = Server.HtmlDecode(categoryInfo.BottomAd);
            else
                bottomad = Server.HtmlDecode(config.BottomAd);

            LinkControl1.Visible = _showLink;

            // Binds the whole page, not just this control, so binding expressions elsewhere on the
            // page are evaluated again too.
            Page.DataBind();
        }

        public bool ShowLink
        {
            set { _showLink = value; }
            get { return _showLink; }
        }

        //帮助中心底部导航
        protected string GetBottomLink()
        {
            StringBuilder sb = new StringBuilder();
            IList<MenuLink> mls = Category.GetBottomMenu(0, "majhelp");
            // Each top-level help category becomes a dl with class fore1, fore2 and so on by
            // position, and the first one also gets first; for example, i = 0 yields class="fore1
            // first".
            for (int i = 0; i < mls.Count; i++)
            {
                sb.Append("<dl class=\"fore" + (i + 1));
                if (i == 0)
                    sb.Append(" first");
                sb.Append("\">");
                sb.Append("<dt><b></b><strong>" + mls[i].CategoryName + "</strong></dt>");
                //取二级目录
                IList<MenuLink> subMenu = Category.GetBottomMenu(mls[i].CategoryId, "majhelp");
                // A dd block is written only when the category has children, so a childless
                // category renders just its heading.
                if (subMenu.Count > 0)
                {
                    sb.Append("<dd>");
                    foreach (MenuLink ml in subMenu)
                    {
                        sb.Append("<div class=\"item\"><a href=\"" + Category.GetHelpLink(ml) + "\"");
                        if (ml.NewWin)
                            sb.Append(" target=\"_blank\"");
                        sb.Append(">" + ml.CategoryName + "</a></div>");
                    }
                    sb.Append("</dd>");
                }
                sb.Append("</dl>");
            }
            return sb.ToString();
        }
    }
}
