/*
 * Renders the admin order list: filters arrive in the query string, are copied into the search
 * controls on first load, and are then turned into a SQL where clause that drives the grid, the
 * weight total, the record count and the pager. Search redirects to a URL built from the current
 * controls, so a filtered view is always a plain GET. Grid rows are turned into status text and
 * action links per order. Button handlers delete, mark as shipped with optional SMS or mail
 * notices, or export shipping addresses to an Excel file, and each reload reuses the same
 * where-clause builder.
 */
using System;
using System.Text;
using System.Data;
using System.Web.UI.WebControls;
using Symevik.Common;
using Symevik.Entity;
using Symevik.Core;
using Symevik.Config;


namespace Symevik.WebSite.manager.order
{
    public partial class admin_order : AdminPage
    {
        protected string NextStatus = string.Empty;
        /// <summary>
        /// Filled by OrderLoad with the total from OrderCenter.GetWeight for the same where clause
        /// that selects the listed orders.
        /// </summary>
        protected decimal weight = 0;

        /// <summary>
        /// Query-string filters are read once, when the page object is built. Integer filters
        /// default to -1, which matches no dropdown value, so that dropdown is left with no
        /// selection. printStatus, refund, storageNo, deliveryNo and shipto are read straight from
        /// these fields by CreateWhereStr, not from their controls, so on a postback they still
        /// follow the URL.
        /// </summary>
        private string orderno = SYMEVIKRequest.GetString("no");
        private int pay = SYMEVIKRequest.GetInt("pay", -1);
        private int ship = SYMEVIKRequest.GetInt("ship", -1);
        private int statusId = SYMEVIKRequest.GetInt("statusid", -1);
        private int refund = SYMEVIKRequest.GetInt("refund", -1);
        private int shippingid = SYMEVIKRequest.GetInt("sid", 0);
        private string shippingOrder = SYMEVIKRequest.GetString("od");
        private string user = SYMEVIKRequest.GetString("user");
        private string time1 = SYMEVIKRequest.GetString("time1");
        private string time2 = SYMEVIKRequest.GetString("time2");
        private int printStatus = SYMEVIKRequest.GetInt("ps", -1);
        private string storageNo = SYMEVIKRequest.GetString("sn");
        private string deliveryNo = SYMEVIKRequest.GetString("dn");
        private string shipto = SYMEVIKRequest.GetString("st");

        private string querystr = "admin_receiptGoods.aspx?statusid=" + SYMEVIKRequest.GetInt("statusid", 0) + "&page={0}";

