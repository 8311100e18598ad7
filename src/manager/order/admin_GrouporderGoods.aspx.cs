/*
 * Lists order-goods records for an admin, filtered by a status taken from the query string and by
 * optional id, order number, goods name and user name search boxes. On a first request, Page_Load
 * copies the query values into the boxes and then calls OrderLoad, because the filter and the
 * pager URLs are both rebuilt from those boxes. Searching redirects with a fresh query string, so
 * the filter always travels in the URL. The grid markup calls the two link builders for each row
 * to get its action HTML. Checkbox choices are kept in view state so they carry across postbacks.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.manager.order
{
    public partial class admin_GrouporderGoods : AdminPage
    {
        /// <summary>
        /// Rebuilt from scratch in each OrderLoad call, then used for both the page query and the
        /// count.
        /// </summary>
        private string whereStr = string.Empty;
        /// <summary>
        /// A value of -1 means no status condition and selects the default heading.
        /// </summary>
        private int statusId = SYMEVIKRequest.GetInt("statusid", -1);
        /// <summary>
        /// Protected so markup can bind it; StatusText fills it, and it stays empty for statuses 0
        /// and 5.
        /// </summary>
        protected string NextStatus = string.Empty;
        private string goodsName = SYMEVIKRequest.GetString("goodsname");
        private int id = SYMEVIKRequest.GetInt("id", 0);
        private string orderNo = SYMEVIKRequest.GetString("no");
        private string name = SYMEVIKRequest.GetString("name");

        protected void Page_Load(object sender, EventArgs e)
        {
            // The boxes are filled and the grid is bound only on the first request.
            if (!Page.IsPostBack)
            {
                StatusText();
                // The boxes must be filled before OrderLoad, since GetWhereStr and GetQuerystring
                // read them rather than the query string.
                goodsnametb.Text = Server.UrlDecode(goodsName);
                // An id of 0 leaves the box empty, so neither the id condition nor the id
                // parameter is added.
                if (id > 0) { idtb.Text = id.ToString(); }
                ordernotb.Text = Server.UrlDecode(orderNo);
                usernametb.Text = Server.UrlDecode(name);
                OrderLoad();
                // Hidden; its click handler does nothing.
                setbtn.Visible = false;
            }
            // Runs on every request so that binding expressions such as NextStatus are evaluated.
            Page.DataBind();
        }

        private void StatusText()
        {
            // Sets the heading and the next-step label; for example, statusid=2 gives heading
            // "处理中" and NextStatus "订购".
            switch (statusId)
            {
                case 0:
                    statusL.Text = "未付款";
                    break;
                case 1:
                    statusL.Text = "未处理";
                    NextStatus = "处理";
                    break;
                case 2:
                    statusL.Text = "处理中";
                    NextStatus = "订购";
                    break;
                case 3:
                    statusL.Text = "已订购";
                    NextStatus = "到货";
                    break;
                case 4:
                    statusL.Text = "已到货";
                    NextStatus = "入库";
                    break;
                case 5:
                    statusL.Text = "已入库";
                    break;
                default:
                    statusL.Text = "全部商品";
                    NextStatus = "付款";
                    break;
            }
        }

        private void OrderLoad()
        {
            // Every query is limited to [ModelId] = 3. Each status from 0 to 5 adds [OrderId] < 0
            // plus its flag conditions, and any other status adds none. For example, statusid=1
            // requires the row to be paid (1), unconfirmed (0), not shipped and not cancelled.
            whereStr = " [ModelId] = 3 ";
            switch (statusId)
            {
                case 0:
                    whereStr += " AND [OrderId] < 0 AND [IsCenceled] = 0 AND [IsPayed] = 0";
                    break;
                case 1://买家已经付款
                    whereStr += " AND [OrderId] < 0 AND [IsCenceled] = 0 AND [IsConfirmed] = 0 AND [IsPayed] = 1 AND [IsShipped] = 0";
                    break;
                case 2:
                    whereStr += " AND [OrderId] < 0 AND [IsCenceled] = 0 AND [IsConfirmed] = 99 AND [IsPayed] = 1 AND [IsShipped] = 0";
                    break;
                case 3://商家已经代理商家品购买，等待商品到货
                    whereStr += " AND [OrderId] < 0 AND [IsCenceled] = 0 AND [IsConfirmed] = 99 AND [IsPayed] = 2 AND [IsShipped] = 0";
                    break;
                case 4://商家已经得到代购商品，等待商品入库
                    whereStr += " AND [OrderId] < 0 AND [IsCenceled] = 0 AND [IsConfirmed] = 2 AND [IsPayed] = 2";
                    break;
                case 5:
                    whereStr += " AND [OrderId] < 0 AND [IsCenceled] = 0 AND [IsConfirmed] = 1 AND [IsPayed] = 2";
                    break;
            }
            whereStr += GetWhereStr();
            // The 1-based page number is turned into the 0-based index that GetOrderGoods takes,
            // with 12 rows per page. Page 3 becomes index 2.
            cgv.DataSource = OrderCenter.GetOrderGoods(SYMEVIKRequest.GetInt("page", 1) - 1, 12, whereStr, "ORDER BY [OrderGoodsId] DESC",true);
            cgv.DataBind();
            // The current filter goes into both pager URLs so paging keeps it; {0} is where the
            // page number goes.
            Pager1.UrlPattern = "admin_GrouporderGoods.aspx" + GetQuerystring() + "&page={0}";
            Pager1.DefaultPage = "admin_GrouporderGoods.aspx" + GetQuerystring();
            // The count uses the same whereStr, so the page total matches the rows shown.
            Pager1.RecoardCount = OrderCenter.GetOrderGoodsCount(whereStr);
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 1);
        }

        /// <summary>
        /// Each condition starts with " AND " so it can be appended straight after the status
        /// clause. When no box is filled, the result is an empty string.
        /// </summary>
        private string GetWhereStr()
        {
            StringBuilder where = new StringBuilder();
            // Text that does not parse, or parses to 0 or less, adds no id condition.
            if (Utils.StrToInt(idtb.Text.Trim(), -1) > 0)
            {
                where.Append(" AND [OrderGoodsId] = " + Utils.StrToInt(idtb.Text.Trim(), -1));
            }
            // The order number is matched as a prefix and the goods name anywhere in the text.
            // Single quotes are doubled after CleanInput.
            if (ordernotb.Text.Trim() != string.Empty)
            {
                where.Append(" AND [OrderNo] LIKE '" + Utils.CleanInput(ordernotb.Text.Trim()).Replace("'", "''") + "%'");
            }
            if (goodsnametb.Text.Trim() != string.Empty)
            {
                where.Append(" AND [GoodsName] LIKE '%" + Utils.CleanInput(goodsnametb.Text.Trim()).Replace("'", "''") + "%'");
            }
            if (usernametb.Text.Trim() != string.Empty)
            {
                // If the name gives no id above 0, no user condition is added, so the list is
                // wider, not empty.
                int userid = UserCenter.GetUserId(usernametb.Text.Trim());
                if (userid > 0)
                {
                    where.Append(" AND [UserId] = " + userid);
                }
            }
            return where.ToString();
        }

        /// <summary>
        /// Returns nothing for cancelled or finished rows. Pay value 0 or 99 adds the unpaid mark
        /// with a link that sets it to 1. Confirm value 0 adds the process link. The 代购 link, which
        /// sets pay to 2, appears whenever pay is 0, 1 or 99. For example, pay=1 and confirm=0
        /// gives the process and 代购 links, and pay=2 gives nothing.
        /// </summary>
        protected string GetPayedOperateLink(object ispayed, object iscenceled, object isfinished, object isconfirm, object orderGoodsId)
        {
            byte isPayed = (byte)Utils.StrToInt(ispayed, 0);
            if (Utils.StrToInt(iscenceled, 0) > 0 || Utils.StrToInt(isfinished, 0) > 0)
                return string.Empty;
            string opLink = string.Empty;
            if (isPayed <= 1 || isPayed == 99)
            {
                if (isPayed == 0 || isPayed == 99)
                {
                    opLink += "<span style=\"color:#f00\">未付款</span> "
                        + "<a class=\"orderBtn\" href=\"javascript:void(0)\" onclick=\"setPay(" + orderGoodsId + ", 1)\">已付款</a>\r\n";
                }
                if (Utils.StrToInt(isconfirm, 0) == 0)
                {
                    opLink += "<a class=\"orderBtn\" href=\"javascript:void(0)\" onclick=\"setConfirm(" + orderGoodsId + ", 99)\">处理</a>\r\n";
                }
                opLink += "<a class=\"orderBtn\" href=\"javascript:void(0)\" onclick=\"setPay(" + orderGoodsId + ", 2)\">代购</a>\r\n";
            }

            return opLink;
        }

        /// <summary>
        /// Finished takes priority over cancelled. Cancel value 1 shows a confirm link that sets it
        /// to 2, and any other positive value shows closed. Then confirm 3 gives the success link,
        /// 1 gives nothing, 2 gives only the 入库 link, and other values such as 0 or 99 give both 到货
        /// and 入库.
        /// </summary>
        protected string GetShippingOperateLink(object isshipping, object iscenceled, object isfinished, object isconfirm, object orderGoodsId)
        {
            if (Utils.StrToInt(isfinished, 0) > 0)
            {
                return "<span style=\"color:#f00\">交易成功</span>";
            }
            if (Utils.StrToInt(iscenceled, 0) > 0)
            {
                if (Utils.StrToInt(iscenceled, 0) == 1)
                {
                    return "<span style=\"color:#f60\">订单已取消</span> "
                        + "<a class=\"orderBtn\" href=\"javascript:void(0)\" onclick=\"setCenceled(" + orderGoodsId + ", 2)\">确认</a>\r\n";
                }
                return "<span style=\"color:#333\">交易已关闭</span>";
            }

            string opLink = string.Empty;

            if (Utils.StrToInt(isconfirm, -1) != 3)
            {
                if (Utils.StrToInt(isconfirm, -1) != 2 && Utils.StrToInt(isconfirm, -1) != 1)//订单审核通过后需要确认到货(9.3)
                {
                    opLink += "<a class=\"orderBtn\" href=\"javascript:void(0)\" onclick=\"setConfirm(" + orderGoodsId + ", 2)\">到货</a>\r\n";
                }
                if (Utils.StrToInt(isconfirm, 0) != 1)
                {
                    opLink += "<a class=\"orderBtn\" href=\"edit_ordergoods.aspx?id=" + orderGoodsId + "\" >入库</a>\r\n";
                }
            }
            else if (Utils.StrToInt(isconfirm, -1) == 3) 
                opLink += "<a class=\"orderBtn\" href=\"javascript:void(0)\" onclick=\"setFinish(" + orderGoodsId + ")\">成功交易</a>\r\n";
            return opLink;
        }

        /// <summary>
        /// Holds the selected ids as strings; it is null until CollectSelected first stores a list.
        /// </summary>
        protected ArrayList SelectedItems
        {
            get
            {
                if (ViewState["mySelectedItems"] == null) return null;
                else return (ArrayList)ViewState["mySelectedItems"];
            }
            set
            {
                ViewState["mySelectedItems"] = value;
            }
        }

        /// <summary>
        /// Gathers the checkbox states before the rows are replaced by a new bind.
        /// </summary>
        protected void cgv_DataBinding(object sender, EventArgs e)
        {
            this.CollectSelected();
        }

        protected void cgv_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // RowIndex above -1 skips header and footer rows. DataItem is expected to be an
            // OrderGoodsInfo.
            if (e.Row.RowIndex > -1 && SelectedItems != null)
            {
                OrderGoodsInfo ai = (OrderGoodsInfo)e.Row.DataItem;
                CheckBox cb = e.Row.FindControl("CheckBox1") as CheckBox;
                // The match is on strings because CollectSelected stores cell text.
                if (SelectedItems.Contains(ai.OrderGoodsId.ToString()))
                {
                    cb.Checked = true;
                }
                else
                {
                    cb.Checked = false;
                }
            }
        }

        protected void CollectSelected()
        {
            ArrayList alSelectedItems;
            if (SelectedItems == null)
            {
                alSelectedItems = new ArrayList();
            }
            else
            {
                alSelectedItems = SelectedItems;
            }

            for (int i = 0; i < cgv.Rows.Count; i++)
            {
                // The second cell's text is the key, so it must show OrderGoodsId in the same form
                // as ToString in cgv_RowDataBound.
                String rowIndex = cgv.Rows[i].Cells[1].Text;
                CheckBox cbSelected = (CheckBox)cgv.Rows[i].FindControl("CheckBox1");

                // An unchecked box removes its id and a checked one adds it, with no duplicates.
                if (alSelectedItems.Contains(rowIndex) && !cbSelected.Checked)
                {
                    alSelectedItems.Remove(rowIndex);
                }

                if (!alSelectedItems.Contains(rowIndex) && cbSelected.Checked)
                {
                    alSelectedItems.Add(rowIndex);
                }
            }
            // Writing the list back is what stores a newly created list in view state.
            SelectedItems = alSelectedItems;
        }

        protected void setbtn_Click(object sender, EventArgs e)
        {

        }

        protected void cgv_RowCreated(object sender, GridViewRowEventArgs e)
        {
        }

        /// <summary>
        /// Always starts with "?statusid=", so callers can append "&amp;..." parameters. Only boxes
        /// with text add a parameter.
        /// </summary>
        private string GetQuerystring()
        {
            StringBuilder querystring = new StringBuilder();
            querystring.Append("?statusid=" + SYMEVIKRequest.GetInt("statusid", -1));
            if (goodsnametb.Text != string.Empty)
            {
                querystring.Append("&goodsname=" + Utils.CleanInput(goodsnametb.Text.Trim()));
            }
            if (idtb.Text != string.Empty)
            {
                querystring.Append("&id=" + Utils.CleanInput(idtb.Text.Trim()));
            }
            if (usernametb.Text != string.Empty)
            {
                querystring.Append("&name=" + Utils.CleanInput(usernametb.Text.Trim()));
            }
            if (ordernotb.Text != string.Empty)
            {
                querystring.Append("&no=" + Utils.CleanInput(ordernotb.Text.Trim()));
            }
            return querystring.ToString();
        }

        protected void searchbtn_Click(object sender, EventArgs e)
        {
            // Redirecting makes the search a first request, so Page_Load applies the filter and
            // the pager URLs carry it.
            Response.Redirect("admin_GrouporderGoods.aspx" + GetQuerystring());
        }

        protected void allbtn_Click(object sender, EventArgs e)
        {
            // Drops all search terms but keeps the current status.
            Response.Redirect("admin_GrouporderGoods.aspx?statusid=" + SYMEVIKRequest.GetInt("statusid", -1));
        }
    }
}
