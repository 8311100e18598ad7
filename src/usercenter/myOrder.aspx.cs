/*
 * Lists the current user's orders, with tab, date, order-number, status and ship-to filters that
 * all travel in the query string. Field initializers read the query, and Page_Load copies those
 * values into the search controls. OrderDataBind then queries with GetWhereStr's clause and
 * rebuilds the pager links from the controls through GetQuerystring. Search posts back only to
 * redirect with a new query string. Several display helpers compare against GetStatus's label
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Linq;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Control;


namespace Symevik.WebSite.usercenter
{
    public partial class myOrder : UserPage
    {
        /// <summary>
        /// 0 means all orders; 1 to 5 select the status tabs built in SetTabMenu.
        /// </summary>
        private int statusId = SYMEVIKRequest.GetInt("status", 0);
        private string orderNo = SYMEVIKRequest.GetString("on");
        private string date1 = SYMEVIKRequest.GetString("dt1");
        private string date2 = SYMEVIKRequest.GetString("dt2");
        private string shipto = Utils.CleanInput(SYMEVIKRequest.GetString("shipto"));
        /// <summary>
        /// 1 switches to the single all-orders tab and drops the StatusId 0 restriction in
        /// GetWhereStr.
        /// </summary>
        private int finish = SYMEVIKRequest.GetInt("finish", 0);
        protected StringBuilder tab = new StringBuilder();
        string whereStr = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            Title = "当前订单-" + pagetitle;
            // Runs before the postback check because tab is a new, empty builder on every request.
            SetTabMenu();
            if (!Page.IsPostBack)
            {
                if (finish == 0)
                {
                    // The script key is the same either way; the argument is the menu address that
                    // matches the finish flag.
                    ScriptManager.RegisterStartupScript(Page, this.GetType(), "cback", "setCurrent('myOrder.aspx');", true);   
                }
                else {
                    ScriptManager.RegisterStartupScript(Page, this.GetType(), "cback", "setCurrent('myOrder.aspx?finish=1');", true);
                }
                orderNotb.Text = orderNo;
                if (Utils.IsDateString(date1))
                {
                    starttimetb.Text = date1;
                }
                if (Utils.IsDateString(date2)) {
                    endtimetb.Text = date2;
                }
                // Selects the first item whose value equals statusId; if none matches, the list
                // keeps no selection.
                statusdpl.ClearSelection();
                foreach (System.Web.UI.WebControls.ListItem item in statusdpl.Items) {
                    if (item.Value == statusId.ToString())
                    {
                        item.Selected = true;
                        break;
                    }
                }
                shiptotb.Text = shipto;
                // Must run after the controls are filled, because GetQuerystring reads them to
                // build the pager links.
                OrderDataBind();
            }
        }

        private void SetTabMenu()
        {
            if (finish == 0)
            {
                tab.Append("<span");
                if (statusId == 0) { tab.Append(" class=\"current\""); }
                tab.Append("><a href=\"myOrder.aspx\">所有记录</a></span>");
                tab.Append("<span");
                if (statusId == 1) { tab.Append(" class=\"current\""); }
                tab.Append("><a href=\"myOrder.aspx?status=1\">未处理</a></span>");
                if (config.OrderProcessType == 1)
                {
                    tab.Append("<span");
                    if (statusId == 2) { tab.Append(" class=\"current\""); }
                    tab.Append("><a href=\"myOrder.aspx?status=2\">未付款</a></span>");
                }
                tab.Append("<span");
                if (statusId == 3) { tab.Append(" class=\"current\""); }
                tab.Append("><a href=\"myOrder.aspx?status=3\">打包中</a></span>");
                tab.Append("<span");
                if (statusId == 4) { tab.Append(" class=\"current\""); }
                tab.Append("><a href=\"myOrder.aspx?status=4\">已发出</a></span>");
                tab.Append("<span");
                if (statusId == 5) { tab.Append(" class=\"current\""); }
                tab.Append("><a href=\"myOrder.aspx?status=5\">已关闭</a></span>");
                // Column index 6 is hidden for the all and closed tabs and retitled for the
                // others, so the grid needs at least seven columns.
                switch (statusId)
                {
                    case 0:
                    case 5:
                        dataView.Columns[6].Visible = false;
                        break;
                    case 4:
                        dataView.Columns[6].HeaderText = "实扣金额";
                        break;
                    default:
                        dataView.Columns[6].HeaderText = " 预付金额";
                        break;
                }
            }
            else {
                tab.Append("<span class=\"current\"");
                tab.Append("><a href=\"myOrder.aspx?finish=1\">全部订单</a></span>");
            }
        }
        #region 成员方法
        /// <summary>
        /// Makes one OrderCenter query per call and sums the Weight of the order's goods. Items
        /// weighing 2 and 3 give "5", and an order with no goods gives "0".
        /// </summary>
        protected string GetWeight(object orderId) {
            IList<OrderGoodsInfo> og = OrderCenter.GetOrderGoods(0, "[OrderId] =" + orderId, string.Empty);
            if (og.Count > 0)
            {
                return og.Sum(p => p.Weight).ToString();
            }
            else {
                return "0";
            }
        }

        private void OrderDataBind()
        {
            whereStr = GetWhereStr();

            // The page size comes from the pager, and the index is the page value minus 1.
            dataView.DataSource = OrderCenter.GetOrder(SYMEVIKRequest.GetInt("page", 1) - 1, Pager1.PageSize, whereStr, "ORDER BY [OrderId] DESC");
            dataView.DataBind();
            // GetQuerystring always starts with ?status=, so appending &page={0} is valid. With
            // only status 3 set, the pattern is myOrder.aspx?status=3&page={0}.
            Pager1.DefaultPage = "myOrder.aspx" + GetQuerystring();
            Pager1.UrlPattern = Pager1.DefaultPage + "&page={0}";
            Pager1.RecoardCount = OrderCenter.GetOrderCount(whereStr);
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 0);
        }

        private string GetWhereStr()
        {
            StringBuilder sb = new StringBuilder("[ModelId] = 2 AND [UserId] = " + userid);

            // With finish 0, statuses other than 5 add StatusId 0, while status 5 adds StatusId 1
            // below. With finish 1, only status 5 restricts StatusId.
            if (finish == 0) {
                if (statusId != 5)
                {
                    sb.Append(" AND [StatusId] = 0 ");
                }
            }

            if (orderNo != string.Empty)
            {
                // The order number is cleaned and its quotes doubled before it goes inside the
                // LIKE pattern, so any part of the number matches.
                sb.Append(" AND [OrderNo] LIKE '%" + QuoteText(Utils.CleanInput(orderNo)) + "%' ");
            }

            // Empty or invalid dates add no bound; valid ones set inclusive lower and upper
            // limits.
            if (Utils.IsDateString(date1))
            {
                sb.Append(" AND [OrderTime] >= CAST('" + QuoteText(date1) + "' AS DATETIME) ");
            }
            if (Utils.IsDateString(date2)) {
                sb.Append(" AND [OrderTime] <= CAST('" + QuoteText(date2) + "' AS DATETIME) ");
            }
            // For status 1 with finish 0, the clause ends in AND [StatusId] = 0 AND
            // [PaymentStatus] = 99 AND [ShippingStatus] = 0. Status 0 adds nothing here.
            switch (statusId)
            {
                case 1:
                    sb.Append(" AND [PaymentStatus] = 99 AND [ShippingStatus] = 0 ");
                    break;
                case 2:
                    if (config.OrderProcessType == 1)
                    {
                        sb.Append(" AND [PaymentStatus] = 0 AND [ShippingStatus] = 2 ");
                    }
                    else {
                        sb.Append(" AND [PaymentStatus] = 1 AND [ShippingStatus] = 0 ");
                    }
                    break;
                case 3:
                    sb.Append(" AND [PaymentStatus] = 1 AND ([ShippingStatus] = 0 OR [ShippingStatus] = 2) ");
                    break;
                case 4:
                    sb.Append(" AND [PaymentStatus] = 1 AND ([ShippingStatus] = 1 OR [ShippingStatus] = 3) ");
                    break;
                case 5:
                    sb.Append(" AND [StatusId] = 1 ");
                    break;
            }
            if (shipto != string.Empty) {
                // Keeps orders that have at least one row in the delivery table whose ShipTo
                // contains the text.
                sb.Append(" AND [OrderId] IN (SELECT [OrderId] FROM [Symevik_Delivery] WHERE [ShipTo] LIKE '%" + QuoteText(shipto) + "%') ");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Doubles single quotes for use inside SQL string literals and turns null into empty, so
        /// a'b becomes a''b.
        /// </summary>
        private static string QuoteText(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Status "1", which GetStatus shows as closed, yields plain text; any other status links
        /// to the order detail page.
        /// </summary>
        protected string GetOrderLink(object orderId, object orderNo, object statusId) {
            if (statusId.ToString() == "1")
            {
                return orderNo.ToString();
            }
            else {
                return "<a href='../orderdetail.aspx?orderid=" + orderId + "' target=\"_blank\" title=\"点击查看详细\">" + orderNo + "</a>";
            }
        }
        /// <summary>
        /// Only orders that GetStatus reports as unprocessed or unpaid get an enabled box with id
        /// check{orderid}. The rest get a disabled dis{orderid} box, and both carry the id in rel.
        /// Renaming those labels in GetStatus changes this result.
        /// </summary>
        protected string CreateCheckBox(object orderid, object shipstatus, object paymentstatus, object statusId)
        {
            string checkstr = "";

            switch (GetStatus(shipstatus, paymentstatus, statusId))
            {
                case "未处理":
                case "未付款":
                    checkstr = "<input id='check" + orderid + "' rel='" + orderid + "' type=\"checkbox\" />";
                    break;
                default:
                    checkstr = "<input id='dis" + orderid + "' rel='" + orderid + "' type=\"checkbox\" disabled=\"disabled\" />";
                    break;
            }
            return checkstr;
        }

        /// <summary>
        /// The checks run in order. Status "2" or pay "1" gives nothing, and an unshipped order
        /// with shippingprice at or below 0 gives the edit link. Otherwise pay "0" gives the pay
        /// link. shippingprice is parsed with decimal.Parse only when ship is "0", and it must then
        /// be a decimal string.
        /// </summary>
        protected string GetOperator(object orderid, object ship, object pay, object status, object shippingprice)
        {
            if (status.ToString() == "2")
            {
                return "";
            }
            if (pay.ToString() == "1")
            {
                return "";
            }
            if (ship.ToString() == "0" && decimal.Parse(shippingprice.ToString()) <= 0)
            {
                return "<a href=\"addShipp.aspx?order=" + orderid + "\">修改</a>";
            }
            if (pay.ToString() == "0")
            {
                return "<a href=\"pay_order.aspx?order=" + orderid + "\">支付</a>";
            }
            return string.Empty;
        }

        /// <summary>
        /// Actions appear only for status "0". A paid order gets the confirm link if shipped and
        /// nothing otherwise. Unpaid adds the pay link, and unshipped with refund "0" adds the
        /// cancel link. With pay, ship and refund all "0", both links are joined and the last pipe
        /// is trimmed, which leaves a trailing space.
        /// </summary>
        protected string GetOperator(object orderid, object ship, object pay, object status, object shippingprice, object refund)
        {
            StringBuilder sb = new StringBuilder();
            if (status.ToString() == "0")
            {
                if (pay.ToString() == "1")
                {
                    if (ship.ToString() == "1")
                    {
                        return "<a href=\"confirmOrder.aspx?id=" + orderid + "\">确认收货</a>";
                    }
                    return "";
                }
                if (pay.ToString() == "0")
                {
                    sb.Append("<a href=\"pay_order.aspx?order=" + orderid + "\">支付</a> |");
                }
                if (ship.ToString() == "0" && status.ToString() == "0" && refund.ToString() == "0")
                {
                    sb.Append("<a href=\"#\" onclick=\"javascript:SetCancel(" + orderid + ")\">取消</a> |");
                }
            }
            return sb.ToString().TrimEnd('|');
        }

        protected string GetWeight(object weight, object ship, object pay, object status)
        {
            // The listed states always show the weight. The others, closed and unprocessed, show
            // "-" only when OrderProcessType is 1.
            switch (GetStatus(ship, pay, status))
            {
                case "已确认":
                case "已发货":
                case "部分发出":
                case "打包中":
                case "未付款":
                    return weight.ToString();
                default:
                    if (config.OrderProcessType == 1)
                    {
                        return "-";
                    }
                    else {
                        return weight.ToString();
                    }
            }
        }

        /// <summary>
        /// Status wins over payment: status 2 and 1 decide first, then pay 1 splits by ship value
        /// 1, 3 or other. Pay 99 is unprocessed, and every other pay value, including 0, is unpaid.
        /// For example, status 0, pay 1 and ship 3 give the partly-shipped label.
        /// </summary>
        protected string GetStatus(object ship, object pay, object status)
        {
            if (status.ToString() == "2")
            {
                return "已确认";
            }
            if (status.ToString() == "1")
            {
                return "已关闭";
            }

            if (pay.ToString() == "1")
            {
                if (ship.ToString() == "1")
                {
                    return "已发货";
                }
                else if (ship.ToString() == "3")
                {
                    return "部分发出";
                }
                else
                {
                    return "打包中";
                }
            }
             else if (pay.ToString() == "99")
            {
                return "未处理";
            }
            else
            {
                return "未付款";
            }
        }
        /// <summary>
        /// Built from the control values rather than the query fields. Dates pass through
        /// CleanInput even when they are not valid dates, which GetWhereStr then ignores, and
        /// ship-to is URL-encoded.
        /// </summary>
        private string GetQuerystring()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("?status=" + Utils.StrToInt(statusdpl.SelectedValue, 0));
            if (starttimetb.Text != string.Empty)
            {
                sb.Append("&dt1=" + Utils.CleanInput(starttimetb.Text.Trim()));
            }
            if (endtimetb.Text != string.Empty)
            {
                sb.Append("&dt2=" + Utils.CleanInput(endtimetb.Text.Trim()));
            }
            if (orderNotb.Text != string.Empty)
            {
                sb.Append("&on=" + Utils.CleanInput(orderNotb.Text.Trim()));
            }
            if (shiptotb.Text.Trim() != string.Empty)
            {
                sb.Append("&shipto=" + Server.UrlEncode(shiptotb.Text.Trim()));
            }
            if (finish == 1) {
                sb.Append("&finish=1");
            }
            return sb.ToString();
        }
        #endregion

        protected void searchbtn_Click(object sender, EventArgs e)
        {
            // The filters become query values for the next GET, where the field initializers read
            // them.
            Response.Redirect("myOrder.aspx" + GetQuerystring());
        }
        protected void allbtn_Click(object sender, EventArgs e) {
            // Drops every filter, including finish=1.
            Response.Redirect("myOrder.aspx");
        }

        protected void delbtn_Click(object sender, EventArgs e)
        {

            if (idstb.Value != string.Empty)
            {
                // Ids arrive as a comma list, and non-numeric or non-positive entries are skipped,
                // so "12,abc,0,15" cancels orders 12 and 15.
                string[] idAry = idstb.Value.Split(',');
                OrderCenter oc = new OrderCenter();
                foreach (string item in idAry)
                {
                    int id = Utils.StrToInt(item, 0);
                    if (id > 0)
                    {
                        oc.SetOrderCancel(id, userid, username);
                    }
                }
            }
            // Rebinds so the grid shows the cancelled orders' new state.
            OrderDataBind();
        }
    }
}