        /// <summary>
        /// 邮件接口
        /// </summary>
        private MailCenter mc = new MailCenter();
        /// <summary>
        /// 短信接口
        /// </summary>
        private SMSCenter sc = new SMSCenter();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Control state is restored from the query string only on the first GET. Postbacks
            // keep the view state, so OrderLoad in the button handlers rebuilds the same filter.
            if (!IsPostBack)
            {
                string registr = "000";
                try
                {
                    VerifyService.verifySoapClient service = new VerifyService.verifySoapClient();
                    // The key is the first 8 characters of an MD5 over config.PasswordKey plus the
                    // current time to the second. It is used to encode the host URL and is sent
                    // along with the encoded values.
                    string randomKey = Utils.GetSubString(Utils.MD5(config.PasswordKey + DateTime.Now.ToString("yyyyMMddHHmmss")), 8, "");
                    registr = service.CheckSN(DES.Encode(config.SN, Utils.MD5("http://" + SYMEVIKRequest.GetHost() + config.RegistKey)), DES.Encode("http://" + SYMEVIKRequest.GetHost(), randomKey), randomKey);
                }
                catch { registr = "001"; }

                // The filter controls and list are set up only when the verification result
                // differs from "000". Otherwise a fixed message is written and the response ends.
                if (registr != "000")
                {
                    ShippingLoad();
                    // Text filters are URL-decoded because GetQuerystring appends them to the
                    // redirect URL without encoding them.
                    ordernotb.Text = Server.UrlDecode(orderno);
                    paystatusdpl.ClearSelection();
                    // Each dropdown is matched by value, and the loop stops at the first match.
                    // For example, ?pay=1 selects the item whose value is "1". CreateWhereStr
                    // treats index 0 as "no filter".
                    foreach (ListItem item in paystatusdpl.Items)
                    {
                        if (item.Value == pay.ToString())
                        {
                            item.Selected = true;
                            break;
                        }
                    }
                    shippingeddpl.ClearSelection();
                    foreach (ListItem item in shippingeddpl.Items)
                    {
                        if (item.Value == ship.ToString())
                        {
                            item.Selected = true;
                            break;
                        }
                    }
                    statusdpl.ClearSelection();
                    foreach (ListItem item in statusdpl.Items)
                    {
                        if (item.Value == statusId.ToString())
                        {
                            item.Selected = true;
                            break;
                        }
                    }
                    // ShippingLoad must run first, because it fills shippingdpl, which this loop
                    // searches.
                    shippingdpl.ClearSelection();
                    foreach (ListItem item in shippingdpl.Items)
                    {
                        if (item.Value == shippingid.ToString())
                        {
                            item.Selected = true;
                            break;
                        }
                    }
                    printStatusdpl.ClearSelection();
                    foreach (ListItem item in printStatusdpl.Items)
                    {
                        if (item.Value == printStatus.ToString())
                        {
                            item.Selected = true;
                            break;
                        }
                    }
                    shippingOrdertb.Text = Server.UrlDecode(shippingOrder);
                    usernametb.Text = Server.UrlDecode(user);
                    starttb.Text = Server.UrlDecode(time1);
                    endtb.Text = Server.UrlDecode(time2);
                    storageNotb.Text = storageNo;
                    deliveryNotb.Text = deliveryNo;
                    shipTotb.Text = shipto;
                    OrderLoad();
                }
                else
                {
                    Response.Clear();
                    Response.Write("对不起，未能正确检测到您的授权信息，如果您的网站已获得授权，请保持使用您获得授权的主域名来使用管理后台。如有问题请与我们联系。");
                    Response.End(); Response.Close();
                }
            }
            // The delete button is shown only to the founder account. This check runs on every
            // request, postbacks included.
            if (adminId == BaseConfigs.GetFounderUid)
            {
                delbtn.Visible = true;
            }
            else
            {
                delbtn.Visible = false;
            }
            // Binds the whole page on every request so that markup expressions such as weight are
            // evaluated.
            this.Page.DataBind();
        }

        /// <summary>
        /// Called from grid markup with raw column values. When needInsurance is "1", the insured
        /// amount is formatted with two decimals and the currency name appended, so 12.5 with
        /// currency "X" becomes "12.50X". Otherwise it returns "0.0" with no currency.
        /// </summary>
        protected string GetInsurance(object needInsurance, object insurance, object currencyName)
        {
            if (needInsurance.ToString() == "1")
            {
                return decimal.Parse(insurance.ToString()).ToString("N2") + currencyName;
            }
            else
            {
                return "0.0";
            }
        }
    
        /// <summary>
        /// 绑定配送方式
        /// </summary>
        private void ShippingLoad()
        {
            System.Collections.Generic.IList<Symevik.Entity.ShippingInfo> li = ShippingCenter.GetShipping();
            shippingdpl.Items.Clear();
            // The "any" entry with value "0" stays at index 0, so a SelectedIndex greater than 0
            // in CreateWhereStr and GetQuerystring means a real shipping method was chosen.
            shippingdpl.Items.Add(new ListItem("不限", "0"));
            foreach (ShippingInfo item in li)
            {
                shippingdpl.Items.Add(new ListItem(item.ShippingName, item.ShippingId.ToString()));
            }
            shippingdpl.ClearSelection();
        }

