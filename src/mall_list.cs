/*
 * Renders a page of external shop sites grouped by class. On the first request Page_Load takes the
 * title from the current category when catid is above 0 and uses a fixed title otherwise. It then
 * fills cntList with one heading per "shopsite" class, each followed by a list of that class's
 * linked logos and names. Postbacks leave cntList empty.
 */
using System;
using System.Linq;
using Symevik.Config;
using Symevik.Entity;
using Symevik.Common;
using Symevik.Core;
using System.Text;

namespace Symevik.WebSite
{
    public class mall_list : PageBase
    {
        int liststyle;                                                               // 分类模式 0:统一模式 1:列表模式(默认) 2:商城模式
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Symevik.WebSite.include.control.AparentControl1 AparentControl11;
        protected Symevik.WebSite.include.control.HeaderControl HeaderControl1;
        protected Symevik.WebSite.include.control.ShopSiteMenuControl ShopSiteMenuControl1;
        protected Symevik.WebSite.include.control.SideNavControl SideNavControl1;
        protected Symevik.WebSite.include.control.FooterControl FooterControl1;
        string whereStr = string.Empty;
        protected System.Text.StringBuilder cntList = new System.Text.StringBuilder();                 // StringBuilder内容

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (catid > 0)
                {
                    Title = categoryInfo.CategoryName + "-" + pagetitle;
                    liststyle = categoryInfo.ListStyle;
                }
                else
                {
                    Title = "海外购物-" + pagetitle;
                }

                CreateContentList();                 // 生成店铺列表
            }
        }

        /// <summary>
        /// 生成异业店铺列表
        /// </summary>
        void CreateContentList()
        {
            var ci = ClassCenter.GetClass(0, "shopsite");
            foreach (var c in ci)
            {
                cntList.Append("<h3 class=\"shop_tit\">" + c.ClassName + "</h3>");

                // The class id is an int joined into the filter text; sites come ordered by
                // SortId, then SiteId, both descending.
                var list = ShopSiteCenter.GetShopSite(0, "[ClassId] = " + c.ClassId, "ORDER BY [SortId] DESC,[SiteId] DESC");
                // A class with no sites still gets its heading, but no list or spacer.
                if (list.Count > 0)
                {
                    cntList.Append("<ul class=\"shop_list\">");
                    foreach (var ssi in list)
                    {
                        // Each site links its logo and its name to SiteUrl in a new tab, with
                        // Description as the image's alt text.
                        cntList.Append("<li><a class=\"shop_img\" href=\"" + ssi.SiteUrl + "\" target=\"_blank\"><img src=\"" + ssi.Logo + "\" alt=\"" + ssi.Description + "\" /></a>");
                        cntList.Append("<span><a href=\"" + ssi.SiteUrl + "\" target=\"_blank\">" + ssi.SiteName + "</a></span></li>");
                    }
                    cntList.Append("</ul>");
                    cntList.Append("<div class=\"blank10\"></div>");
                }
            }

        }
    }
}
