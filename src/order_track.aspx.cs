/*
 * For each order number in the pipe-separated no query value, builds a heading and a div whose id
 * and rel carry the number and that holds placeholder text. The resulting HTML is kept in html,
 * and the page is data-bound on first load only.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Symevik.Core;
using Symevik.Common;
using System.Text;

namespace Symevik.WebSite
{
    public partial class order_track : PageBase
    {
        protected StringBuilder html = new StringBuilder();
        private string orderNo = SYMEVIKRequest.GetString("no");
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Title = "订单跟踪查询-" + pagetitle;
                // Example: 'A1||B2' splits into A1, an empty part and B2. The empty part is
                // skipped, so two blocks are built.
                string[] nlist = orderNo.Split('|');
                foreach (string ono in nlist)
                {
                    if (ono != string.Empty)
                    {                        
                        // Each number goes through Utils.CleanInput before it is put into the
                        // heading text and the id and rel attributes.
                        string no = Symevik.Common.Utils.CleanInput(ono);
                        html.Append("<h2>订单号：" + no + "</h2>\r\n");
                        html.Append("<div id=\"orderno-" + no + "\" rel=\"" + no + "\">载入中....</div>");
                    }
                }
                this.DataBind();
            }
        }
    }
}