        /// <summary>
        /// 订单列表绑定
        /// </summary>
        private void OrderLoad()
        {
            string strWhere = CreateWhereStr();
            // The URL page number is 1-based, and GetOrder receives it minus one. For example,
            // page=3 fetches index 2 with 12 rows, newest OrderId first. With no page parameter,
            // GetOrder gets index 0 and the pager index is 0.
            cgv.DataSource = OrderCenter.GetOrder(SYMEVIKRequest.GetInt("page", 1) - 1, 12, strWhere, "ORDER BY [OrderId] DESC");
            cgv.DataBind();
            weight = OrderCenter.GetWeight(strWhere);

            string querystring = GetQuerystring();

            // The pager links carry the current filters, so moving between pages keeps the search.
            // The page size of 12 here must match the 12 passed to GetOrder.
            Pager1.UrlPattern = "admin_order.aspx" + querystring + "&page={0}";
            Pager1.DefaultPage = "admin_order.aspx" + querystring;
            // The count uses the same where clause as the list, so the page count matches the
            // filtered rows.
            this.Pager1.RecoardCount = OrderCenter.GetOrderCount(strWhere);
            Pager1.PageSize = 12;
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 0);
        }

        /// <summary>
        /// 清理输入并转义单引号，用于拼接SQL字符串
        /// </summary>
        private static string SqlText(string value)
        {
            string cleaned = Utils.CleanInput(value);
            // Single quotes are doubled for use inside SQL string literals, so O'Neil becomes
            // O''Neil. A null from CleanInput is passed through unchanged.
            return cleaned == null ? cleaned : cleaned.Replace("'", "''");
        }

        /// <summary>
        /// 生成where条件
        /// </summary>
        /// <returns></returns>
        private string CreateWhereStr()
        {
            StringBuilder strWhere = new StringBuilder();
            // The first clause is always present, which lets every later condition begin with "
            // AND ". Accounts other than the founder see only orders whose LastModifier is their
            // own userid or 0. The founder sees every order with LastModifier of 0 or more.
            if (userid != BaseConfigs.GetFounderUid)
            {
                strWhere.Append(" ([LastModifier] = " + userid + " OR [LastModifier] = 0) ");
            }
            else
            {
                strWhere.Append(" [LastModifier] >= 0 ");
            }
            if (this.ordernotb.Text.Trim() != string.Empty)
            {
                // Order number and shipping number match by prefix, so "AB12" finds "AB1234". User
                // name matches anywhere in the name.
                strWhere.Append(" AND [OrderNo] LIKE '" + SqlText(this.ordernotb.Text.Trim()) + "%'");
            }
            if (paystatusdpl.SelectedIndex > 0)
            {
                strWhere.Append(" AND [PaymentStatus] = " + Utils.StrToInt(paystatusdpl.SelectedValue, -1));
            }
            if (paystatusdpl.SelectedIndex > 0)
            {
                strWhere.Append(" AND [PaymentStatus] = " + Utils.StrToInt(paystatusdpl.SelectedValue, -1));
            }
            if (shippingeddpl.SelectedIndex > 0)
            {
                strWhere.Append(" AND [ShippingStatus] = " + Utils.StrToInt(shippingeddpl.SelectedValue, -1));
            }
            if (statusdpl.SelectedIndex > 0)
            {
                strWhere.Append(" AND [StatusId] = " + Utils.StrToInt(statusdpl.SelectedValue, -1));
            }
            // The chosen shipping method's id is compared with the [AreaId] column.
            if (shippingdpl.SelectedIndex > 0)
            {
                strWhere.Append(" AND [AreaId] = " + Utils.StrToInt(shippingdpl.SelectedValue, -1));
            }
            if (this.shippingOrdertb.Text.Trim() != string.Empty)
            {
                strWhere.Append(" AND [ShippingOrder] LIKE '" + SqlText(this.shippingOrdertb.Text.Trim()) + "%'");
            }
            // The refund filter is fixed to [RefundStatus] = 1 whenever the URL has refund greater
            // than 0. There is no control for it.
            if (refund > 0)
            {
                strWhere.Append(" AND [RefundStatus] = 1");
            }
            if (this.usernametb.Text.Trim() != string.Empty)
            {
                strWhere.Append(" AND [UserName] LIKE '%" + SqlText(this.usernametb.Text.Trim()) + "%'");
            }
            if (this.starttb.Text.Trim() != string.Empty)
            {
                // A date that DateTime.Parse rejects is silently dropped as a filter. A valid one
                // is rewritten as yyyy-MM-dd HH:mm:ss, so "2020/1/5" becomes '2020-01-05
                // 00:00:00'. This also means an end date with no time stops at midnight of that
                // day.
                try
                {
                    DateTime stime = DateTime.Parse(this.starttb.Text.Trim());
                    strWhere.Append(" AND [OrderTime] >= '" + stime.ToString("yyyy-MM-dd HH:mm:ss") + "'");
                }
                catch { }
            }

            if (this.endtb.Text.Trim() != string.Empty)
            {
                try
                {
                    DateTime stime = DateTime.Parse(this.endtb.Text.Trim());
                    strWhere.Append(" AND [OrderTime] <= '" + stime.ToString("yyyy-MM-dd HH:mm:ss") + "'");
                }
                catch { }
            }
            // printStatus comes from the URL field, not from printStatusdpl. For example, ?ps=1
            // adds " AND [PrintStatus] = 1".
            if (printStatus > -1)
            {
                strWhere.Append(" AND [PrintStatus] = " + printStatus);
            }
            if (storageNo != string.Empty)
            {
                // A storage number matches users whose StorageNo equals it, or whose UserId
                // prefixed with "MS" equals it, so "MS25" selects orders of user 25.
                strWhere.Append(" AND [UserId] IN (SELECT [UserId] FROM [Symevik_User] WHERE ([StorageNo] = '" + SqlText(storageNo) + "' OR 'MS' + CAST([UserId] AS NVARCHAR(50)) = '" + SqlText(storageNo) + "'))");
            }
            // The three delivery conditions are mutually exclusive. They give a delivery number
            // alone, a recipient name substring alone, or both required on the same delivery row.
            // Neither set adds nothing.
            if (deliveryNo != string.Empty && shipto == string.Empty)
            {
                strWhere.Append(" AND [OrderId] IN (SELECT [OrderId] FROM [Symevik_Delivery] WHERE [DeliveryNo] = '" + SqlText(deliveryNo) + "')");
            }
            if (deliveryNo == string.Empty && shipto != string.Empty)
            {
                strWhere.Append(" AND [OrderId] IN (SELECT [OrderId] FROM [Symevik_Delivery] WHERE [ShipTo] LIKE '%" + SqlText(shipto) + "%')");
            }
            if (deliveryNo != string.Empty && shipto != string.Empty)
            {
                strWhere.Append(" AND [OrderId] IN (SELECT [OrderId] FROM [Symevik_Delivery] WHERE [DeliveryNo] = '" + SqlText(deliveryNo) + "' AND [ShipTo] LIKE '%" + SqlText(shipto) + "%')");
            }
            return strWhere.ToString();
        }

        /// <summary>
        /// 绑定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void cgv_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Cell 0 is hidden for every row, header included, for accounts other than the
            // founder. All cell indices here depend on the column order in the GridView markup.
            if (adminId != BaseConfigs.GetFounderUid)
            {
                e.Row.Cells[0].Visible = false;
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                string statusLink = string.Empty;
                string caozl = string.Empty;

                // DataItem is expected to be an OrderInfo, as returned by OrderCenter.GetOrder in
                // OrderLoad.
                OrderInfo orderInfo = e.Row.DataItem as OrderInfo;
                // Status fragments are appended with trailing commas, and codes with no case add
                // nothing. A paid, shipped, printed order gives "paid,shipped,printed" spans after
                // TrimEnd removes any trailing comma.
                switch (orderInfo.PaymentStatus)
                {
                    case 0:
                        statusLink += "<span class=\"red\">未付款<span>,";
                        break;
                    case 1:
                        statusLink += "<span class=\"green\">已付款</span>,";
                        break;
                    case 99:
                        statusLink += "<span style=\"color:#f60\">未处理</span>,";
                        break;
                }

                switch (orderInfo.ShippingStatus)
                {
                    case 0:
                        statusLink += "<span class=\"gray\">未发货</span>,";
                        break;
                    case 1:
                        statusLink += "<span class=\"green\">已发货</span>,";
                        break;
                    case 2:
                        statusLink += "<span class=\"gray\">已配货</span>,";
                        break;
                    case 3:
                        statusLink += "<span class=\"red\">部分发货</span>,";
                        break;
                }
                if (orderInfo.RefundStatus == 1)
                {
                    statusLink += "<span class=\"red\">已退款</span>,";
                }
                switch (orderInfo.StatusId)
                {
                    case 1:
                        statusLink += "<span class=\"red\">已关闭</span>,";
                        break;
                    case 2:
                        statusLink += "<span class=\"green\">已完成</span>,";
                        break;
                }
                // The print fragment has no trailing comma. If PrintStatus matches no case, the
                // last comma is removed by TrimEnd on the next line instead.
                switch (orderInfo.PrintStatus)
                {
                    case 0:
                        statusLink += "<span class=\"red\">未打印</span>";
                        break;
                    case 1:
                        statusLink += "<span class=\"green\">已打印</span>";
                        break;
                }
                e.Row.Cells[8].Text = statusLink.TrimEnd(',');

                caozl += "<a class=\"orderBtn\" href=\"order_detail.aspx?orderid=" + orderInfo.OrderId + "\">查看</a>" + "\r\n";
                // Action links other than "view" and "view comments" are built only for orders
                // with StatusId 0.
                if (orderInfo.StatusId == 0)
                {
                    switch (orderInfo.ShippingStatus)
                    {
                        case 0:
                            // The weigh-and-pack link appears only while payment status is 99, for
                            // unshipped (0) or picked (2) orders. Shipped (1) and partly shipped
                            // (3) orders get the tracking link instead.
                            if (orderInfo.PaymentStatus == 99)
                            {
                                caozl += "<a class=\"orderBtn\" href=\"set_package.aspx?orderid=" + orderInfo.OrderId + "\">称重打包</a>" + "\r\n";
                            }
                            break;
                        case 2:
                            if (orderInfo.PaymentStatus == 99)
                            {
                                caozl += "<a class=\"orderBtn\" href=\"set_package.aspx?orderid=" + orderInfo.OrderId + "\">称重打包</a>" + "\r\n";
                            }
                            break;
                        case 1:
                        case 3:
                            caozl += "<a class=\"orderBtn\" href=\"../shipping/edit_track.aspx?orderid=" + orderInfo.OrderId + "\">订单跟踪</a>" + "\r\n";
                            break;
                    }

                    switch (orderInfo.PaymentStatus)
                    {
                        case 0:
                            // The pay-on-behalf link is offered for unpaid orders only when userid
                            // equals 1.
                            if (userid == 1)
                            {
                                caozl += "<a class=\"orderBtn\" href=\"javascript:setOrderPay(" + orderInfo.OrderId + ")\">代付款</a>" + "\r\n";
                            }
                            break;
                        case 99:
                            //未处理的订单不能进行任何操作
                            break;
                        // For any payment status other than 0 and 99, the ship link appears only
                        // once the order is picked (ShippingStatus 2).
                        default:
                            if (orderInfo.ShippingStatus == 2)
                            {
                                caozl += "<a class=\"orderBtn\" href=\"send_order.aspx?orderid=" + orderInfo.OrderId + "\">发货</a>" + "\r\n";
                            }
                            break;
                    }

                    caozl += "<a class=\"orderBtn\" href=\"print_picking.aspx?ids=" + orderInfo.OrderId + "\" target=\"_blank\">打印配货单</a>" + "\r\n";

                    // Picked orders (ShippingStatus 2) get the picking-list print link but not the
                    // waybill print link.
                    if (orderInfo.ShippingStatus != 2)
                    {
                        caozl += "<a class=\"orderBtn\" href=\"print_orders.aspx?ids=" + orderInfo.OrderId + "\" target=\"_blank\">打印面单</a>";
                    }
                }
                if (orderInfo.StatusId == 2)
                {
                    caozl += " <a class=\"orderBtn\" href=\"admin_appraise.aspx?id=" + orderInfo.OrderId + "\">查看评论</a>";
                }
                e.Row.Cells[9].Text = caozl;


                // ModelId 0 and 1 get fixed tags after the order number. Any other model shows the
                // service-type label from ShowServiceType.
                switch (orderInfo.ModelId)
                {
                    case 0:
                        e.Row.Cells[1].Text = orderInfo.OrderNo + "[商品]";
                        break;
                    case 1:
                        e.Row.Cells[1].Text = orderInfo.OrderNo + "[代购]";
                        break;
                    default:
                        e.Row.Cells[1].Text = orderInfo.OrderNo + "【" + ShowServiceType(orderInfo.ServiceType, orderInfo.Cargobox) + "】";
                        break;
                }
            }
        }

        /// <summary>
        /// 页面绑定，根据服务类型返回不同的值
        /// </summary>
        /// <param name="serviceType"></param>
        /// <param name="cargobox"></param>
        /// <returns></returns>
        protected string ShowServiceType(int serviceType, int cargobox)
        {

            // Service type 0 gives the original-box label. Any other type gives the combined label
            // when cargobox is 1, and the split label otherwise.
            switch (serviceType)
            {
                case 0: return "原箱";
                default: if (cargobox == 1) return "合箱"; else return "分箱";
            }
        }

        /// <summary>
        /// 删除操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void delbtn_Click(object sender, EventArgs e)
        {
            // idstb carries the selected order ids posted with the form. When it is empty nothing
            // is deleted, but the list is still reloaded.
            if (idstb.Value != string.Empty)
            {
                OrderCenter oc = new OrderCenter();
                oc.DeleteOrder(idstb.Value);
            }
            OrderLoad();
        }

        private string GetQuerystring()
        {
            StringBuilder sb = new StringBuilder();
            // statusid is always written first, so the string always starts with "?" and callers
            // can append "&page={0}". With no status selected, StrToInt on an empty value gives
            // -1.
            sb.Append("?statusid=" + Utils.StrToInt(statusdpl.SelectedValue, -1));

            if (paystatusdpl.SelectedIndex > 0)
            {
                sb.Append("&pay=" + Utils.StrToInt(paystatusdpl.SelectedValue, -1));
            }
            if (shippingeddpl.SelectedIndex > 0)
            {
                sb.Append("&ship=" + Utils.StrToInt(shippingeddpl.SelectedValue, -1));
            }
            if (shippingdpl.SelectedIndex > 0)
            {
                sb.Append("&sid=" + Utils.StrToInt(shippingdpl.SelectedValue, -1));
            }
            // Text values are passed through CleanInput but not URL-encoded, and Page_Load decodes
            // them on the way back in.
            if (this.shippingOrdertb.Text != string.Empty)
            {
                sb.Append("&od=" + Utils.CleanInput(this.shippingOrdertb.Text.Trim()));
            }
            if (this.usernametb.Text != string.Empty)
            {
                sb.Append("&user=" + Utils.CleanInput(this.usernametb.Text.Trim()));
            }
            if (this.starttb.Text != string.Empty)
            {
                sb.Append("&time1=" + Utils.CleanInput(this.starttb.Text.Trim()));
            }
            if (this.endtb.Text != string.Empty)
            {
                sb.Append("&time2=" + Utils.CleanInput(this.endtb.Text.Trim()));
            }
            if (this.ordernotb.Text != string.Empty)
            {
                sb.Append("&no=" + Utils.CleanInput(this.ordernotb.Text.Trim()));
            }
            if (refund > 0)
            {
                sb.Append("&refund=1");
            }
            if (printStatusdpl.SelectedIndex > 0)
            {
                // The value of printStatusdpl is written as ps, which becomes the printStatus
                // field, and that field drives the print filter on the next load.
                sb.Append("&ps=" + printStatusdpl.SelectedValue);
            }
            if (this.storageNotb.Text.Trim() != string.Empty)
            {
                sb.Append("&sn=" + Utils.CleanInput(this.storageNotb.Text.Trim()));
            }
            if (this.deliveryNotb.Text.Trim() != string.Empty)
            {
                sb.Append("&dn=" + Utils.CleanInput(this.deliveryNotb.Text.Trim()));
            }
            if (this.shipTotb.Text.Trim() != string.Empty)
            {
                sb.Append("&st=" + Utils.CleanInput(this.shipTotb.Text.Trim()));
            }
            return sb.ToString();
        }


        protected void searchbtn_Click(object sender, EventArgs e)
        {
            // Searching is a redirect, not a rebind, so the URL's query string is what restores
            // the filters when the page loads again.
            Response.Redirect("admin_order.aspx" + GetQuerystring());
        }

        protected void allbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_order.aspx");
        }

        protected void sendbtn_Click(object sender, EventArgs e)
        {
            if (idstb.Value != string.Empty)
            {
                OrderCenter oc = new OrderCenter();
                // Only selected orders whose ShippingStatus is not already 1 are fetched, so
                // orders that are already shipped are not updated or notified again.
                System.Collections.Generic.IList<OrderInfo> li = OrderCenter.GetOrder(0, "[ShippingStatus] != 1 AND [OrderId] IN (" + Utils.GetIdList(idstb.Value) + ")", "ORDER BY [OrderId] DESC");
                ///出库
                foreach (OrderInfo item in li)
                {
                    // Each order gets its shipping status set to 1, its goods marked as shipped,
                    // and a shipping log entry under the current admin, before any notice is sent.
                    item.ShippingStatus = 1;
                    //修改
                    oc.UpdateOrderShippingStatus(item.OrderId, 1);
                    oc.SetOrderGoodsIsShippedStatus(item.OrderId, 1);
                    //记录日志
                    OrderLogInfo log = new OrderLogInfo()
                    {
                        ActionCode = "ORDERSHIPPING",
                        ActionTime = Convert.ToDateTime(DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss"),
                        ItemId = item.OrderId,
                        ItemType = 0,
                        LogId = 0,
                        Remark = "订单号为" + item.OrderNo + "，已由" + username + "确认发货（出库）。",
                        UserId = userid,
                        UserName = username
                    };
                    oc.CreateLog(log);

                    ///发货通知
                    if (othercb.Items[0].Selected || othercb.Items[1].Selected)
                    {
                        UserInfo user = UserCenter.GetFullUserInfo(item.UserId);
                        if (user != null)
                        {
                            string power = UserCenter.GetUserPower(item.UserId);
                            // With the "message" power and SMS chosen, the SMS is sent. Mail
                            // follows only if the SMS call returns an empty string. In that branch
                            // the mail checkbox and the "mail" power are not checked.
                            if (UserCenter.HavePower(power, "message") && othercb.Items[0].Selected)
                            {
                                if (sc.SendProcessMail(user.UserName, item.OrderNo, item.OrderId.ToString(), "您的订单号为：" + item.OrderNo + "的订单已出库发出。请及时跟踪订单信息。", user.Mobile) == string.Empty)
                                {
                                    mc.SendProcessMail(user.UserName, item.ShippingOrder, item.ShippingName, "您的订单号为：" + item.OrderNo + "的订单已出库发出。请及时跟踪订单信息。", user.Email);
                                }
                            }
                            else
                            {
                                // This branch is reached when the user lacks the "message" power
                                // or SMS is not chosen. Mail then needs both the "mail" power and
                                // the mail checkbox.
                                if (UserCenter.HavePower(power, "mail") && othercb.Items[1].Selected)
                                {
                                    mc.SendProcessMail(user.UserName, item.ShippingOrder, item.ShippingName, "您的订单号为：" + item.OrderNo + "的订单已出库发出。请及时跟踪订单信息。", user.Email);
                                }
                            }
                        }
                    }
                }

            }
            OrderLoad();
        }

        protected void exportbtn_Click(object sender, EventArgs e)
        {
            org.in2bits.MyXls.XlsDocument doc = new org.in2bits.MyXls.XlsDocument();
            // The file name is the current time to the second plus ".xls".
            doc.FileName = DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls";
            org.in2bits.MyXls.Worksheet sheet = doc.Workbook.Worksheets.Add("收件地址");
            // Row 1 holds a bold, centred title merged across columns 1 to 6. Row 2 holds the six
            // headers, and data starts at row 3, so record i is written to row 3 + i.
            org.in2bits.MyXls.MergeArea marea = new org.in2bits.MyXls.MergeArea(1, 1, 1, 6);
            sheet.AddMergeArea(marea);
            org.in2bits.MyXls.Cell cell = sheet.Cells.Add(1, 1, "收货地址记录");
            cell.Font.Weight = org.in2bits.MyXls.FontWeight.Bold;
            cell.HorizontalAlignment = org.in2bits.MyXls.HorizontalAlignments.Centered;

            cell = sheet.Cells.Add(2, 1, "订单号");
            cell = sheet.Cells.Add(2, 2, "运单号");
            cell = sheet.Cells.Add(2, 3, "收件人");
            cell = sheet.Cells.Add(2, 4, "收货地址");
            cell = sheet.Cells.Add(2, 5, "联系电话");
            cell = sheet.Cells.Add(2, 6, "手机");

            string strWhere = string.Empty;
            // Selected ids take priority. With none selected, the export covers every delivery
            // matching the current search filters, with no paging.
            if (idstb.Value != string.Empty)
            {
                strWhere = "[OrderId] IN (" + Utils.GetIdList(idstb.Value) + ")";
            }
            else
            {
                strWhere = CreateWhereStr();
            }
            System.Collections.Generic.IList<DeliveryListInfo> li = DeliveryCenter.GetDeliveryList(0, strWhere, string.Empty);

            if (li.Count > 0)
            {
                for (int i = 0; i < li.Count; i++)
                {
                    cell = sheet.Cells.Add(3 + i, 1, li[i].OrderNo);
                    cell = sheet.Cells.Add(3 + i, 2, li[i].DeliveryNo);
                    cell = sheet.Cells.Add(3 + i, 3, li[i].ShipTo);
                    // The address is built from the province name, the city name and the street
                    // address, separated by spaces, with area names resolved through AreaCenter.
                    cell = sheet.Cells.Add(3 + i, 4, AreaCenter.GetAreaName(li[i].Province) + " " + AreaCenter.GetAreaName(li[i].City) + " " + li[i].Address);
                    cell = sheet.Cells.Add(3 + i, 5, li[i].Tel);
                    cell = sheet.Cells.Add(3 + i, 6, li[i].Mobile);
                }
                // The workbook is saved under ~/upfiles, streamed to the browser with 1024 * 100
                // (102400) passed as the last argument, and then deleted.
                doc.Save(Server.MapPath("~/upfiles/"), true);
                FileOperator.ResponseFile(Page.Request, Page.Response, doc.FileName, Server.MapPath("~/upfiles/" + doc.FileName), 1024 * 100);
                FileOperator.DeleteFile(Server.MapPath("~/upfiles/" + doc.FileName));
            }
            else
            {
                // When no delivery rows match, a plain-text message replaces the page and the
                // response ends.
                Response.Clear();
                Response.Write("对不起，未能查询到可导出的运单信息！");
                Response.End(); Response.Close();
            }
        }
    }
}
