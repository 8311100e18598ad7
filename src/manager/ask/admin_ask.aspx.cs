/*
 * Lists asks for one model as a paged grid, filtered entirely by request values. Field
 * initializers read those values when the page object is created. GetWhereStr turns them into a
 * WHERE fragment, and CgvGridBind uses that fragment for both the page of rows and the total
 * count, then builds the pager URLs. The search button does not filter in place; it redirects with
 * the textbox values in the query string, so the next request reads them through the same
 * initializers. Single-row and batch deletes both rebind afterwards.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.manager.ask
{
    /// <summary>
    /// 后台
    /// </summary>
    public class admin_ask : AdminPage
    {
        #region 内部控件
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Symevik.Control.TextBox orderNotb;
        protected Symevik.Control.TextBox shippingNotb;
        protected Symevik.Control.TextBox orderGoodsNotb;
        protected Symevik.Control.TextBox usernametb;
        protected Symevik.Control.Button searchbtn;
        protected Symevik.Control.Button allbtn;
        protected System.Web.UI.WebControls.GridView cgv;
        protected System.Web.UI.WebControls.HiddenField idstb;
        protected Symevik.Control.Pager Pager1;
        protected Symevik.Control.Button delbtn;
        #endregion

        /// <summary>
        /// Set by CgvGridBind so that the row query and the count query use the same filter.
        /// </summary>
        private string whereStr = string.Empty;
        /// <summary>
        /// These initializers run for every request. ModelId, and the values used in the LIKE
        /// filters and pager URLs, come only from the URL.
        /// </summary>
        private int askid = SYMEVIKRequest.GetInt("askid", 0);
        private int modelid = SYMEVIKRequest.GetInt("mid", 0);
        private string orderNo = SYMEVIKRequest.GetString("no");
        private string shippingNo = SYMEVIKRequest.GetString("sno");
        private string ordergoodsNo = SYMEVIKRequest.GetString("ono");
        private string adduserName = SYMEVIKRequest.GetString("user");
        private int adminid = SYMEVIKRequest.GetInt("adminid", 0);
        /// <summary>
        /// These three use -1 as "no filter", so that 0 can still be matched as a real value;
        /// GetWhereStr tests them with &gt; -1.
        /// </summary>
        private int appraiselevel = SYMEVIKRequest.GetInt("appraiselevel", -1);
        private int replystatus = SYMEVIKRequest.GetInt("replystatus", -1);
        private int statusid = SYMEVIKRequest.GetInt("statusid", -1);

        #region 初始化构件属性
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding happens on every request, including postbacks, so the grid exists before row
            // commands run. The delete handlers bind again after their change so that the result
            // shows the new data.
            CgvGridBind();
            if (!IsPostBack)
            {
                // The textboxes echo the current URL filters only on first load, so text typed
                // before a postback is not overwritten.
                usernametb.Text = adduserName;
                shippingNotb.Text = shippingNo;
                orderNotb.Text = orderNo;
                orderGoodsNotb.Text = ordergoodsNo;
            }
            // Page.DataBind evaluates the binding expressions in the markup for the page and its
            // child controls.
            this.DataBind();
        }

        #endregion


        protected string GetOrderGoodsLink(object orderGoodsNo)
        {
            // A DBNull value's ToString() returns an empty string, so a missing goods number
            // yields "" instead of a link.
            if (orderGoodsNo.ToString() != string.Empty)
            {
                return "<a href=\"/usercenter/myReceipt.aspx?status=0&no=" + orderGoodsNo + "\" target=\"_blank\">" + orderGoodsNo + "</a>";
            }
            return "";
        }

        protected string GetOrderNoLink(object orderId, object orderNo)
        {
            // Produces a link to the order detail only when an order number exists, followed by a
            // line break so the next item in the cell starts on a new line.
            if (orderNo.ToString() != string.Empty)
            {
                return "<a href=\"/orderdetail.aspx?orderid=" + orderId + "\" target=\"_blank\">" + orderNo + "</a><br/>";
            }
            return "";
        }

        protected string GetStatus(object reply, object status)
        {
            // A status that is not numeric becomes 0. Status 0 and status 1 each choose between
            // two labels depending on reply. Any other status, including negative numbers, gives
            // the final label. For example, status 1 with reply 0 returns the second label of case
            // 1.
            int s = Utils.StrToInt(status, 0);
            switch (s)
            {
                case 0:
                    // reply matches only when its string form is exactly "1".
                    if (reply.ToString() == "1")
                    {
                        return "已回复";
                    }
                    return "未处理";
                case 1:
                    if (reply.ToString() == "1")
                    {
                        return "已处理";
                    }
                    return "处理中";
                default:
                    return "已完成";

            }
        }


        #region 绑定询问列表

        private void CgvGridBind()
        {
            whereStr = GetWhereStr();

            // The page request value is 1-based and GetAsk receives a 0-based index; for example,
            // page=3 passes 2. Rows are ordered by AskId, newest first.
            cgv.DataSource = AskCenter.GetAsk(SYMEVIKRequest.GetInt("page", 1) - 1, Pager1.PageSize, whereStr, "order by [AskId] desc");
            cgv.DataBind();
            // The default page is the filter URL without a page number. UrlPattern appends a {0}
            // placeholder for the page, for example admin_ask.aspx?mid=5&user=x&page={0}.
            Pager1.DefaultPage = GetUrlPattern();
            Pager1.UrlPattern = Pager1.DefaultPage + "&page={0}";
            // The count uses the same whereStr as the rows, so the number of pages matches the
            // filtered list.
            Pager1.RecoardCount = AskCenter.GetAskCount(whereStr);
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 1);
        }

        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <returns></returns>
        private string GetWhereStr()
        {
            // The ModelId condition is always present, so a request without mid filters on ModelId
            // = 0. Numeric filters are appended as integers. Text filters go through CleanInput,
            // have single quotes doubled (for example ab'c becomes ab''c), and match anywhere in
            // the column through LIKE '%…%'.
            StringBuilder sbWhere = new StringBuilder("[ModelId] = " + modelid);
            if (askid > 0)
            {
                sbWhere.Append(" AND [AskId] = " + askid);
            }
            if (orderNo != string.Empty)
            {
                sbWhere.Append(" AND [OrderNo] LIKE '%" + Utils.CleanInput(orderNo).Replace("'", "''") + "%'");
            }
            if (shippingNo != string.Empty)
            {
                sbWhere.Append(" AND [ShippingNo] LIKE '%" + Utils.CleanInput(shippingNo).Replace("'", "''") + "%'");
            }
            if (ordergoodsNo != string.Empty)
            {
                sbWhere.Append(" AND [OrderGoodsNo] LIKE '%" + Utils.CleanInput(ordergoodsNo).Replace("'", "''") + "%'");
            }
            if (adduserName != string.Empty)
            {
                sbWhere.Append(" AND [AddUserName] LIKE '%" + Utils.CleanInput(adduserName).Replace("'", "''") + "%'");
            }
            if (adminid > 0)
            {
                sbWhere.Append(" AND [AdminId] = " + adminid);
            }
            if (appraiselevel > -1)
            {
                sbWhere.Append(" AND [AppraiseLevel] = " + appraiselevel);
            }
            if (replystatus > -1)
            {
                sbWhere.Append(" AND [ReplyStatus] = " + replystatus);
            }
            if (statusid > -1)
            {
                sbWhere.Append(" AND [StatusId] = " + statusid);
            }

            return sbWhere.ToString();
        }

        #endregion


        #region 绑定删除命令事件

        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            AskCenter fc = new AskCenter();
            switch (e.CommandName)
            {
                case "DelItem":
                    // The command argument is converted to int and back to a string, so a
                    // non-numeric argument is passed as "0".
                    fc.DeleteAsk(Utils.StrToInt(e.CommandArgument, 0).ToString());
                    break;
            }
            // Rebinds because Page_Load bound the grid before this delete ran.
            CgvGridBind();
        }
        #endregion

        #region 批量删除

        protected void delbtn_Click(object sender, EventArgs e)
        {
            // The hidden field carries a comma-separated list of ids. An empty value skips
            // deletion but still rebinds.
            if (idstb.Value != string.Empty)
            {
                string ids = GetIdList(idstb.Value);
                if (ids != string.Empty)
                {
                    AskCenter fac = new AskCenter();
                    fac.DeleteAsk(ids);
                }
            }
            CgvGridBind();
        }

        /// <summary>
        /// 将逗号分隔的编号整理为数字列表
        /// </summary>
        /// <returns></returns>
        private string GetIdList(string value)
        {
            // Keeps only positive integers, joined with commas; for example, "3,x,-1,,7" becomes
            // "3,7". int.TryParse accepts surrounding spaces, so " 7" counts. An empty result
            // means no delete call is made.
            StringBuilder sb = new StringBuilder();
            foreach (string part in value.Split(','))
            {
                int n;
                if (int.TryParse(part, out n) && n > 0)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(",");
                    }
                    sb.Append(n);
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// 获取QueryString
        /// </summary>
        /// <returns></returns>
        private string GetQuerystring()
        {
            // Builds the query string from the textboxes for a new search. It carries only mid and
            // the four text filters, so askid, adminid, appraiselevel, replystatus and statusid
            // are dropped when a search is run.
            StringBuilder sb = new StringBuilder("?mid=" + modelid);
            if (usernametb.Text.Trim() != string.Empty)
            {
                sb.Append("&user=" + Utils.CleanInput(usernametb.Text.Trim()));
            }
            if (orderNotb.Text.Trim() != string.Empty)
            {
                sb.Append("&no=" + Utils.CleanInput(orderNotb.Text.Trim()));
            }
            if (shippingNotb.Text.Trim() != string.Empty)
            {
                sb.Append("&sno=" + Utils.CleanInput(shippingNotb.Text.Trim()));
            }
            if (orderGoodsNotb.Text.Trim() != string.Empty)
            {
                sb.Append("&ono=" + Utils.CleanInput(orderGoodsNotb.Text.Trim()));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 获取UrlPattern
        /// </summary>
        /// <returns></returns>
        private string GetUrlPattern()
        {
            // Rebuilds the current filter URL from the request values, not from the textboxes, so
            // paging keeps the filter that produced the list on screen. Like GetQuerystring, it
            // carries only mid and the four text filters.
            StringBuilder sb = new StringBuilder("admin_ask.aspx?mid=" + modelid);
            if (adduserName != string.Empty)
            {
                sb.Append("&user=" + adduserName);
            }
            if (orderNo != string.Empty)
            {
                sb.Append("&no=" + orderNo);
            }
            if (shippingNo != string.Empty)
            {
                sb.Append("&sno=" + shippingNo);
            }
            if (ordergoodsNo != string.Empty)
            {
                sb.Append("&ono=" + ordergoodsNo);
            }
            return sb.ToString();
        }
        #endregion

        protected void searchbtn_Click(object sender, EventArgs e)
        {
            // The redirect starts a new GET request. Its field initializers pick up the filters,
            // and its first-load branch shows them in the textboxes.
            Response.Redirect("admin_ask.aspx" + GetQuerystring());
        }

        protected void allbtn_Click(object sender, EventArgs e)
        {
            // Redirecting without parameters clears every filter, including mid, so the list falls
            // back to ModelId = 0.
            Response.Redirect("admin_ask.aspx");
        }

    }

}
