// Stand-in for the FusionCharts server-side helper (FusionCharts.RenderChart), written from its callers
// src/manager/admin_main.aspx.cs and src/manager/statisitic/order_stats.aspx.cs. Both pages live under the
// namespace Symevik.WebSite.manager and import no chart namespace, so the class sits in that namespace.
// It returns the markup that embeds the chart movie with its data: a <div> holding an <object>/<embed>
// pair whose flashVars carry either the chart XML (dataXML) or the address of the data (dataURL).
using System.Text;
using System.Web;

namespace Symevik.WebSite.manager
{
    public static class FusionCharts
    {
        /// <summary>
        /// Builds the embed markup of one chart.
        /// </summary>
        /// <param name="chartSWF">Address of the chart movie, e.g. /include/FusionCharts/pie3d.swf.</param>
        /// <param name="strURL">Address the chart loads its XML from; used when strXML is empty.</param>
        /// <param name="strXML">The chart XML itself.</param>
        /// <param name="chartId">Id of the chart object; unique on the page.</param>
        /// <param name="chartWidth">Width in pixels.</param>
        /// <param name="chartHeight">Height in pixels.</param>
        /// <param name="debugMode">Whether the movie shows its debug window.</param>
        /// <param name="registerWithJS">Whether the movie registers itself with the page's script.</param>
        public static string RenderChart(string chartSWF, string strURL, string strXML, string chartId, string chartWidth, string chartHeight, bool debugMode, bool registerWithJS)
        {
            StringBuilder flashVars = new StringBuilder();
            flashVars.Append("&chartWidth=").Append(chartWidth);
            flashVars.Append("&chartHeight=").Append(chartHeight);
            flashVars.Append("&debugMode=").Append(debugMode ? "1" : "0");
            flashVars.Append("&registerWithJS=").Append(registerWithJS ? "1" : "0");
            flashVars.Append("&DOMId=").Append(chartId);
            if (string.IsNullOrEmpty(strXML))
            {
                flashVars.Append("&dataURL=").Append(HttpUtility.UrlEncode(strURL ?? string.Empty));
            }
            else
            {
                flashVars.Append("&dataXML=").Append(strXML);
            }

            string id = HttpUtility.HtmlAttributeEncode(chartId);
            string movie = HttpUtility.HtmlAttributeEncode(chartSWF);
            string width = HttpUtility.HtmlAttributeEncode(chartWidth);
            string height = HttpUtility.HtmlAttributeEncode(chartHeight);
            string vars = HttpUtility.HtmlAttributeEncode(flashVars.ToString());

            StringBuilder html = new StringBuilder();
            html.Append("<!-- START Code Block for Chart ").Append(id).Append(" -->");
            html.Append("<div id=\"").Append(id).Append("Div\" class=\"fusionchart\">");
            html.Append("<object classid=\"clsid:d27cdb6e-ae6d-11cf-96b8-444553540000\" codebase=\"http://fpdownload.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version=8,0,0,0\"");
            html.Append(" width=\"").Append(width).Append("\" height=\"").Append(height).Append("\" id=\"").Append(id).Append("\">");
            html.Append("<param name=\"allowScriptAccess\" value=\"always\" />");
            html.Append("<param name=\"movie\" value=\"").Append(movie).Append("\" />");
            html.Append("<param name=\"FlashVars\" value=\"").Append(vars).Append("\" />");
            html.Append("<param name=\"quality\" value=\"high\" />");
            html.Append("<param name=\"wmode\" value=\"opaque\" />");
            html.Append("<embed src=\"").Append(movie).Append("\" FlashVars=\"").Append(vars).Append("\" quality=\"high\" wmode=\"opaque\"");
            html.Append(" width=\"").Append(width).Append("\" height=\"").Append(height).Append("\" name=\"").Append(id).Append("\"");
            html.Append(" allowScriptAccess=\"always\" type=\"application/x-shockwave-flash\" pluginspage=\"http://www.macromedia.com/go/getflashplayer\" />");
            html.Append("</object>");
            html.Append("</div>");
            html.Append("<!-- END Code Block for Chart ").Append(id).Append(" -->");
            return html.ToString();
        }
    }
}
