/*
 * Builds an HTML table of the deliveries of one order, found by the "orderno" query value. It
 * writes an empty body when the order number is missing or unknown. Each delivery row shows either
 * an entry area or the stored shipment, plus the address. A delivery without a number gets a
 * carrier select from GetShippingList, a number input and a button calling the client function
 * CreateDelivery. One with a number shows the carrier name, the number and a shipped label.
 * Element ids end in DeliveryId so client script can address each row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Entity;
using Symevik.Core;
using Symevik.Common;
using System.Text;

namespace Symevik.WebSite.manager.inc
{
    public class load_orderDelivery : AdminPage
    {
        private StringBuilder html = new StringBuilder();
        string orderNo = SYMEVIKRequest.GetString("orderno");
        protected void Page_Load(object sender, EventArgs e)
        {
            if (orderNo != String.Empty)
            {
                int oid = OrderCenter.GetOrderIdByOrderNo(orderNo);
                // A non-positive id means no order matched, and the table is not built at all.
                if (oid > 0)
                {
                    IList<DeliveryInfo> ltsDelivery = DeliveryCenter.GetDelivery(0, "[OrderId] = " + oid, "");
                    html.Append("<table class=\"orderItem\">");
                    foreach (DeliveryInfo deliveryItem in ltsDelivery)
                    {
                        html.Append("<tr>");
                        html.Append("<th>运单号：</th>");
                        // An empty DeliveryNo is what marks a delivery as not yet shipped; the
                        // same test picks the button cell further down.
                        if (deliveryItem.DeliveryNo == string.Empty)
                        {
                            // Ids follow the pattern no{id}, ship{id} and deliverNo{id}. For
                            // example, delivery 8 gets cell "no8", select "ship8" and input
                            // "deliverNo8".
                            html.Append("<td id=\"no" + deliveryItem.DeliveryId + "\">" + GetShippingList("ship" + deliveryItem.DeliveryId) + "<input type=\"text\" size=\"18\" id=\"deliverNo" + deliveryItem.DeliveryId + "\" /></td>");
                        }
                        else
                        {
                            html.Append("<td id=\"no" + deliveryItem.DeliveryId + "\">" + deliveryItem.ShippingName + " " + deliveryItem.DeliveryNo + "</td>");
                        }
                        html.Append("<th>收货地址：</th>");
                        // Country, province and city hold area ids resolved to names. The
                        // free-text address is HTML-encoded; the other values are written as
                        // returned.
                        html.Append("<td>" + AreaCenter.GetAreaName(deliveryItem.Country) + " " + AreaCenter.GetAreaName(deliveryItem.Province) + " " + AreaCenter.GetAreaName(deliveryItem.City) + " " + HttpUtility.HtmlEncode(deliveryItem.Address) + "</td>");
                        if (deliveryItem.DeliveryNo == string.Empty)
                        {
                            // The button id shipbtn{id} and cell id op{id} share the suffix so
                            // script can replace the cell once the delivery is created.
                            html.Append("<td id=\"op" + deliveryItem.DeliveryId + "\" style=\"text-align:center\"><input id=\"shipbtn" + deliveryItem.DeliveryId + "\" class=\"btn\" type=\"button\" value=\"生成\" onclick=\"CreateDelivery(" + deliveryItem.DeliveryId + ")\" />");
                        }
                        else
                        {
                            html.Append("<td id=\"op" + deliveryItem.DeliveryId + "\" style=\"text-align:center\">已发货");
                        }
                        html.Append("</td></tr>");
                    }
                    html.Append("</table>");
                }
            }
            Response.Write(html.ToString());
        }

        /// <summary>
        /// 获取发货绑定的物流表
        /// </summary>
        private string GetShippingList(string id)
        {
            IList<ShippingInfo> ltsShipping = new List<ShippingInfo>();
            if (ViewState["ship"] != null)
            {
                ltsShipping = (List<ShippingInfo>)ViewState["ship"];
            }
            else
            {
                ltsShipping = ShippingCenter.GetShipping();
                ViewState["ship"] = ltsShipping;
            }

            StringBuilder _str = new StringBuilder("<select id=\"" + id + "\" name=\"" + id + "\">\r\n");
            foreach (ShippingInfo sp in ltsShipping)
            {
                _str.Append("<option value=\"" + sp.ShippingId + "\">" + sp.ShippingName + "</option>");
            }
            _str.Append("</select>");

            return _str.ToString();
        }
    }
}
