/*
 * Writes an HTML fragment with one link per delivery of the order given by the id query value.
 * Only deliveries with a non-empty delivery number are listed, and each link opens the tracking
 * page in a new window. An id of 0 or less writes an empty response.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using System.Text;
using Symevik.Entity;
using Symevik.Core;
using Symevik.Common;

namespace Symevik.WebSite.tools
{
    public class get_deliveryNo : UserPage
    {
        private int orderId = SYMEVIKRequest.GetInt("id", 0);
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (orderId > 0)
                {
                    StringBuilder sbHtml = new StringBuilder();
                    // orderId is an int from GetInt, so it enters the filter string as digits.
                    IList<DeliveryInfo> dilist = DeliveryCenter.GetDelivery(0, "[OrderId] = " + orderId + " AND [DeliveryNo] != ''", "");
                    foreach (DeliveryInfo dinfo in dilist)
                    {
                        // The delivery number is URL-encoded for the query string and then
                        // attribute-encoded for the href. The shipping name and number in the link
                        // text are HTML-encoded.
                        sbHtml.Append("<a href=\"/check_delivery.aspx?no=" + HttpUtility.HtmlAttributeEncode(HttpUtility.UrlEncode(dinfo.DeliveryNo)) + "\" target=\"_blank\">" + HttpUtility.HtmlEncode(dinfo.ShippingName) + " " + HttpUtility.HtmlEncode(dinfo.DeliveryNo) + "</a>\r\n ");
                    }
                    Response.Write(sbHtml.ToString());
                }
                else
                {
                    Response.Write("");
                }
            }
        }
    }
}
