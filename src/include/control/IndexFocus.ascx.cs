/*
 * Renders a focus slideshow as two lists built from the same focus-ad query. One holds linked
 * images and the other holds slide numbers, and num records how many slides were written.
 */
using System;
using System.Text;
using Symevik.Core;

namespace Symevik.WebSite.include.control
{
    public partial class IndexFocus : System.Web.UI.UserControl
    {
        protected StringBuilder html = new StringBuilder();
        /// <summary>
        /// Starts at 5 but is overwritten with the real count, so an empty result leaves 0.
        /// </summary>
        protected int num = 5;


        protected void Page_Load(object sender, EventArgs e)
        {
            System.Collections.Generic.IList<Symevik.Entity.FocusAd> fs = FocusAds.GetFocusAd(0, 1, 5);
            html.Append("<ul class=\"slider\" id=\"idSlider\">\r\n");
            for (int i = 0; i < fs.Count; i++)
            {
                html.Append("<li><a href=\"" + fs[i].LinkUrl + "\" target=\"_blank\"><img src=\"" + fs[i].ImgUrl + "\" alt=\"\" /></a></li>\r\n");
            }
            html.Append("</ul>\r\n");

            html.Append("<ul class=\"num\" id=\"idNum\">\r\n");
            // Numbers run from 1 to Count, one per slide, keeping both lists the same length.
            for (int i = 0; i < fs.Count; i++)
            {
                html.Append("<li>" + (i + 1) + "</li>\r\n");
            }
            html.Append("</ul>");

            num = fs.Count;
        }
    }
}
