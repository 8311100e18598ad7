/*
 * Lists delivery records for administrators, filtered by values carried in the query string, and
 * lets them delete, confirm shipment for, or export chosen records. The filter values are read
 * into fields when the page object is constructed. Page_Load copies them back into the search
 * controls, and GetWhereStr turns them into a SQL WHERE fragment used by CgvGridBind and by the
 * export. Searching posts back, then GetQuerystring rebuilds the URL from the controls and the
 * browser is redirected, so each filtered view is a fresh GET. Confirming shipment updates each
 * delivery, writes a track record and an order log entry, and sets the order's shipping status
 * according to whether any of its deliveries are still unsent.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using System.Collections.Generic;
using Symevik.Common;
using Symevik.Entity;
using Symevik.Core;
using Symevik.Control;

namespace Symevik.WebSite.manager.shipping
{
    public partial class admin_delivery : AdminPage
    {
        /// <summary>
        /// Holds the fragment built in CgvGridBind so that the page query and the count query use
        /// the same filter.
        /// </summary>
        private string whereStr = string.Empty;
        /// <summary>
        /// Filter fields are read from the query string when the page object is constructed, on
        /// every request including postbacks, so the URL decides what GetWhereStr filters on, not
        /// the form controls.
        /// </summary>
        private int deliveryid = SYMEVIKRequest.GetInt("deliveryid", 0);
        /// <summary>
        /// pay and statusid use -1 for "no filter" because 0 is a real value either can be filtered
        /// on; the other int fields use 0 for no filter and only filter when greater than 0.
        /// </summary>
        private int pay = SYMEVIKRequest.GetInt("pay", -1);
        private int orderid = SYMEVIKRequest.GetInt("orderid", 0);
        private int shippingid = SYMEVIKRequest.GetInt("shippingid", 0);
        private int uid = SYMEVIKRequest.GetInt("uid", 0);
        private int statusid = SYMEVIKRequest.GetInt("statusid", -1);
        /// <summary>
        /// The dates are kept as raw strings, and each use checks Utils.IsDateString before relying
        /// on them.
        /// </summary>
        private string date1 = SYMEVIKRequest.GetString("date1");
        private string date2 = SYMEVIKRequest.GetString("date2");
        /// <summary>
        /// The delivery-number search text arrives under the query key so.
        /// </summary>
        private string on = SYMEVIKRequest.GetString("so");
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first GET fills the controls and binds the grid; on postbacks the event
            // handlers rebind the grid themselves.
            if (!IsPostBack)
            {
                // Must run before the shippingdpl selection loop below, because it rebuilds that
                // list's items and clears its selection.
                ShippingLoad();
                if (uid > 0)
                {
                    useridtb.Text = uid.ToString();
                }
                if (on != string.Empty)
                {
                    shippingOrdertb.Text = on;
                }
                if (Utils.IsDateString(date1))
                {
                    starttb.Text = date1;
                }
                else
                {
                    // An invalid date is blanked here and the text box stays empty; GetWhereStr
                    // checks IsDateString again on its own.
                    date1 = "";
                }
                if (Utils.IsDateString(date2))
                {
                    endtb.Text = date2;
                }
                else
                {
                    date2 = "";
                }
                // Selects the item whose value equals the requested shipping id; shippingid 0
                // matches the catch-all item from ShippingLoad, and an id that is not in the list
                // leaves nothing selected.
                foreach (ListItem li in shippingdpl.Items)
                {
                    if (li.Value == shippingid.ToString())
                    {
                        li.Selected = true;
                        break;
                    }
                }
                // The selection is cleared first because a DropDownList throws at render time if
                // more than one item is selected, and the markup may already mark one.
                paystatusdpl.ClearSelection();
                foreach (ListItem li in paystatusdpl.Items)
                {
                    if (li.Value == pay.ToString())
                    {
                        li.Selected = true;
                        break;
                    }
                
                }
                statusdpl.ClearSelection();
                foreach (ListItem li in statusdpl.Items)
                {
                    if (li.Value == statusid.ToString())
                    {
                        li.Selected = true;
                        break;
                    }

                }

                // The confirm-shipment button is shown only when the view is filtered to a pay
                // value above 0 and status 0, which GetStatus shows as not sent. For example,
                // pay=1&statusid=0 shows it, while an unfiltered view (both -1) hides it.
                if (pay>0&&statusid==0)
                {
                    sendbtn.Visible = true;
                }
                else
                {
                    sendbtn.Visible = false;
                }
                // Binding uses the filter fields, not the controls that were just set.
                CgvGridBind();
            }
        }

        /// <summary>
        /// Data-binding helper for the partner column. With a partner number it shows the partner
        /// name looked up by id, a line break and the number. An empty number, including a DBNull
        /// value whose ToString is empty, shows "--".
        /// </summary>
        protected string ShowPartnerNo(object partnerId, object partnerNo)
        {
            if (partnerNo.ToString() != string.Empty)
            {
                int pid = Utils.StrToInt(partnerId, 0);
                string partnerName = PartnerCenter.GetPartnerName(pid);
                return partnerName + "<br/>" + partnerNo;
            
            }
            return "--";
        }        
        /// <summary>
        /// 绑定配送方式
        /// </summary>
        private void ShippingLoad()
        {
            IList<ShippingInfo> ShippingItems = ShippingCenter.GetShipping();            
            shippingdpl.Items.Clear();            
            // This catch-all item has value 0, which GetWhereStr treats as no shipping filter and
            // GetQuerystring skips through SelectedIndex > 0.
            shippingdpl.Items.Add(new ListItem("不限", "0"));
            foreach (ShippingInfo item in ShippingItems)
            {
                shippingdpl.Items.Add(new ListItem(item.ShippingName, item.ShippingId.ToString()));
            }
            shippingdpl.ClearSelection();
            
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        private void CgvGridBind()
        {
            whereStr = GetWhereStr();
            // The page parameter is 1-based for the pager but passed 0-based to the data layer.
            // For example, page=3 requests index 2 with Pager1.PageSize rows, newest DeliveryId
            // first.
            cgv.DataSource = DeliveryCenter.GetDeliveryList(SYMEVIKRequest.GetInt("page", 1) - 1, Pager1.PageSize, whereStr, "order by [DeliveryId] desc");
            cgv.DataBind();
            // The count uses the same whereStr, so the pager's total matches the filtered list.
            Pager1.RecoardCount = DeliveryCenter.GetDeliveryListCount(whereStr);
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 1);
        }

        /// <summary>
        /// Shows the delivery number, or "尚未发出" while none has been assigned; sendbtn_Click
        /// generates a number when it is empty.
        /// </summary>
        protected string GetDeliveryNo(object no)
        {
            if (no.ToString() != string.Empty)
            {
                return no.ToString();
                
            }
            else
            {
                return "尚未发出";
            }
        }
        /// <summary>
        /// Maps a delivery status to a label: 0 not sent, 1 sent, anything else unknown. The value
        /// goes through Utils.StrToInt with 0 as its fallback argument.
        /// </summary>
        protected string GetStatus(object status)
        {
            switch (Utils.StrToInt(status, 0))
            {
                case 0:
                    return "未发出";
                case 1:
                    return "已发出";
                default:
                    return "未知";
            }
        }
        /// <summary>
        /// Builds an order-level label from three values. Status 0 defers to the refund status (1
        /// refunded, 2 refunding) and then to the payment status; 1 is closed; anything else is
        /// completed. For example, status 0, refund 0 and payment "1" give "已付款".
        /// </summary>
        protected string GetStatus(object paymentstatus, object refundstatus, object status)
        {

            // This local statusid hides the page field of the same name inside this method.
            int statusid = Utils.StrToInt(status, 0);
            switch (statusid)
            {
                case 0:
                    switch (Utils.StrToInt(refundstatus, 0))
                    {
                        case 1:
                            return "已退款";
                        case 2:
                            return "退款中";
                        default:
                            if (paymentstatus.ToString() == "1")
                            {
                                return "已付款";
                            }
                            else
                            {
                                return "未付款";
                            }
                    }
                case 1:
                    return "已关闭";
                default:
                    return "已完成";


            }
        }        
        /// <summary>
        /// 获取WHERE字符串
        /// </summary>
        private string GetWhereStr()
        {
            // Flag records whether a clause has been written, so " AND " goes only between clauses
            // and an empty result means no filter.
            StringBuilder sb = new StringBuilder();
            bool Flag = false;
            if (deliveryid > 0)
            {
                // For example, orderid 5 and statusid 0 with nothing else set give " [OrderId] = 5
                // AND  [StatusId] = 0".
                sb.Append(" [DeliveryId] = " + deliveryid);
                Flag = true;
            }
            if (orderid > 0)
            {
                if (Flag)
                {
                    sb.Append(" AND ");
                }
                else
                {
                    Flag = true;
                }
                sb.Append(" [OrderId] = " + orderid);
            }
            if (shippingid > 0)
            {
                if (Flag)
                {
                    sb.Append(" AND ");
                }
                else
                {
                    Flag = true;
                }
                sb.Append(" [ShippingId] = " + shippingid);
            }
            if (uid > 0)
            {
                if (Flag)
                {
                    sb.Append(" AND ");
                }
                else
                {
                    Flag = true;
                }
                sb.Append(" [UserId] = " + uid);
            }
            // Status 0 is a real filter here; only the default -1 skips the clause.
            if (statusid > -1)
            {
                if (Flag)
                {
                    sb.Append(" AND ");
                }
                else
                {
                    Flag = true;
                }
                sb.Append(" [StatusId] = " + statusid);
            }
            if (on != string.Empty)
            {
                if (Flag)
                {
                    sb.Append(" AND ");
                }
                else
                {
                    Flag = true;
                }
                // The search text passes through Utils.CleanInput and then EscapeLiteral, which
                // doubles quotes so the text stays inside the N'...' literal. The % on both sides
                // matches it anywhere in the number.
                sb.Append(" [DeliveryNo] LIKE N'%" + EscapeLiteral(Utils.CleanInput(on)) + "%'");
            }

            if (Utils.IsDateString(date1))
            {
                if (Flag)
                {
                    sb.Append(" AND ");
                }
                else
                {
                    Flag = true;
                }
                // Both date bounds are inclusive and compared as DATETIME; each is added only when
                // its string passes IsDateString.
                sb.Append(" [AddTime] >= CAST('" + date1 + "' AS DATETIME) ");
            }

            if (Utils.IsDateString(date2))
            {
                if (Flag)
                {
                    sb.Append(" AND ");
                }
                else
                {
                    Flag = true;
                }
                sb.Append(" [AddTime] <= CAST('" + date2 + "' AS DATETIME) ");
            }

            if (shippingid > 0)
            {
                if (Flag)
                {
                    sb.Append(" AND ");
                }
                else
                {
                    Flag = true;
                }
                sb.Append(" [ShippingId] = " + shippingid);
            }

            // With -1 as the "no filter" value, pay 0 still filters on PaymentStatus 0.
            if (pay > -1)
            {
                if (Flag)
                {
                    sb.Append(" AND ");
                }
                else
                {
                    Flag = true;
                }
                sb.Append(" [PaymentStatus] = " + pay);
            }

            // An empty result means no filter. CgvGridBind passes it on as is, and exportbtn_Click
            // then builds its own condition.
            return sb.ToString();

        }
        /// <summary>
        /// 转义SQL字符串字面量
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            // Null or empty yields an empty string. Otherwise each single quote is doubled, the
            // SQL form of a quote inside a string literal; for example, O'Hara becomes O''Hara.
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            return value.Replace("'", "''");
        }
        /// <summary>
        /// Handles per-row grid commands. Only DelItem acts, deleting the delivery whose id is the
        /// row's command argument. The grid is rebound after every command so the list reflects the
        /// change.
        /// </summary>
        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            DeliveryCenter dc = new DeliveryCenter();
            string commandStr;
            commandStr = e.CommandName;
            switch (commandStr)
            {
                case "DelItem":                    
                    // The argument is normalised through Utils.StrToInt with fallback 0 and turned
                    // back into the string form DeleteDelivery takes.
                    dc.DeleteDelivery(Utils.StrToInt(e.CommandArgument, 0).ToString());
                    break;
            }
            CgvGridBind();
        }
        protected ArrayList SelectedItems
        {
            get
            {
                if (ViewState["mySelectedItems"] == null)
                {
                    return null;
                }
                else
                {
                    return (ArrayList)ViewState["mySelectedItems"];
                }
            }
            set
            {
                ViewState["mySelectedItems"] = value;
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        protected void delbtn_Click(object sender, EventArgs e)
        {
            // idstb is a hidden field that carries the chosen delivery ids. When it is empty
            // nothing is deleted, but the grid is still rebound.
            if (idstb.Value != string.Empty)
            {
                DeliveryCenter pc = new DeliveryCenter();
                pc.DeleteDelivery(Utils.GetIdList(idstb.Value));
            }

            CgvGridBind();
        }
        /// <summary>
        /// 获取查询连接
        /// </summary>
        private string GetQuerystring()
        {
            // Rebuilds the search URL from the current control values, using the same query keys
            // the fields read at construction, so the redirected request filters on them. For
            // example, delivery number AB1 and user id 12 give admin_delivery.aspx?so=AB1&uid=12.
            StringBuilder sb = new StringBuilder();
            if (shippingOrdertb.Text.Trim() != string.Empty)
            {
                sb.Append("&so=" + shippingOrdertb.Text.Trim());
            }

            // A user id that is not a positive integer is left out rather than sent.
            if (Utils.StrToInt(useridtb.Text.Trim(), 0) > 0)
            {
                sb.Append("&uid=" + Utils.StrToInt(useridtb.Text.Trim(), 0));
            }

            if (Utils.IsDateString(starttb.Text.Trim()))
            {
                sb.Append("&date1=" + starttb.Text.Trim());
            }
            if (Utils.IsDateString(endtb.Text.Trim()))
            {
                sb.Append("&date2=" + endtb.Text.Trim());                
            }
            // SelectedIndex > 0 skips each list's first item, which is treated as no filter; for
            // shippingdpl that is the catch-all item from ShippingLoad.
            if (shippingdpl.SelectedIndex > 0)
            {
                sb.Append("&shippingid=" + shippingdpl.SelectedValue);                        
            }
            if (paystatusdpl.SelectedIndex > 0)
            {
                sb.Append("&pay=" + Utils.StrToInt(paystatusdpl.SelectedValue, -1));                        
            }
            if (statusdpl.SelectedIndex > 0)
            {
                sb.Append("&statusid=" + Utils.StrToInt(statusdpl.SelectedValue, -1));                        
            }
            if (sb.ToString() != string.Empty)
            {
                // Each part starts with "&", so the leading one is trimmed before the parts are
                // joined to "?".
                return "admin_delivery.aspx?" + sb.ToString().TrimStart('&');
            }
            return "admin_delivery.aspx";        
        }
        /// <summary>
        /// 信息检索
        /// </summary>
        protected void searchbtn_Click(object sender, EventArgs e)
        {
            // Redirects instead of binding here, so the filter lives in the URL, where the field
            // initialisers and Page_Load pick it up.
            Response.Redirect(GetQuerystring());
        }
        /// <summary>
        /// 显示全部
        /// </summary>
        protected void allbtn_Click(object sender, EventArgs e)
        {
            // Dropping the query string resets every field to its default, which means no filter.
            Response.Redirect("admin_delivery.aspx");
        }
        /// <summary>
        /// 确认发货
        /// </summary>
        protected void sendbtn_Click(object sender, EventArgs e)
        {
            // Acts on every id in idstb; with none chosen, only the grid is rebound.
            if (idstb.Value != string.Empty)
            {
                DeliveryCenter dc = new DeliveryCenter();
                OrderCenter oc = new OrderCenter();

                // Loads the chosen deliveries by their id list and handles them one at a time, so
                // the order-status check below sees updates made in earlier iterations.
                IList<DeliveryInfo> deliveryItems = DeliveryCenter.GetDelivery(0, "[DeliveryId] IN (" + Utils.GetIdList(idstb.Value) + ")", string.Empty);
                foreach (DeliveryInfo item in deliveryItems)
                {
                    // A delivery without a number gets one from DeliveryCenter.CreateDeliveryNo
                    // for its user before it is marked sent; an existing number is kept.
                    if (item.DeliveryNo == string.Empty)
                    {
                        item.DeliveryNo = DeliveryCenter.CreateDeliveryNo(item.UserId);
                    }
                    // Status 1 is the value GetStatus shows as sent. The update must come before
                    // the count below so that this delivery no longer counts as pending.
                    item.StatusId = 1;
                    dc.UpdateDelivery(item);

                    //写入track表
                    TrackInfo tInfo = new TrackInfo()
                    {
                        ActionCode = "SHIPPING",
                        ActionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        DeliverId = item.DeliveryId,
                        DeliveryNo = item.DeliveryNo,
                        Message = "您的运单已打包出库。",
                        Operator = username,
                        OperatorId = userid,
                        OrderId = item.OrderId,
                        OrderNo = item.OrderNo,
                        TackId = 0
                    };
                    // Each confirmation adds one SHIPPING track record tied to the delivery and
                    // its order, with the page's username and userid as the operator.
                    dc.CreateTrack(tInfo);

                    #region 判断订单是发货状态
                        // Counts the order's deliveries still at status 0. For example, with two
                        // deliveries where only one is confirmed the count is 1, so the else
                        // branch sets shipping status 3; confirming the second later gives 0 and
                        // status 1.
                        int count = DeliveryCenter.GetDeliveryCount("[OrderId] = " + item.OrderId + " AND [StatusId] = 0");
                    // Both branches write the same ORDERSHIPPING log entry; they differ only in
                    // the status value passed to the order and its goods.
                    if (count == 0)
                    {
                        OrderLogInfo oInfoLog = new OrderLogInfo()
                        {
                            ActionCode = "ORDERSHIPPING",
                            ActionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            ItemId = item.OrderId,
                            ItemType = 0,
                            LogId = 0,
                            Remark = "订单号为" + item.OrderNo + "，已由" + username + "确认发货，货运单号为" + item.DeliveryNo,
                            UserId = userid,
                            UserName = username,
                        };
                        oc.CreateLog(oInfoLog);
                        // Shipping status 1 is set on the order and its goods only when no
                        // delivery of the order is left at status 0.
                        oc.UpdateOrderShippingStatus(item.OrderId, 1);
                        oc.SetOrderGoodsIsShippedStatus(item.OrderId, 1);
                    }
                    else
                    {
                        OrderLogInfo oInfoLog = new OrderLogInfo()
                        {
                            ActionCode = "ORDERSHIPPING",
                            ActionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            ItemId = item.OrderId,
                            ItemType = 0,
                            LogId = 0,
                            Remark = "订单号为" + item.OrderNo + "，已由" + username + "确认发货，货运单号为" + item.DeliveryNo,
                            UserId = userid,
                            UserName = username,
                        };
                        oc.CreateLog(oInfoLog);
                        // Status 3 is used while some other delivery of the same order is still at
                        // status 0.
                        oc.UpdateOrderShippingStatus(item.OrderId, 3);
                        oc.SetOrderGoodsIsShippedStatus(item.OrderId, 3);
                    }
                    #endregion

                }

            }

            // Rebinding shows the new statuses; the visibility set on sendbtn at first load is
            // kept across the postback.
            CgvGridBind();
        }
        /// <summary>
        /// 导出
        /// </summary>
        protected void exportbtn_Click(object sender, EventArgs e)
        {


            // Builds an XLS workbook in memory with the MyXls library, named from the current time
            // as yyyyMMddHHmmss.xls.
            org.in2bits.MyXls.XlsDocument excel = new org.in2bits.MyXls.XlsDocument();
            excel.FileName = DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls";
            org.in2bits.MyXls.Worksheet sheet1 = excel.Workbook.Worksheets.Add("报关单信息");
            // Row 1 holds a bold, centred title merged across columns 1 to 24, row 2 holds the 24
            // column headers, and data starts at row 3.
            org.in2bits.MyXls.MergeArea mergeArea = new org.in2bits.MyXls.MergeArea(1, 1, 1, 24);
            sheet1.AddMergeArea(mergeArea);
            org.in2bits.MyXls.Cell cell1 = sheet1.Cells.Add(1, 1, "清关信息");
            cell1.Font.Weight = org.in2bits.MyXls.FontWeight.Bold;
            cell1.HorizontalAlignment = org.in2bits.MyXls.HorizontalAlignments.Centered;


            cell1 = sheet1.Cells.Add(2, 1, "订单号");
            cell1 = sheet1.Cells.Add(2, 2, "运单号");
            cell1 = sheet1.Cells.Add(2, 3, "货物说明");
            // The weight header includes the unit from config.WeightUnit.
            cell1 = sheet1.Cells.Add(2, 4, "重量(" + config.WeightUnit + ")");
            cell1 = sheet1.Cells.Add(2, 5, "长");
            cell1 = sheet1.Cells.Add(2, 6, "宽");
            cell1 = sheet1.Cells.Add(2, 7, "高");
            cell1 = sheet1.Cells.Add(2, 8, "体积");
            cell1 = sheet1.Cells.Add(2, 9, "申报价值");
            cell1 = sheet1.Cells.Add(2, 10, "发件人姓名");
            cell1 = sheet1.Cells.Add(2, 11, "发件人地址");
            cell1 = sheet1.Cells.Add(2, 12, "发件人电话");
            cell1 = sheet1.Cells.Add(2, 13, "收件人姓名");
            cell1 = sheet1.Cells.Add(2, 14, "收件人身份证号");
            cell1 = sheet1.Cells.Add(2, 15, "收件人详细地址");
            cell1 = sheet1.Cells.Add(2, 16, "省");
            cell1 = sheet1.Cells.Add(2, 17, "市");
            cell1 = sheet1.Cells.Add(2, 18, "收件人邮编");
            cell1 = sheet1.Cells.Add(2, 19, "收件人联系电话");
            cell1 = sheet1.Cells.Add(2, 20, "国内收件人Email");
            cell1 = sheet1.Cells.Add(2, 21, "订单备注");
            cell1 = sheet1.Cells.Add(2, 22, "保险金额");
            cell1 = sheet1.Cells.Add(2, 23, "第三方物流");
            cell1 = sheet1.Cells.Add(2, 24, "第三方物流单号");

            string whereSql = string.Empty;
            // Chosen ids take priority and export exactly those deliveries. Otherwise the page's
            // current filter is reused, limited to deliveries that already have a delivery number.
            if (idstb.Value != string.Empty)
            {
              whereSql= "[DeliveryId] IN (" + Utils.GetIdList(idstb.Value) + ")";
            }
            else
            {
                whereSql = GetWhereStr();
                if (whereSql != string.Empty)
                {
                    // The condition is joined with AND only when the filter already has a clause,
                    // so the result stays valid when no filter is set.
                    whereSql += " AND [DeliveryNo] != ''";
                }
                else
                {
                    whereSql = "[DeliveryNo] != ''";
                }
            }
            IList<DeliveryListInfo> deliveryListItems = DeliveryCenter.GetDeliveryList(0, whereSql, string.Empty);
            if (deliveryListItems.Count > 0)
            {

                int n=0;
                for (n=0;n<deliveryListItems.Count;n++)
                {

                    // Record n goes to sheet row 3 + n, so the first record lands just below the
                    // header row.
                    cell1 = sheet1.Cells.Add(3 + n, 1, deliveryListItems[n].OrderNo);
                    cell1 = sheet1.Cells.Add(3 + n, 2, deliveryListItems[n].DeliveryNo);
                    cell1 = sheet1.Cells.Add(3 + n, 3, deliveryListItems[n].Remark);
                    cell1 = sheet1.Cells.Add(3 + n, 4, deliveryListItems[n].Weight);
                    cell1 = sheet1.Cells.Add(3 + n, 5, deliveryListItems[n].Length);
                    cell1 = sheet1.Cells.Add(3 + n, 6, deliveryListItems[n].Width);
                    cell1 = sheet1.Cells.Add(3 + n, 7, deliveryListItems[n].Height);
                    // Volume is height times width times length, formatted with two decimals; for
                    // example, 2, 3 and 4 give 24.00.
                    cell1 = sheet1.Cells.Add(3 + n, 8, (deliveryListItems[n].Height*deliveryListItems[n].Width*deliveryListItems[n].Length).ToString("N2"));
                    cell1 = sheet1.Cells.Add(3 + n, 9, deliveryListItems[n].GoodsPrice.ToString("N2"));
                    cell1 = sheet1.Cells.Add(3 + n, 10, deliveryListItems[n].BuyerName);
                    cell1 = sheet1.Cells.Add(3 + n, 11, deliveryListItems[n].BuyerAddress);
                    // When a cell phone is present, both numbers are joined with "/"; the receiver
                    // phone column below follows the same rule.
                    if (deliveryListItems[n].BuyerCellPhone != string.Empty)
                    {
                        cell1 = sheet1.Cells.Add(3 + n, 12, deliveryListItems[n].BuyerPhone + "/" + deliveryListItems[n].BuyerCellPhone);
                    }
                    else
                    {
                        cell1 = sheet1.Cells.Add(3 + n, 12, deliveryListItems[n].BuyerPhone);
                    }
                    cell1 = sheet1.Cells.Add(3 + n, 13, deliveryListItems[n].ShipTo);
                    cell1 = sheet1.Cells.Add(3 + n, 14, deliveryListItems[n].IdCard);
                    cell1 = sheet1.Cells.Add(3 + n, 15, deliveryListItems[n].Address);
                    // Province and city values are cast to int and resolved to names through
                    // AreaCenter.
                    cell1 = sheet1.Cells.Add(3 + n, 16, AreaCenter.GetAreaName((int)deliveryListItems[n].Province));
                    cell1 = sheet1.Cells.Add(3 + n, 17, AreaCenter.GetAreaName((int)deliveryListItems[n].City));
                    cell1 = sheet1.Cells.Add(3 + n, 18, deliveryListItems[n].Zipcode);
                    if (deliveryListItems[n].Mobile != string.Empty)
                    {
                        cell1 = sheet1.Cells.Add(3 + n, 19, deliveryListItems[n].Tel + "/" + deliveryListItems[n].Mobile);
                    }
                    else
                    {
                        cell1 = sheet1.Cells.Add(3 + n, 19, deliveryListItems[n].Tel);
                    }
                    cell1 = sheet1.Cells.Add(3 + n, 20, deliveryListItems[n].Email);
                    cell1 = sheet1.Cells.Add(3 + n, 21, deliveryListItems[n].OrderRemark);
                    cell1 = sheet1.Cells.Add(3 + n, 22, deliveryListItems[n].InsureFee);
                    cell1 = sheet1.Cells.Add(3 + n, 23, PartnerCenter.GetPartnerName(deliveryListItems[n].PartnerId));
                    cell1 = sheet1.Cells.Add(3 + n, 24, deliveryListItems[n].PartnerNo);
                    
                }
                // The workbook is written to ~/upfiles/ and streamed to the client through
                // FileOperator.ResponseFile, with 102400 (1024 * 100) as its last argument; the
                // temporary file is then deleted.
                excel.Save(Server.MapPath("~/upfiles/"), true);
                FileOperator.ResponseFile(this.Page.Request, this.Page.Response, excel.FileName, Server.MapPath("~/upfiles/" + excel.FileName), 1024 * 100);
                FileOperator.DeleteFile(Server.MapPath("~/upfiles/" + excel.FileName));

            }
            else
            {
                // With no matching rows, the response is cleared and a plain message is sent
                // instead of a file.
                Response.Clear();
                Response.Write("对不起，未能查询到可导出的运单信息！");
                Response.End();
                Response.Close();
            }




            
        }        
    }
}
