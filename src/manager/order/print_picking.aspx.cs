/*
 * Renders a picking list for the orders selected in the ids query parameter. Page_Load loads those
 * orders whose ShippingStatus is 0 or 2, highest OrderId first, into ioi, or writes a message and
 * ends the response when no ids are given. Each protected helper takes one order and returns an
 * HTML fragment for it: receipt lines with tracking, value, size and location, a service summary
 * with the remark, the value-added services, and the delivery addresses. Free text is HTML-encoded
 * before it is inserted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using Symevik.Entity;
using Symevik.Core;
using Symevik.Common;

namespace Symevik.WebSite.manager.order
{
    /// <summary>
    /// 打印拣货单
    /// </summary>
    public partial class print_picking : AdminPage
    {
        /// <summary>
        /// Comma-separated order IDs; when empty, no query runs.
        /// </summary>
        private string ids = SYMEVIKRequest.GetString("ids");
        protected IList<OrderInfo> ioi = new List<OrderInfo>();

        /// <summary>
        /// 页面装载事件
        /// </summary>
        /// <param name="sender">装载对象</param>
        /// <param name="e">引发事件参数</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (ids != string.Empty)
                {
                    // Only orders with ShippingStatus 0 or 2 are listed, so a selected order in
                    // any other state is left out without notice.
                    ioi = OrderCenter.GetOrder(0, "[OrderId] IN (" + Utils.GetIdList(ids) + ") AND ([ShippingStatus] = 0 OR [ShippingStatus] = 2)", "ORDER BY [OrderId] DESC");
                }
                else
                {
                    // Without a selection the page writes only a message.
                    Response.Clear();
                    Response.Write("对不起，请选择要打印的订单！");
                    Response.Close();
                    Response.End();
                }
            }
        }

        /// <summary>
        /// 获取订单商品信息
        /// </summary>
        /// <returns>获取订单商品信息</returns>
        protected string GetOrderGoodsInfo(int orderId)
        {
            // Receipt rows for the order in OrderGoodsId order; each becomes a block of rows in
            // one table, and an order with none gives an empty table.
            IList<ReceiptInfo> list = OrderCenter.GetReceipt(0, "[OrderId] =" + orderId, "ORDER BY [OrderGoodsId] ASC");
            StringBuilder goodsInfo = new StringBuilder();
            goodsInfo.Append("<table class=\"og_table\">");
            foreach (ReceiptInfo item in list)
            {
                goodsInfo.Append("<tr><th>物流单号</th>");
                goodsInfo.Append("<td>" + HttpUtility.HtmlEncode(item.ShippingName) + " " + HttpUtility.HtmlEncode(item.ShippingOrder) + "</td>");
                goodsInfo.Append("</tr>");
                goodsInfo.Append("<tr><th>商品信息</th>");
                // Value is the adjusted price times the quantity, e.g. 12.50 x 2 gives 25.00,
                // followed by the stored weight.
                goodsInfo.Append("<td>" + HttpUtility.HtmlEncode(item.GoodsName) + " 价值：" + item.ItemAdjustedPrice * (decimal)item.Quantity + "/重量：" + item.Weight + "</td>");
                goodsInfo.Append("</tr>");
                // The purchase row appears only when both Saler and SalerNumber are non-empty.
                if (item.Saler != string.Empty && item.SalerNumber != string.Empty)
                {
                    goodsInfo.Append("<tr><th>购物信息</th>");
                    goodsInfo.Append("<td>" + HttpUtility.HtmlEncode(item.Saler) + " " + HttpUtility.HtmlEncode(item.SalerNumber) + "</td>");
                    goodsInfo.Append("</tr>");
                }

                // The size row appears when Length, Weight or Height is above zero and prints
                // Length*Width*Height.
                if (item.Length > 0 || item.Weight > 0 || item.Height > 0)
                {
                    goodsInfo.Append("<tr><th>入库尺寸</th>");
                    goodsInfo.Append("<td>" + item.Length + "*" + item.Width + "*" + item.Height + "</td>");
                    goodsInfo.Append("</tr>");
                }

                if (item.Location != string.Empty)
                {
                    goodsInfo.Append("<tr><th>仓位</th>");
                    goodsInfo.Append("<td>" + HttpUtility.HtmlEncode(item.Location) + "</td>");
                    goodsInfo.Append("</tr>");
                }

                goodsInfo.Append("<tr><th>会员描述</th>");
                goodsInfo.Append("<td>");
                goodsInfo.Append(HttpUtility.HtmlEncode(item.Attribute));
                goodsInfo.Append("</td>");
                goodsInfo.Append("</tr>");
            }
            goodsInfo.Append("</table>");
            return goodsInfo.ToString();
        }

        /// <summary>
        /// 获取订单操作信息
        /// </summary>
        /// <param name="orderInfo">订单信息</param>
        /// <returns>获取订单操作信息</returns>
        protected string ShowOrderOperateInfo(OrderInfo orderInfo)
        {
            StringBuilder html = new StringBuilder("<b>");
            // ServiceType 0 is labelled basic with no box count; any other value is advanced and
            // shows the Cargobox count when above 1, or one box otherwise, including 0.
            if (orderInfo.ServiceType == 0)
            {
                html.Append("基本服务</b>");
            }
            else
            {
                html.Append("高级服务</b>");
                if (orderInfo.Cargobox > 1)
                {
                    html.Append("（分为" + orderInfo.Cargobox + "箱）");
                }
                else
                {
                    html.Append("（合为1箱）");
                }
            }

            //引用发票
            if (orderInfo.NeedInvoice == 1)
            {
                html.Append("，取出发票");
            }

            // The member's remark goes on its own line after the service text.
            if (orderInfo.Remark != string.Empty)
            {
                html.Append("<br/>会员备注：" + HttpUtility.HtmlEncode(orderInfo.Remark));
            }
            return html.ToString();
        }

        /// <summary>
        /// 显示订单增值服务
        /// </summary>
        /// <param name="orderId">订单ID</param>
        /// <returns>订单增值服务</returns>
        protected string ShowServiceList(int orderId)
        {
            IList<Symevik.Entity.BaseClass> list = OrderCenter.GetOrderService(orderId);
            // An order without services gets a fixed sentence instead of an empty string.
            if (list.Count > 0)
            {
                StringBuilder service = new StringBuilder();
                foreach (Symevik.Entity.BaseClass item in list)
                {
                    service.Append("服务ID:" + HttpUtility.HtmlEncode(item.ItemValue) + "-" + HttpUtility.HtmlEncode(item.ItemName) + " &nbsp; ");
                }
                return service.ToString();
            }
            else
            {
                return "无增值服务。";
            }
        }

        /// <summary>
        /// 显示配送信息
        /// </summary>
        /// <param name="orderId">订单ID</param>
        /// <returns>配送信息</returns>
        protected string ShowShippingInfo(int orderId)
        {
            // One block of rows per delivery record of the order, ordered by DeliveryId.
            IList<DeliveryInfo> list = DeliveryCenter.GetDelivery(0, "[OrderId] = " + orderId, "ORDER BY [DeliveryId] ASC");
            StringBuilder str = new StringBuilder("<table class=\"og_table\">");
            foreach (DeliveryInfo item in list)
            {
                str.Append("<tr><th>收货人</th>");
                str.Append("<td>" + HttpUtility.HtmlEncode(item.ShipTo) + "</td>");
                str.Append("</tr>");
                str.Append("<tr><th>收货地址</th>");
                // The address is the country, province and city names from AreaCenter run
                // together, then the encoded street address after a space.
                str.Append("<td>" + AreaCenter.GetAreaName((int)item.Country) + AreaCenter.GetAreaName((int)item.Province) + AreaCenter.GetAreaName((int)item.City) + " " + HttpUtility.HtmlEncode(item.Address) + "</td>");
                str.Append("</tr>");
                str.Append("<tr><th>邮编</th>");
                str.Append("<td>" + HttpUtility.HtmlEncode(item.Zipcode) + "</td>");
                str.Append("</tr>");
                str.Append("<tr><th>联系电话</th>");
                str.Append("<td>" + HttpUtility.HtmlEncode(item.Tel));
                // Mobile is appended after a slash only when present.
                if (item.Mobile != string.Empty)
                {
                    str.Append("/" + HttpUtility.HtmlEncode(item.Mobile));
                }
                str.Append("</td>");
                str.Append("</tr>");
            }
            str.Append("</table>");
            return str.ToString();
        }
    }
}
