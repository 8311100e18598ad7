/*
 * Shows one order, taken from the orderid query value, for dispatch. On first load it binds the
 * order's receipts to cgv and builds one table row per delivery in the html buffer. A delivery
 * with StatusId 0 gets a generated delivery number, courier and partner drop-downs and buttons;
 * any other status shows the stored courier, number and partner as text. The drop-down sources are
 * cached in ViewState, so each is fetched once no matter how many rows need it. A missing or
 * unknown order id redirects to the order list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Text;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.manager.order
{
    public partial class send_order : AdminPage
    {

        /// <summary>
        /// Set only on the first load, before Page.DataBind; it stays null on postbacks.
        /// </summary>
        protected OrderInfo orderInfo;
        /// <summary>
        /// Read when the page object is built, falling back to 0; a value of 0 or less redirects to
        /// the order list.
        /// </summary>
        protected int orderId = SYMEVIKRequest.GetInt("orderid", 0);

        DeliveryCenter dc = new DeliveryCenter();


        /// <summary>
        /// Delivery rows built in Page_Load; empty on postbacks.
        /// </summary>
        protected StringBuilder html = new StringBuilder();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (orderId > 0)
                {
                    orderInfo = OrderCenter.GetOrderById(orderId);
                    if (orderInfo == null)
                    {
                        Response.Redirect("admin_order.aspx");
                        return;
                    }
                    // Filters on this order's id and orders the receipts by OrderGoodsId, newest
                    // first.
                    cgv.DataSource = OrderCenter.GetReceipt(0, 1000, "[OrderId] = " + orderId, "ORDER BY [OrderGoodsId] DESC");
                    cgv.DataBind();
                    IList<DeliveryInfo> dlist = DeliveryCenter.GetDelivery(0, "[OrderId] = " + orderId, "");
                    foreach (DeliveryInfo info in dlist)
                    {
                        html.Append("<tr>");
                        html.Append("<th>发货单号：</th>");
                        // StatusId 0 gets editable courier, number and partner inputs plus ship
                        // and print buttons; any other value gets read-only text.
                        if (info.StatusId == 0)
                        {
                            // An empty DeliveryNo is replaced by one generated from the member id.
                            // SetDeliveryNo below then writes the number back on every load,
                            // whether it was generated or not.
                            if (info.DeliveryNo == string.Empty)
                            {
                                info.DeliveryNo = DeliveryCenter.CreateDeliveryNo(info.UserId);
                            }
                            // Each element id carries DeliveryId so the rows' inputs can be told
                            // apart; for example, delivery 15 gets ship15, deliverNo15, partner15
                            // and partnerNo15.
                            html.Append("<td id=\"no" + info.DeliveryId + "\">" + GetShippingList("ship" + info.DeliveryId) + "<input type=\"text\" size=\"18\" id=\"deliverNo" + info.DeliveryId + "\" value=\"" + HttpUtility.HtmlEncode(info.DeliveryNo) + "\"  />");
                            // A result of zero or less from SetDeliveryNo appends a red warning
                            // after the input, and the number stays in the box for editing.
                            if (dc.SetDeliveryNo(info.DeliveryId, info.DeliveryNo) <= 0)
                            {
                                html.Append("<span class=\"red\">自动生成单号有重复，请手工设置！</span>");
                            }
                            // The partnerNo box starts hidden; the partner select's onchange calls
                            // checkPartnerNo with the select's own id.
                            html.Append("<br/>" + GetPartnerList("partner" + info.DeliveryId) + "<input type=\"text\" size=\"18\" id=\"partnerNo" + info.DeliveryId + "\" value=\"\" style=\"display:none\" />");
                            html.Append("</td>");
                        }
                        else
                        {
                            // Each stored value is HTML-encoded before it is appended; a partner
                            // is shown only when PartnerId is above 0.
                            html.Append("<td id=\"no" + info.DeliveryId + "\">" + HttpUtility.HtmlEncode(info.ShippingName) + "-" + HttpUtility.HtmlEncode(info.DeliveryNo));
                            if (info.PartnerId > 0)
                            {
                                html.Append("（合作商：" + HttpUtility.HtmlEncode(PartnerCenter.GetPartnerName(info.PartnerId)) + "-" + HttpUtility.HtmlEncode(info.PartnerNo) + "）");
                            }
                            html.Append("</td>");
                        }
                        html.Append("<th>收货地址：</th>");
                        // Country, province and city are converted to int area ids and shown by
                        // name.
                        html.Append("<td>" + HttpUtility.HtmlEncode(AreaCenter.GetAreaName(Convert.ToInt32(info.Country))) + " " + HttpUtility.HtmlEncode(AreaCenter.GetAreaName(Convert.ToInt32(info.Province))) + " " + HttpUtility.HtmlEncode(AreaCenter.GetAreaName(Convert.ToInt32(info.City))) + " " + HttpUtility.HtmlEncode(info.Address));
                        html.Append(" &nbsp; <a href=\"../shipping/edit_delivery.aspx?id=" + info.DeliveryId + "\" target=\"_blank\">运单详细</a>");
                        html.Append("</td>");
                        if (info.StatusId == 0)
                        {
                            html.Append("<td id=\"op" + info.DeliveryId + "\" style=\"text-align:center\"><input id=\"shipbtn" + info.DeliveryId + "\" type=\"button\" value=\"发货\" />");
                            html.Append("<input id=\"printbtn" + info.DeliveryId + "\" type=\"button\" value=\"打印运单\" />");
                        }
                        else
                        {
                            html.Append("<td id=\"op" + info.DeliveryId + "\" style=\"text-align:center\">已发货");
                            // Only these rows wire their print button inline, with
                            // printDelivery(orderId, deliveryId); the buttons on StatusId 0 rows
                            // carry ids only.
                            html.Append("<input id=\"ptn" + info.DeliveryId + "\" onclick=\"printDelivery(" + orderId + "," + info.DeliveryId + ")\" type=\"button\" value=\"打印运单\" />");
                        }
                        html.Append("</td></tr>");
                    }
                    // Runs last, after html, orderInfo and cgv are ready.
                    Page.DataBind();
                }
                else
                {
                    Response.Redirect("admin_order.aspx");
                }
            }
        }


        /// <summary>
        /// Joins each service as ItemValue-ItemName followed by non-breaking spaces; with no
        /// services it returns a fixed text.
        /// </summary>
        protected string ShowServiceList()
        {
            IList<BaseClass> service = OrderCenter.GetOrderService(orderId);
            if (service.Count > 0)
            {
                StringBuilder sss = new StringBuilder();
                foreach (BaseClass b in service)
                {
                    sss.Append("服务ID:" + b.ItemValue + "-" + b.ItemName + " &nbsp; ");
                }
                return sss.ToString();
            }
            return "无增值服务。";
        }

        /// <summary>
        /// Builds a select holding every courier, with ShippingId as option value and the given id
        /// as both id and name. The first call stores the list in ViewState["ship"], and later rows
        /// in the same request read it from there instead of querying again.
        /// </summary>
        private string GetShippingList(string id)
        {
            IList<ShippingInfo> shipping = new List<ShippingInfo>();
            if (ViewState["ship"] != null)
            {
                shipping = (List<ShippingInfo>)ViewState["ship"];
            }
            else
            {
                shipping = ShippingCenter.GetShipping();
                ViewState["ship"] = shipping;
            }
            StringBuilder ss = new StringBuilder("<select id=\"" + id + "\" name=\"" + id + "\">\r\n");
            foreach (ShippingInfo s in shipping)
            {
                ss.Append("<option value=\"" + s.ShippingId + "\">" + HttpUtility.HtmlEncode(s.ShippingName) + "</option>");
            }
            ss.Append("</select>");
            return ss.ToString();
        }

        /// <summary>
        /// Same caching, under ViewState["partner"]. Option 0 comes first, so a row left at it
        /// keeps the PartnerId 0 that dispatched rows treat as having no partner.
        /// </summary>
        private string GetPartnerList(string id)
        {
            IList<PartnerInfo> partners = new List<PartnerInfo>();
            if (ViewState["partner"] != null)
            {
                partners = (List<PartnerInfo>)ViewState["partner"];
            }
            else
            {
                partners = PartnerCenter.GetPartner(0, string.Empty, "ORDER BY [PartnerId] DESC");
                ViewState["partner"] = partners;
            }
            StringBuilder ss = new StringBuilder("<select id=\"" + id + "\" name=\"" + id + "\" onchange=\"checkPartnerNo('" + id + "')\">\r\n");
            ss.Append("<option value=\"0\">不使用第三方物流</option>");
            foreach (PartnerInfo s in partners)
            {
                ss.Append("<option value=\"" + s.PartnerId + "\">" + HttpUtility.HtmlEncode(s.PartnerName) + "</option>");
            }
            ss.Append("</select>");
            return ss.ToString();
        }
        /// <summary>
        /// Maps a ModelId to a bracketed label through the OrderType enum; any other value gives an
        /// empty string.
        /// </summary>
        protected string GetOrderType(int ModelId)
        {
            switch (ModelId)
            {
                case (int)Symevik.Common.EnumClass.OrderType.NORMAL:
                    return "[商品]";
                case (int)Symevik.Common.EnumClass.OrderType.BUY_FOR:
                    return "[代购]";
                case (int)Symevik.Common.EnumClass.OrderType.SHIPPING_FOR:
                    return "[代运]";
                default:
                    return string.Empty;
            }
        }


        protected void shippingbtn_Click(object sender, EventArgs e)
        {
        }
    }
}
