/*
 * Lists delivery records that have a delivery number and StatusId 1, page by page, filtered by an
 * optional date range, and exports the same filter to an Excel file. The range travels in the
 * time1 and time2 query values. Page_Load copies them into the date boxes on the first GET,
 * CreateWhereStr turns the boxes into a SQL filter, and OrderLoad uses that filter for both the
 * grid page and the pager's record count. The search button only redirects with the new range, so
 * each filtered view is a fresh GET.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using Symevik.Core;
using Symevik.Common;
using Symevik.Entity;
using Symevik.WebSite.manager.inc;
using Symevik.Config;
using org.in2bits.MyXls;

namespace Symevik.WebSite.manager.statisitic
{
    public partial class delivery_static : AdminPage
    {
        /// <summary>
        /// Kept as read from the URL; the Excel title uses these, not the date boxes.
        /// </summary>
        private string time1 = SYMEVIKRequest.GetString("time1");
        private string time2 = SYMEVIKRequest.GetString("time2");

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                starttb.Text = Server.UrlDecode(time1);
                endtb.Text = Server.UrlDecode(time2);
                // Must follow filling the boxes, since the filter is built from their text.
                this.OrderLoad();
            }
            Page.DataBind();
        }

        private void OrderLoad()
        {
            string where = this.CreateWhereStr();
            // "page" is 1-based in the URL and GetDeliveryList gets page minus one, so page=3 asks
            // for index 2. Without "page", both the list index and PageIndex are 0.
            cgv.DataSource = DeliveryCenter.GetDeliveryList(SYMEVIKRequest.GetInt("page", 1) - 1, this.Pager1.PageSize, where, "ORDER BY [OrderId] DESC");
            cgv.DataBind();

            string qs = GetQuerystring();
            this.Pager1.UrlPattern = "delivery_static.aspx?" + qs + "&page={0}";
            this.Pager1.DefaultPage = "delivery_static.aspx?" + qs;
            // Same filter string as the list, so the total matches the rows being paged.
            this.Pager1.RecoardCount = DeliveryCenter.GetDeliveryCount(where);
            this.Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 0);
        }

        private string CreateWhereStr()
        {
            StringBuilder str = new StringBuilder();
            str.Append("[DeliveryNo] != '' AND [StatusId] = 1 ");

            if (starttb.Text.Trim() != string.Empty)
            {
                // Text that DateTime.Parse cannot read throws, and the empty catch drops only this
                // bound.
                try
                {
                    DateTime dt = DateTime.Parse(starttb.Text.Trim());
                    // Casting both sides to DATE drops the time of day, so the comparison is by
                    // whole day.
                    str.Append(" AND CAST([UpTime] AS DATE) >= CAST('" + dt.ToString("yyyy-MM-dd hh:mm:ss") + "' AS DATE)");
                }
                catch
                {
                }
            }

            if (endtb.Text.Trim() != string.Empty)
            {
                try
                {
                    DateTime dt = DateTime.Parse(endtb.Text.Trim());
                    // Same whole-day rule: a row updated at 23:59 on the end day still matches.
                    str.Append(" AND CAST([UpTime] AS DATE) <= CAST('" + dt.ToString("yyyy-MM-dd hh:mm:ss") + "' AS DATE)");
                }
                catch
                {
                }
            }

            return str.ToString();
        }

        private string GetQuerystring()
        {
            StringBuilder str = new StringBuilder();
            str.Append("?q=-------------majexpress----------------");
            if (starttb.Text != string.Empty)
                str.Append("&time1=" + Utils.CleanInput(starttb.Text.Trim()));
            if (endtb.Text != string.Empty)
                str.Append("&time2=" + Utils.CleanInput(endtb.Text.Trim()));
            return str.ToString();
        }

        protected void searchbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("delivery_static.aspx" + GetQuerystring());
        }

        protected string GetInsurance(object needInsurance, object insurance)
        {
            // Only "1" shows the amount, with two decimals, so 12.5 becomes 12.50; anything else
            // shows 无 (none).
            if (needInsurance.ToString() == "1")
                return decimal.Parse(insurance.ToString()).ToString("N2");
            return "无";
        }

        protected void allbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("delivery_static.aspx");
        }

        protected void createExcelbtn_Click(object sender, EventArgs e)
        {
            //创建EXCEL
            XlsDocument xls = new XlsDocument();
            xls.FileName = DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls";

            Worksheet sheet = xls.Workbook.Worksheets.Add("运单统计");
            // Row 1 holds the title merged over columns 1 to 8, row 2 holds the nine headings, and
            // record i goes on row 3 + i.
            MergeArea mergeArea1 = new MergeArea(1, 1, 1, 8);
            sheet.AddMergeArea(mergeArea1);
            Cell cell = sheet.Cells.Add(1, 1, time1 + "至" + time2 + "运单统计");
            cell.Font.Weight = FontWeight.Bold;
            cell.HorizontalAlignment = HorizontalAlignments.Centered;

            cell = sheet.Cells.Add(2, 1, "订单号");
            cell = sheet.Cells.Add(2, 2, "运单号");
            cell = sheet.Cells.Add(2, 3, "货物说明");
            cell = sheet.Cells.Add(2, 4, "客户名");
            cell = sheet.Cells.Add(2, 5, "收货人");
            cell = sheet.Cells.Add(2, 6, "收货地址");
            cell = sheet.Cells.Add(2, 7, "联系电话");
            cell = sheet.Cells.Add(2, 8, "手机");
            cell = sheet.Cells.Add(2, 9, "最后更新");

            string where = this.CreateWhereStr();
            IList<DeliveryListInfo> departmentList = DeliveryCenter.GetDeliveryList(0, where, "ORDER BY [OrderId] DESC");
            for (int i = 0; i < departmentList.Count; i++)
            {
                cell = sheet.Cells.Add(3 + i, 1, departmentList[i].OrderNo);
                cell = sheet.Cells.Add(3 + i, 2, departmentList[i].DeliveryNo);
                cell = sheet.Cells.Add(3 + i, 3, departmentList[i].Note);
                // One GetStorageNo call per row, shown in parentheses after the user name.
                cell = sheet.Cells.Add(3 + i, 4, departmentList[i].UserName + "(" + UserCenter.GetStorageNo(departmentList[i].UserId) + ")");
                cell = sheet.Cells.Add(3 + i, 5, departmentList[i].ShipTo);
                cell = sheet.Cells.Add(3 + i, 6, departmentList[i].Address);
                cell = sheet.Cells.Add(3 + i, 7, departmentList[i].Tel);
                cell = sheet.Cells.Add(3 + i, 8, departmentList[i].Mobile);
                cell = sheet.Cells.Add(3 + i, 9, departmentList[i].UpTime);
            }

            // Written to ~/upfiles, overwriting any file of that name, streamed to the client,
            // then deleted.
            xls.Save(Server.MapPath("~/upfiles/"), true);
            FileOperator.ResponseFile(Page.Request, Page.Response, xls.FileName, Server.MapPath("~/upfiles/" + xls.FileName), 1024 * 100);
            FileOperator.DeleteFile(Server.MapPath("~/upfiles/" + xls.FileName));
        }
    }
}
