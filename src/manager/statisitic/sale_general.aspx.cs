/*
 * Lists orders that are paid, shipped and not refunded, optionally bounded by order time, with a
 * total weight and paging, and exports the same set to an Excel sheet. On first load the time1 and
 * time2 query values fill the two date boxes. CreateWhereStr then turns the box text into one
 * filter, which the grid query, the weight sum, the record count and the export all use, so they
 * cover the same orders. Search encodes the dates into a redirect URL, so each search is a fresh
 * request. Protected helpers format row values, and GetServeiceType is also used by the export.
 */
namespace Symevik.WebSite.manager.statisitic
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using Symevik.Common;
    using Symevik.Control;
    using Symevik.Core;
    using Symevik.Entity;
    using Discuz.Toolkit;

    /// <summary>
    /// 快件列表
    /// </summary>
    public class sale_general : AdminPage
    {
        /// <summary>
        /// These are read when the page object is built, so they hold the current request's query
        /// values; the export title uses these raw values, not the text box contents.
        /// </summary>
        private string time1 = SYMEVIKRequest.GetString("time1");
        private string time2 = SYMEVIKRequest.GetString("time2");
        /// <summary>
        /// Holds the total weight of all matching orders, not just the current page; it is set only
        /// in OrderLoad and stays 0 on postbacks.
        /// </summary>
        protected decimal weight = 0;

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Symevik.Control.TextBox starttb;
        protected Symevik.Control.TextBox endtb;
        protected Symevik.Control.Button searchbtn;
        protected Symevik.Control.Button allbtn;
        protected System.Web.UI.WebControls.LinkButton createExcelbtn;
        protected System.Web.UI.WebControls.GridView cgv;
        protected Pager Pager1;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Loading only on the first request keeps postbacks from rebinding; the search and
            // export handlers redirect or send a file instead.
            if (!Page.IsPostBack)
            {
                starttb.Text = Server.UrlDecode(this.time1);
                endtb.Text = Server.UrlDecode(this.time2);
                OrderLoad();

            }
            // DataBind runs on every request, so binding expressions such as weight are evaluated
            // even on postbacks where the grid was not reloaded.
            this.Page.DataBind();
        }

        /// <summary>
        /// 加载订单列表
        /// </summary>
        private void OrderLoad()
        {
            string whereStr = CreateWhereStr();

            // The page query value is one-based with default 1, and GetOrder receives it minus
            // one, so page=3 asks for index 2.
            cgv.DataSource = OrderCenter.GetOrder(SYMEVIKRequest.GetInt("page", 1) - 1, Pager1.PageSize, whereStr, "ORDER BY [OrderId] DESC");
            cgv.DataBind();
            // The weight and the count use the same where string as the grid, so they span every
            // matching order across all pages.
            weight = OrderCenter.GetWeight(whereStr);

            string querystring = GetQuerystring();

            // The pager substitutes the page number for {0}.
            Pager1.UrlPattern = "sale_general.aspx?" + querystring + "&page={0}";
            Pager1.DefaultPage = "sale_general.aspx?" + querystring;
            Pager1.RecoardCount = OrderCenter.GetOrderCount(whereStr);
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 0);
        }

        /// <summary>
        /// A value whose string form is "0" gives the basic-service label, and any other value
        /// gives the advanced-service label; ToString is called on the argument, so it must not be
        /// null.
        /// </summary>
        protected string GetServeiceType(object serviceType)
        {
            if (serviceType.ToString() == "0")
            {
                return "基本服务";
            }

            return "高级服务";
        }

        /// <summary>
        /// 返回whereStr
        /// </summary>
        /// <returns></returns>
        private string CreateWhereStr()
        {
            System.Text.StringBuilder whereSb = new System.Text.StringBuilder();
            // The fixed part keeps orders with status 0 or 2 that are paid, shipped and not
            // refunded; the date bounds are ANDed onto it.
            whereSb.Append(" ([StatusId] = 0 OR [StatusId] = 2) AND [PaymentStatus] = 1 AND [ShippingStatus] > 0 AND [RefundStatus] = 0 ");
            if (starttb.Text.Trim() != string.Empty)
            {
                try
                {
                    // If DateTime.Parse rejects the text, the empty catch drops it, so a bad date
                    // widens the range instead of failing the page.
                    DateTime time = DateTime.Parse(starttb.Text.Trim());
                    // The parsed value is rewritten in a fixed yyyy-MM-dd HH:mm:ss form whatever
                    // the input format; a date typed without a time becomes midnight at its start.
                    whereSb.Append(" AND [OrderTime] >= '" + time.ToString("yyyy-MM-dd HH:mm:ss") + "'");
                }
                catch { }
            }
            if (endtb.Text.Trim() != string.Empty)
            {
                try
                {
                    DateTime time = DateTime.Parse(endtb.Text.Trim());
                    whereSb.Append(" AND [OrderTime] <= '" + time.ToString("yyyy-MM-dd HH:mm:ss") + "'");
                }
                catch { }
            }

            return whereSb.ToString();
        }

        private string GetQuerystring()
        {
            System.Text.StringBuilder qsSb = new StringBuilder();

            // The string starts with '?' and a fixed q entry, so later parameters can always be
            // appended with '&'.
            qsSb.Append("?q=-------------majexpress----------------");
            // These checks test the untrimmed text, while the value appended is trimmed and passed
            // through Utils.CleanInput.
            if (starttb.Text != string.Empty)
                qsSb.Append("&time1=" + Utils.CleanInput(starttb.Text.Trim()));
            if (endtb.Text != string.Empty)
                qsSb.Append("&time2=" + Utils.CleanInput(endtb.Text.Trim()));
            return qsSb.ToString();
        }

        protected string GetInsurance(object needInsurance, object insurance)
        {
            // Only when needInsurance is "1" is the insurance amount parsed and shown in N2
            // format, with two decimals and group separators; otherwise the no-insurance label is
            // returned.
            if (needInsurance.ToString() == "1")
            {
                return decimal.Parse(insurance.ToString()).ToString("N2");
            }
            return "无";
        }

        protected void searchbtn_Click(object sender, System.EventArgs e)
        {
            // The redirect puts the dates in the URL, and the next first load reads them back as
            // time1 and time2.
            Response.Redirect("sale_general.aspx" + GetQuerystring());
        }

        protected void allbtn_Click(object sender, EventArgs e)
        {
            // Redirecting without parameters clears both dates, so all orders that meet the fixed
            // conditions are listed.
            Response.Redirect("sale_general.aspx");
        }

        #region MyXls excel
        protected void createExcelbtn_Click(object sender, EventArgs e)
        {

            org.in2bits.MyXls.XlsDocument xls = new org.in2bits.MyXls.XlsDocument();//创建Excel文档的类
            xls.FileName = DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls";//设置文件名
            org.in2bits.MyXls.Worksheet ws = xls.Workbook.Worksheets.Add("订单统计");//在Workbook中创建工作簿
            // MergeArea(1, 1, 1, 8) spans row 1 across columns 1 to 8, matching the eight header
            // cells in row 2, so the title sits centred above them.
            org.in2bits.MyXls.MergeArea merge = new org.in2bits.MyXls.MergeArea(1, 1, 1, 8);
            ws.AddMergeArea(merge);//添加一个合并区域
            org.in2bits.MyXls.Cell cell = ws.Cells.Add(1, 1, this.time1 + "至" + this.time2 + "销售统计");//创建一个单元格
            cell.Font.Weight = org.in2bits.MyXls.FontWeight.Bold;
            cell.HorizontalAlignment = org.in2bits.MyXls.HorizontalAlignments.Centered;
            cell = ws.Cells.Add(2, 1, "订单号");
            cell = ws.Cells.Add(2, 2, "下单时间");
            cell = ws.Cells.Add(2, 3, "客户名");
            cell = ws.Cells.Add(2, 4, "收货人");
            cell = ws.Cells.Add(2, 5, "服务类型");
            cell = ws.Cells.Add(2, 6, "重量(LBS)");
            cell = ws.Cells.Add(2, 7, "保价金额");
            cell = ws.Cells.Add(2, 8, "扣费金额");
            // This call takes no page size and is given index 0 with the same filter as the grid;
            // the loop writes every row it returns.
            IList<OrderInfo> list = OrderCenter.GetOrder(0, CreateWhereStr(), "ORDER BY [OrderId] DESC");
            for (int i=0;i<list.Count;i++)
            {
                // Data rows start at row 3, below the title and header rows, so item i goes to row
                // 3 + i.
                cell = ws.Cells.Add(3 + i, 1, list[i].OrderNo);
                cell = ws.Cells.Add(3 + i, 2, list[i].OrderTime.ToString("yyyy-MM-dd"));
                // The customer cell appends a storage number that is looked up separately for each
                // order.
                cell = ws.Cells.Add(3 + i, 3, list[i].UserName+"("+UserCenter.GetStorageNo(list[i].UserId)+")");
                cell = ws.Cells.Add(3 + i, 4, list[i].ShipTo);
                cell = ws.Cells.Add(3 + i, 5, GetServeiceType(list[i].ServiceType));
                cell = ws.Cells.Add(3 + i, 6, list[i].Weight);
                cell = ws.Cells.Add(3 + i, 7, list[i].Insurance);
                cell = ws.Cells.Add(3 + i, 8, list[i].TotalPrice);

            }
            // The sheet is written to disk under ~/upfiles first because the download helper
            // streams from a file path; its name is the timestamp set above.
            xls.Save(Server.MapPath("~/upfiles/"), true);

            FileOperator.ResponseFile(Request, Response, xls.FileName, Server.MapPath("~/upfiles/" + xls.FileName), 1024 * 100);
            // The temporary file is deleted after it has been sent.
            FileOperator.DeleteFile(Server.MapPath("~/upfiles/" + xls.FileName));
        }
        #endregion




    }
}
