/*
 * Lists the current user's forecast shipping receipts and filters them by status tab, shipping
 * order number, date range, goods name and warehouse. The filter values come from the query string
 * into fields when the page object is built. On first load, Page_Load fills the warehouse dropdown
 * and copies those values back into the search controls. OrderLoad then builds one WHERE string
 * from the fields and binds a page of twelve rows together with the pager. Searching does not
 * filter in place: searchbtn_Click rebuilds a query string from the controls and redirects, so the
 * next request carries the filters. The protected helpers format grid columns during binding.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using Symevik.Common;
using Symevik.Config;
using Symevik.Entity;
using Symevik.Core;

namespace Symevik.WebSite.usercenter
{
    public partial class myReceipt : UserPage
    {
        /// <summary>
        /// These are read when the page object is created, so every request, postbacks included,
        /// filters by the URL and not by what the controls currently hold.
        /// </summary>
        string shippingOrderNo = SYMEVIKRequest.GetString("no");
        string start = SYMEVIKRequest.GetString("start");
        string end = SYMEVIKRequest.GetString("end");
        string goodsName = SYMEVIKRequest.GetString("goods");
        /// <summary>
        /// A value of 0 (also the default when the parameter is absent) adds no status filter; 1 to
        /// 5 match the tabs in SetTabMenu and the cases in GetWhereStr.
        /// </summary>
        int statusId = SYMEVIKRequest.GetInt("status", 0);
        /// <summary>
        /// A value of 0 means any warehouse and matches the "0" value of the placeholder item that
        /// WarehouseLoad adds.
        /// </summary>
        int houseId = SYMEVIKRequest.GetInt("hid", 0);
        /// <summary>
        /// SetTabMenu fills this, and it is protected so the markup can write it out.
        /// </summary>
        protected System.Text.StringBuilder tab = new System.Text.StringBuilder();
        #region 页面初始化
        protected void Page_Load(object sender, EventArgs e)
        {
            Title = "我的预报运单-" + pagetitle;
            // The controls are filled only on the first request; on postback they keep their view
            // state, and only the event handlers reload the grid.
            if (!Page.IsPostBack)
            {
                // This must run before the warehouse selection loop below, because that loop
                // searches the items added here.
                WarehouseLoad();
                shippingNotb.Text = Symevik.Common.Utils.CleanInput(shippingOrderNo);
                if (Symevik.Common.Utils.IsDateString(start)) starttimetb.Text = start;
                if (Symevik.Common.Utils.IsDateString(end)) endtimetb.Text = end;
                
                // Clearing first leaves at most one item selected; if no value matches statusId,
                // nothing is selected and the dropdown shows its first item.
                statusdpl.ClearSelection();
                foreach (ListItem item in statusdpl.Items)
                {
                    if (item.Value == statusId.ToString())
                    {
                        item.Selected = true;
                        break;
                    }
                }
                // No ClearSelection is needed here because WarehouseLoad has already cleared this
                // list.
                foreach (ListItem item in warehousedpl.Items)
                {
                    if (item.Value == houseId.ToString())
                    {
                        item.Selected = true;
                        break;
                    }
                }
                // GetQuerystring URL-encodes the goods parameter, so it is decoded here before
                // display.
                goodsNametb.Text = Utils.CleanInput(Server.UrlDecode(goodsName));
                OrderLoad();
            }
            // This runs on every request; tab belongs to this page instance, so the markup is
            // built once per request.
            SetTabMenu();
            // Evaluates the page's binding expressions, such as the tab markup, on every request.
            Page.DataBind();
        }
        /// <summary>
        /// Emits one span for each status 0 to 5 and gives class current to the one equal to
        /// statusId, so a statusId outside 0..5 marks none. Each link carries only the status, so
        /// clicking a tab drops the other filters.
        /// </summary>
        private void SetTabMenu()
        {
            tab.Append("<span");
            if (statusId == 0) { tab.Append(" class=\"current\""); }
            tab.Append("><a href=\"myReceipt.aspx\">所有记录</a></span>");

            tab.Append("<span");
            if (statusId == 1) { tab.Append(" class=\"current\""); }
            tab.Append("><a href=\"myReceipt.aspx?status=1\">未到货</a></span>");

            tab.Append("<span");
            if (statusId == 2) { tab.Append(" class=\"current\""); }
            tab.Append("><a href=\"myReceipt.aspx?status=2\">已入库</a></span>");

            tab.Append("<span");
            if (statusId == 3) { tab.Append(" class=\"current\""); }
            tab.Append("><a href=\"myReceipt.aspx?status=3\">等待发出</a></span>");

            tab.Append("<span");
            if (statusId == 4) { tab.Append(" class=\"current\""); }
            tab.Append("><a href=\"myReceipt.aspx?status=4\">历史预报</a></span>");

            tab.Append("<span");
            if (statusId == 5) { tab.Append(" class=\"current\""); }
            tab.Append("><a href=\"myReceipt.aspx?status=5\">问题件</a></span>");
        }
        /// <summary>
        /// For rows whose isShipped is "0", returns the whole days elapsed since custodialTime. For
        /// example, a time 3.5 days ago gives "3天", and a time earlier today or in the future gives
        /// "1天". Shipped rows and an empty time give "--". A non-empty value that DateTime.Parse
        /// cannot read throws.
        /// </summary>
        protected string GetStorageDays(object custodialTime, object isShipped)
        {
            if (isShipped.ToString() == "0")
            {
                if (custodialTime.ToString() != string.Empty)
                {
                    int days = (DateTime.Now - DateTime.Parse(custodialTime.ToString())).Days;
                    if (days <= 0) return "1天";
                    return days.ToString() + "天";
                }
                return "--";
            }
            return "--";
        }
        private void WarehouseLoad()
        {
            // Warehouses marked default come first, then higher HouseId values.
            IList<WarehouseInfo> warehouseList = WarehouseCenter.GetWarehouse(0, string.Empty, "ORDER BY [IsDefault] DESC,[HouseId] DESC");
            warehousedpl.Items.Clear();
            // The placeholder's value "0" maps to houseId 0, meaning no warehouse filter, and
            // GetQuerystring skips index 0.
            warehousedpl.Items.Add(new ListItem("请选择", "0"));
            foreach (WarehouseInfo w in warehouseList)
            {
                warehousedpl.Items.Add(new ListItem(w.HouseName, w.HouseId.ToString()));
            }
            warehousedpl.ClearSelection();
        }
        private void OrderLoad()
        {
            // The same WHERE string feeds both the row query and the count, so the pager total
            // matches the listed rows.
            string where = GetWhereStr();
             // The URL page number is 1-based and becomes a 0-based index here: page 3 asks for
             // index 2 at 12 rows per page. Unshipped rows sort first, then newer OrderGoodsId.
             cgv.DataSource = OrderCenter.GetReceipt(SYMEVIKRequest.GetInt("page", 1) - 1, 12, where, "ORDER BY [IsShipped] ASC,[OrderGoodsId] DESC");
            cgv.DataBind();
            // Pager links come from the control values, which were just copied from the query, so
            // paging keeps the filters, e.g. "myReceipt.aspx?status=2&hid=5&page={0}".
            Pager1.DefaultPage = GetQuerystring();
            Pager1.UrlPattern = Pager1.DefaultPage + "&page={0}";
            Pager1.RecoardCount = OrderCenter.GetReceiptCount(where);
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 1);
            // Hides the delete area when the filter matches no rows.
            if (Pager1.RecoardCount == 0) delDIV.Visible = false;
        }
        /// <summary>
        /// Starts from ModelId 2 and the current user, then ANDs the status condition and each
        /// filter that is present. For example, status 2 with hid 5 adds OrderId -1, EnumId &gt; 0,
        /// confirmed, unshipped, not cancelled, and EnumId = 5.
        /// </summary>
        private string GetWhereStr()
        {
            // 用户编号
            StringBuilder strWhere = new StringBuilder(" [ModelId] = 2 AND [UserId] = " + userid);
            //状态参数
            switch (this.statusId)
            {
                case 1://未到货
                    strWhere.Append(" AND [OrderId] = -1 AND [IsConfirmed] = 0 AND [IsShipped] = 0 AND [IsCenceled] = 0 ");
                    break;
                case 2://已入库
                    strWhere.Append(" AND [OrderId] = -1 AND [EnumId] > 0 AND [IsConfirmed] = 1 AND [IsShipped] = 0 AND [IsCenceled] = 0 ");
                    break;
                case 3://等待发货
                    strWhere.Append(" AND [EnumId] > 0 AND [IsConfirmed] = 1 AND [OrderId] > -1 AND ([IsShipped] = 0 OR  [IsShipped] = 2) AND [IsCenceled] = 0 ");
                    break;
                case 4://历史
                    // The OR sits inside one parenthesis so the user clause still applies; a
                    // cancelled item is listed here whatever its OrderId or shipping state.
                    strWhere.Append(" AND ([OrderId] > -1 AND ([IsShipped] = 1 OR  [IsShipped] = 3 ) OR [IsCenceled] = 1)");
                    break;
                case 5://问题件
                    // Problem items need IsProblem 1 and OrderId at most 0; cancel and shipping
                    // flags are not tested.
                    strWhere.Append(" AND [OrderId] <= 0 AND [IsProblem] = 1");
                    break;
                default:
                    break;
            }
            if (this.shippingOrderNo != string.Empty)
            {
                strWhere.Append(" AND [ShippingOrder] LIKE '%" + Utils.CleanInput(this.shippingOrderNo) + "%' ");
            }
            // A date bound is appended only after IsDateString accepts it; both bounds are
            // inclusive.
            if (this.start != string.Empty && Utils.IsDateString(this.start))
            {
                strWhere.Append(" AND CAST([PreAddTime]  AS DATETIME) >= CAST('" + this.start + "' AS DATETIME)");
            }
            if (this.end != string.Empty && Utils.IsDateString(this.end))
            {
                strWhere.Append(" AND CAST([PreAddTime]  AS DATETIME) <= CAST('" + this.end + "' AS DATETIME)");
            }
            if (this.goodsName != string.Empty)
            {
                strWhere.Append(" AND [GoodsName] LIKE '%" + Utils.CleanInput(Server.UrlDecode(goodsName)) + "%' ");
            }
            // The warehouse filter uses EnumId, the same column the status cases require to be
            // above 0.
            if (houseId > 0)
            {
                strWhere.Append(" AND [EnumId] = " + houseId);
            }
            return strWhere.ToString();
        }
        #endregion
        /// <summary>
        /// 根据订单信息获取订单状态
        /// </summary>
        /// <returns>订单状态</returns>
        protected string GetStatus(object orderId, object confirm, object isship, object iscancled,object isFinished,object isProblem,object enumid)
        {
            // Checks run in this order: an unfinished item with a problem flag shows as a problem;
            // isFinished 0 or 1 then goes through the cancel, order and ship checks; any other
            // isFinished value also shows as a problem. Non-numeric arguments count as 0. Example:
            // isFinished 0, isProblem 0, iscancled 0, orderId 15, isship 2 gives "等待发出".
            if ((Utils.StrToInt(isFinished, 0) == 0) && (Utils.StrToInt(isProblem, 0) > 0))
            {
                return "<span  style=\"color:#f60\">问题件</span>";
            }
            switch (Utils.StrToInt(isFinished, 0))
            {
                case 0:
                case 1:
                    // Cancel codes 1 and 3 get their own labels; any other code, 2 included, falls
                    // through to the order-based status.
                    switch (Utils.StrToInt(iscancled, 0))
                    {
                        case 1:
                            return "已退货";
                        case 3:
                            return "已销毁";
                        default:
                            // An orderId above 0 chooses between shipped (isship 1 or 3) and
                            // waiting. Otherwise, confirm above 0 gives the highlighted in-stock
                            // label, and 0 gives not arrived.
                            if (Utils.StrToInt(orderId,0) > 0)
                            {
                                switch (Utils.StrToInt(isship, 0))
                                {
                                    case 1:
                                    case 3:
                                        return "已发出";
                                   
                                    default:
                                        return "等待发出";
                                }
                            }
                            else
                            {
                                if (Utils.StrToInt(confirm, 0) > 0) return "<span  style=\"color:#f00\">已入库</span>";
                                return "未到货";
                            }
                    }
                default:
                    return "<span  style=\"color:#f60\">问题件</span>";
                    
            }
        }
        //删除操作
        protected void delbtn_Click(object sender, EventArgs e)
        {
            // idstb holds the selected ids as one string and passes it to DeletePreOrderGoods as
            // is; when it is empty, nothing is deleted but the grid still reloads.
            if (idstb.Value != string.Empty)
            {
                OrderCenter oc = new OrderCenter();
                oc.DeletePreOrderGoods(idstb.Value);
            }
            // Reloads with the filters read from the URL fields.
            OrderLoad();
        }
        //时间截取
        protected string GetTime(object time)
        {
            DateTime dt;
            // A value that does not parse is returned unchanged instead of throwing.
            return DateTime.TryParse(time.ToString(), out dt) ? dt.ToString("yyyy-MM-dd") : time.ToString();
        }
        /// <summary>
        /// 获取链接参数
        /// </summary>
        /// <returns>带参数的链接</returns>
        private string GetQuerystring()
        {
            StringBuilder strurl = new StringBuilder();
            
            // The status comes from the dropdown, and a non-numeric value becomes 0. Each later
            // filter is appended, trimmed, only when present.
            strurl.Append("myReceipt.aspx?status=" + Utils.StrToInt(statusdpl.SelectedValue, 0));
            if (starttimetb.Text != string.Empty && Utils.IsDateString(starttimetb.Text.Trim()))
            {
                strurl.Append("&start=" + starttimetb.Text.Trim());
            }
            if (endtimetb.Text != string.Empty && Utils.IsDateString(endtimetb.Text.Trim()))
            {
                strurl.Append("&end=" + endtimetb.Text.Trim());
            }
            if (shippingNotb.Text != string.Empty)
            {
                strurl.Append("&no=" + Utils.CleanInput(shippingNotb.Text.Trim()));
            }

            if (goodsNametb.Text.Trim() != string.Empty)
            {
                // Encoded here and decoded by Server.UrlDecode when read back.
                strurl.Append("&goods=" + Server.UrlEncode(goodsNametb.Text.Trim()));
            }
            // Index 0 is the placeholder, so no hid is written for it.
            if (warehousedpl.SelectedIndex > 0)
            {
                strurl.Append("&hid=" + warehousedpl.SelectedValue);
            }
            return strurl.ToString();
        }
        protected string ShowCustodialFee(object custodialFee, object houseId)
        {
            // Puts the warehouse's currency code in front of the fee rounded to two decimals, e.g.
            // code "USD" and 3.456 give "USD3.46". decimal.Parse throws for an empty or
            // non-numeric fee.
            return (WarehouseCenter.GetCurrencyCodeByHouseId(Utils.StrToInt(houseId, 0))).Trim() + Math.Round(decimal.Parse(custodialFee.ToString()), 2).ToString();
        }
        protected void searchbtn_Click(object sender, EventArgs e)
        {
            // The redirect turns the postback into a GET, so the fields read from the URL pick up
            // the new filters.
            Response.Redirect(GetQuerystring());
        }
        protected void allbtn_Click(object sender, EventArgs e)
        {
            // Drops every query parameter, which resets all filters.
            Response.Redirect("myReceipt.aspx");
        }
    }
}
