/*
 * Lists confirmed receipt rows (model 2, negative order id, cancel state 0 or 3) as a paged grid
 * of 12 and lets an admin delete rows or assign them to the default warehouse. Filters arrive in
 * the query string and are read into fields on each request. On the first GET they are copied into
 * the search boxes before OrderLoad runs, because GetQuerystring rebuilds the pager links from
 * those boxes. Search buttons redirect with a fresh query string, so every filter change goes back
 * through the non-postback path.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Symevik.Core;
using Symevik.Common;
using Symevik.Entity;

namespace Symevik.WebSite.manager.order
{
    /// <summary>
    /// 入库管理
    /// </summary>
    public partial class admin_storage : AdminPage
    {
        /// <summary>
        /// Base filter that OrderLoad extends with AND clauses; because it is a field, each call to
        /// OrderLoad appends again, so it is meant to run once per request.
        /// </summary>
        string whereStr = " [ModelId] = 2 AND [IsConfirmed] = 1 AND [OrderId] < 0 AND ([IsCenceled] = 0 OR [IsCenceled] = 3) ";
        /// <summary>
        /// Filter values come from the query string, not from the form, so on a postback they still
        /// hold the values the page was opened with.
        /// </summary>
        string shippingOrder = SYMEVIKRequest.GetString("od");
        string storageNo = SYMEVIKRequest.GetString("sn");
        string codeNo = SYMEVIKRequest.GetString("cn");
        string user = SYMEVIKRequest.GetString("user");
        string time1 = SYMEVIKRequest.GetString("time1");
        string time2 = SYMEVIKRequest.GetString("time2");
        int isProblem = SYMEVIKRequest.GetInt("p", 0);
        string location = SYMEVIKRequest.GetString("l");
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                storageNotb.Text = storageNo;
                codeNotb.Text = codeNo;
                shippingOrdertb.Text = shippingOrder;
                usernametb.Text = user;
                starttb.Text = time1;
                endtb.Text = time2;
                locationtb.Text = location;
                isProblemcb.Checked = (isProblem == 1);
                // Boxes must be filled first: OrderLoad calls GetQuerystring, which reads the
                // boxes to build the pager URLs.
                OrderLoad();
            }
            // Runs on every request, postbacks included, so data-binding expressions in the markup
            // are re-evaluated each time.
            Page.DataBind();
        }

        private void OrderLoad()
        {
            if (shippingOrder != string.Empty)
            {             
                whereStr += " AND [ShippingOrder] LIKE '%" + Utils.CleanInput(shippingOrder) + "%'";
            }
            if (user != string.Empty)
            {
                whereStr += " AND [UserId] = " + UserCenter.GetUserId(Server.UrlDecode(user));
            }
            // An unparseable date leaves its bound out; if time1 parses but time2 does not, the
            // start clause is kept and only the end bound is skipped.
            try
            {
                if (time1 != string.Empty)
                {
                    // Both bounds are strict and are normalised to "yyyy-MM-dd HH:mm:ss" whatever
                    // format was typed.
                    whereStr += " AND [OrderTime] > '" + DateTime.Parse(Utils.CleanInput(time1)).ToString("yyyy-MM-dd HH:mm:ss") + "'";
                }
                if (time2 != string.Empty)
                {
                    whereStr += " AND [OrderTime] < '" + DateTime.Parse(Utils.CleanInput(time2)).ToString("yyyy-MM-dd HH:mm:ss") + "'";
                }
            }
            catch { }
            if (storageNo != string.Empty)
            {
                whereStr += " AND [StorageNo] = '" + Utils.CleanInput(storageNo) + "'";
            }
            if (codeNo != string.Empty)
            {
                whereStr += " AND [CodeNo] = '" + Utils.CleanInput(codeNo) + "'";
            }
            if (location != string.Empty)
            {
                whereStr += " AND [Location] = '" + Utils.CleanInput(location) + "'";
            }
            if (isProblem == 1)
            {
                whereStr += " AND [IsProblem] = 1";
            }

            // The request's page number is 1-based but GetReceipt takes a 0-based index: page=3
            // gives index 2 with 12 rows per page. With no page parameter the index is 0.
            cgv.DataSource = OrderCenter.GetReceipt(SYMEVIKRequest.GetInt("page", 1) - 1, 12, whereStr, "ORDER BY [IsConfirmed] ASC,[OrderGoodsId] DESC");
            cgv.DataBind();
            // GetQuerystring always starts with "?statusid=", so appending "&page={0}" yields a
            // valid URL, e.g. "admin_storage.aspx?statusid=0&sn=A1&page={0}".
            Pager1.UrlPattern = "admin_storage.aspx" + GetQuerystring() + "&page={0}";
            Pager1.DefaultPage = "admin_storage.aspx" + GetQuerystring();
            // The count uses the same whereStr as the grid query, so the pager total matches the
            // filtered rows.
            Pager1.RecoardCount = OrderCenter.GetReceiptCount(whereStr);
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 1);
        }

        /// <summary>
        /// Builds the action cell for a row. Cancel state 0 links to the goods edit page, labelled
        /// 入库 while the custodial time is empty (DBNull also prints as empty) and 编辑 once it is
        /// set. State 3 shows 已销毁 with a script link calling setRestore for the row. Any other
        /// state gives an empty cell.
        /// </summary>
        protected string GetShippingOperateLink(object isCenceled, object custodialTime, object orderGoodsId)
        {
            switch (Utils.StrToInt(isCenceled, 0))
            {
                case 0:
                    if (custodialTime.ToString() == string.Empty)
                    {
                        return "<a class=\"orderBtn\" href=\"edit_ordergoods.aspx?type=2&id=" + orderGoodsId + "\">入库</a>\r\n";
                    }
                    else
                    {
                        return "<a class=\"orderBtn\" href=\"edit_ordergoods.aspx?type=2&id=" + orderGoodsId + "\">编辑</a>\r\n";
                    }
                case 3:
                    return "<span class=\"red\">已销毁</span><a class=\"orderBtn\" href=\"javascript:setRestore(" + orderGoodsId + ")\">重新入库</a>\r\n";
            }
            return "";
        }

        /// <summary>
        /// Kept in ViewState, so it survives postbacks of this page only; it reads null until
        /// something is stored.
        /// </summary>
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
                    return (ArrayList)this.ViewState["mySelectedItems"];
                }
            }
            set
            {
                ViewState["mySelectedItems"] = value;
            }
        }

        protected void setbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_storage.aspx" + GetQuerystring());
        }

        /// <summary>
        /// Reads the current box values rather than the request fields, so after a postback the
        /// links reflect what the admin typed. Empty boxes are left out, and p=1 is added only when
        /// the problem box is ticked.
        /// </summary>
        private string GetQuerystring()
        {
            System.Text.StringBuilder tmp = new System.Text.StringBuilder();
            tmp.Append("?statusid=" + SYMEVIKRequest.GetInt("statusid", 0));
            if (codeNotb.Text != string.Empty)
            {
                tmp.Append("&cn=" + Utils.CleanInput(codeNotb.Text.Trim()));
            }
            if (storageNotb.Text != string.Empty)
            {
                tmp.Append("&sn=" + Utils.CleanInput(storageNotb.Text.Trim()));
            }
            if (shippingOrdertb.Text != string.Empty)
            {
                tmp.Append("&od=" + Utils.CleanInput(shippingOrdertb.Text.Trim()));
            }
            if (usernametb.Text != string.Empty)
            {
                tmp.Append("&user=" + Utils.CleanInput(usernametb.Text.Trim()));
            }
            if (starttb.Text != string.Empty)
            {
                tmp.Append("&time1=" + Utils.CleanInput(starttb.Text.Trim()));
            }
            if (endtb.Text != string.Empty)
            {
                tmp.Append("&time2=" + Utils.CleanInput(endtb.Text.Trim()));
            }
            if (locationtb.Text != string.Empty)
            {
                tmp.Append("&l=" + locationtb.Text.Trim());
            }
            if (isProblemcb.Checked)
            {
                tmp.Append("&p=1");
            }
            return tmp.ToString();
        }

        /// <summary>
        /// The redirect turns the POST into a GET, so the filters sit in the URL and Page_Load
        /// takes its first-load path.
        /// </summary>
        protected void searchbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_storage.aspx" + GetQuerystring());
        }

        /// <summary>
        /// Drops every filter but keeps statusid.
        /// </summary>
        protected void allbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_storage.aspx?statusid=" + SYMEVIKRequest.GetInt("statusid", 0));
        }

        /// <summary>
        /// Shows "N/A" for an empty location; DBNull also prints as empty.
        /// </summary>
        protected string GetLocation(object location)
        {
            if (location.ToString() == string.Empty)
            {
                return "N/A";
            }
            return location.ToString();
        }

        protected void delbtn_Click(object sender, EventArgs e)
        {
            // idstb holds a comma-separated id list; entries that do not convert to a positive
            // integer are skipped. For example, "5,,abc,7" deletes 5 and 7.
            if (idstb.Value != string.Empty)
            {
                OrderCenter ocenter = new OrderCenter();
                string[] idA = idstb.Value.Split(',');
                foreach (string id in idA)
                {
                    if (Utils.StrToInt(id, 0) > 0)
                    {
                        ocenter.DeleteOrderGoods(Utils.StrToInt(id, 0));
                    }
                }
            }
            // Rebinds the grid on the postback, because Page_Load binds it only on the first
            // request.
            OrderLoad();
        }

        protected void rkbtn_Click(object sender, EventArgs e)
        {
            int wid = WarehouseCenter.GetDefaultWarehouseId(0);
            // Acts only when a default warehouse exists (id above 0) and ids were chosen; the raw
            // id list is passed on as one string.
            if (wid > 0 && idstb.Value != string.Empty)
            {
                OrderCenter ocenter = new OrderCenter();
                ocenter.SetGoodsWarehouseId(idstb.Value, wid);
            }
            OrderLoad();
        }
    }
}
