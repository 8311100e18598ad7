/*
 * Renders a heading and a placeholder block for each number in the no parameter, which may list
 * several numbers separated by |. Type 0 treats them as waybill numbers and any other type as
 * order numbers, each with its own heading text and id prefix. The HTML is bound to the page
 * through html.
 */
using System;
using System.Data;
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
    /// 查询快递运单跟踪
    /// </summary>
    public partial class check_delivery : PageBase
    {
        protected StringBuilder html = new StringBuilder();
        string deliveryNo = SYMEVIKRequest.GetString("no");
        protected int type = SYMEVIKRequest.GetInt("type", 0);
        /// <summary>
        /// 当前页装载过程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                this.Title = "运单跟踪查询-" + pagetitle;

                // Empty pieces are skipped below, so A1||B2| yields only A1 and B2.
                string[] noList = deliveryNo.Split('|');
                if (type == 0)
                {
                    foreach (string no in noList)
                    {
                        if (no != string.Empty)
                        {

                            // The number is HTML-encoded once, and that encoded form is used in
                            // the heading, the id and the rel attribute.
                            string htmlNo = HttpUtility.HtmlEncode(no);
                            html.Append("<h2>运单号：" + htmlNo + "</h2>\r\n");
                            html.Append("<div id=\"o-" + htmlNo + "\" rel=\"" + htmlNo + "\">载入中....</div>");
                        }
                    }
                }
                else
                {
                    foreach (string no in noList)
                    {
                        if (no != string.Empty)
                        {

                            string htmlNo = HttpUtility.HtmlEncode(no);
                            html.Append("<h2>订单号：" + htmlNo + "</h2>\r\n");
                            html.Append("<div id=\"orderno-" + htmlNo + "\" rel=\"" + htmlNo + "\">载入中....</div>");
                        }
                    }
                }
                // Binding runs after html is complete, so the markup receives every block.
                this.DataBind();
            }
        }

    }
}
