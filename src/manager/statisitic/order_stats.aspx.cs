/*
 * Builds order statistics for a date range: four status counts, counts per shipping method and
 * counts per payment method. These are shown as three FusionCharts pies and can be exported as a
 * three-sheet Excel file. The range lives in the starttimetb and endtimetb boxes, which Page_Load
 * fills from the time1 and time2 query values or with a default of the last seven days. Every
 * chart and export method reads the boxes again through GetDateText, so the boxes must be filled
 * before any of them runs. The search button redirects with the new range, making each range a
 * fresh GET.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Symevik.Core;
using Symevik.Common;
using Symevik.Config;
using Symevik.Entity;
using Symevik.WebSite.manager.inc;
using System.Text;
using org.in2bits.MyXls;

namespace Symevik.WebSite.manager.statisitic
{
    public partial class order_stats : AdminPage
    {
        /// <summary>
        /// One OrderCenter and one UserCenter per page instance, shared by the chart and export
        /// methods.
        /// </summary>
        private OrderCenter oc = new OrderCenter();
        private UserCenter uc = new UserCenter();
        /// <summary>
        /// Total over all paid, unrefunded orders with no date filter. It is set only on the first
        /// GET, so on a postback it stays 0.
        /// </summary>
        protected decimal validPrice = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                this.validPrice = oc.GetTotals("[PaymentStatus] = 1 AND [RefundStatus] = 0");
                // Both values must be present. If either is missing, both boxes take the default
                // range, from seven days before today to today.
                if (SYMEVIKRequest.GetString("time1") != string.Empty && SYMEVIKRequest.GetString("time2") != string.Empty)
                {
                    // Parsing and rewriting as yyyy-MM-dd drops any time part. Text DateTime.Parse
                    // cannot read throws a FormatException, which nothing here catches.
                    starttimetb.Text = DateTime.Parse(SYMEVIKRequest.GetString("time1")).ToString("yyyy-MM-dd");
                    endtimetb.Text = DateTime.Parse(SYMEVIKRequest.GetString("time2")).ToString("yyyy-MM-dd");
                }
                else
                {
                    starttimetb.Text = DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd");
                    endtimetb.Text = DateTime.Now.ToString("yyyy-MM-dd");
                }
            }
        }

        public string GetOrderChartHtml()
        {
            // The chart XML is the graph element with display attributes, then one set element per
            // slice, then shared font styles. The three chart methods differ only in caption, data
            // and chart id.
            string pie3DStr = "<graph caption='订单概况' decimalPrecision='2' showPercentageValues='0' showNames='1' showValues='1' showPercentageInLabel='0' pieYScale='45' pieBorderAlpha='40' pieFillAlpha='70' pieSliceDepth='15' pieRadius='100' outCnvBaseFontSize='13' baseFontSize='12'>";
            pie3DStr += GetOrderCount();
            pie3DStr += "<styles><definition><style type='font' name='CaptionFont' color='666666' size='15' /><style type='font' name='SubCaptionFont' bold='0' /></definition><application><apply toObject='caption' styles='CaptionFont' /><apply toObject='SubCaption' styles='SubCaptionFont' /></application></styles>";
            pie3DStr += "</graph>";
            // The empty URL argument and the XML argument hand the data to the 650 by 400 pie
            // inline.
            return FusionCharts.RenderChart("/include/FusionCharts/pie3d.swf", "", pie3DStr, "OrderChart", "650", "400", false, true);
        }

        private string GetOrderCount()
        {
            StringBuilder str = new StringBuilder();
            // Slice order is fixed and matches the GetOrderCount status numbers 0 to 3, and only
            // the 已成交 slice is pulled out. Each call runs its own count query.
            str.Append("<set name='已确认' value='" + GetOrderCount(0) + "' isSliced='0' color='FFCC33' />");
            str.Append("<set name='已成交' value='" + GetOrderCount(1) + "' isSliced='1' color='33FF66' />");
            str.Append("<set name='未确认' value='" + GetOrderCount(2) + "' isSliced='0' color='FF6600' />");
            str.Append("<set name='无效或已撤消' value='" + GetOrderCount(3) + "' isSliced='0' color='CC3399' />");
            return str.ToString();
        }

        public string GetShippingChartHtml()
        {
            string pie3DStr = "<graph caption='配送方式' decimalPrecision='2' showPercentageValues='0' showNames='1' showValues='1' showPercentageInLabel='0' pieYScale='45' pieBorderAlpha='40' pieFillAlpha='70' pieSliceDepth='15' pieRadius='100' outCnvBaseFontSize='13' baseFontSize='12'>";
            pie3DStr += GetShippingCount();
            pie3DStr += "<styles><definition><style type='font' name='CaptionFont' color='666666' size='15' /><style type='font' name='SubCaptionFont' bold='0' /></definition><application><apply toObject='caption' styles='CaptionFont' /><apply toObject='SubCaption' styles='SubCaptionFont' /></application></styles>";
            pie3DStr += "</graph>";
            return FusionCharts.RenderChart("/include/FusionCharts/pie3d.swf", "", pie3DStr, "ShippingChart", "650", "400", false, true);
        }

        private string GetShippingCount()
        {
            StringBuilder str = new StringBuilder();
            // One slice per row returned for the range, with the row's name and value inserted as
            // they are.
            IList<BaseClass> bcs = oc.GetOrderGoodsShippingStatistic(GetDateText(starttimetb.Text), GetDateText(endtimetb.Text));
            foreach (BaseClass bc in bcs)
            {
                str.Append("<set name='" + bc.ItemName + "' value='" + bc.ItemValue + "' />");
            }
            return str.ToString();
        }

        public string GetPaymentChartHtml()
        {
            string pie3DStr = "<graph caption='支付方式' decimalPrecision='2' showPercentageValues='0' showNames='1' showValues='1' showPercentageInLabel='0' pieYScale='45' pieBorderAlpha='40' pieFillAlpha='70' pieSliceDepth='15' pieRadius='100' outCnvBaseFontSize='13' baseFontSize='12'>";
            pie3DStr += GetPaymentCount();
            pie3DStr += "<styles><definition><style type='font' name='CaptionFont' color='666666' size='15' /><style type='font' name='SubCaptionFont' bold='0' /></definition><application><apply toObject='caption' styles='CaptionFont' /><apply toObject='SubCaption' styles='SubCaptionFont' /></application></styles>";
            pie3DStr += "</graph>";
            return FusionCharts.RenderChart("/include/FusionCharts/pie3d.swf", "", pie3DStr, "PaymentChart", "650", "400", false, true);
        }

        private string GetPaymentCount()
        {
            StringBuilder str = new StringBuilder();
            IList<BaseClass> bcs = uc.GetPaymentStatistic(GetDateText(starttimetb.Text), GetDateText(endtimetb.Text));
            foreach (BaseClass bc in bcs)
            {
                str.Append("<set name='");
                // A row with an empty name is labelled 系统支付 (system payment); the Excel export
                // applies the same rule.
                if (bc.ItemName == "")
                    str.Append("系统支付");
                else
                    str.Append(bc.ItemName);
                str.Append("' value='" + bc.ItemValue + "' />");
            }
            return str.ToString();
        }

        protected void searchbtn_Click(object sender, EventArgs e)
        {
            StringBuilder url = new StringBuilder();
            // The raw box text goes into the URL; Page_Load parses it and rewrites it as
            // yyyy-MM-dd.
            url.Append("order_stats.aspx?time1=" + starttimetb.Text.Trim());
            url.Append("&time2=" + endtimetb.Text.Trim());
            Response.Redirect(url.ToString());
        }

        private string GetDateText(string text)
        {
            // Reduces any text DateTime.Parse accepts to its day, dropping a time part. Empty or
            // unreadable text throws a FormatException.
            return DateTime.Parse(text.Trim()).ToString("yyyy-MM-dd");
        }

        //获取统计量
        private int GetOrderCount(int status)
        {
            int onum = 0;
            // Both bounds become midnight DATETIME values; the upper bound is the midnight after
            // the end day, so an end of 2024-03-05 includes all of 2024-03-05.
            string curtime = "[OrderTime] >= CAST('" + GetDateText(starttimetb.Text) + "' AS DATETIME) AND [OrderTime] <  CAST('" + DateTime.Parse(GetDateText(endtimetb.Text)).AddDays(1).ToString("yyyy-MM-dd") + "' AS DATETIME)";
            // The four filters can overlap: an order with StatusId 2, PaymentStatus 1 and
            // RefundStatus 0 counts in both 已确认 and 已成交, so the slices need not add up to the
            // orders in range. Any other status number returns 0.
            switch (status)
            {
                case 0: //已确认
                    onum = OrderCenter.GetOrderCount(curtime + " AND [StatusId] = 2 AND [RefundStatus] = 0");
                    break;
                case 1: //已成交
                    onum = OrderCenter.GetOrderCount(curtime + " AND [PaymentStatus] = 1 AND [RefundStatus] = 0");
                    break;
                case 2: //未确认
                    onum = OrderCenter.GetOrderCount(curtime + " AND ([StatusId] = 0 AND [ShippingStatus] > 0 AND [RefundStatus] = 0)");
                    break;
                case 3: //无效或撤消
                    // Any refunded order lands here whatever its other fields, as does any order
                    // with StatusId 1.
                    onum = OrderCenter.GetOrderCount(curtime + " AND ([RefundStatus] > 0 OR [StatusId] = 1)");
                    break;
            }
            return onum;
        }

        protected void createExcelbtn_Click(object sender, EventArgs e)
        {
            //创建EXCEL
            XlsDocument xls = new XlsDocument();
            // Named by the export time to the second, so two exports in the same second share a
            // file name.
            xls.FileName = DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls";

            // Sheet one has the title merged over columns 1 to 4, the status names in row 2 and
            // the counts in row 3; each count is a fresh query.
            Worksheet sheet = xls.Workbook.Worksheets.Add("会员购买率");
            MergeArea mergeArea1 = new MergeArea(1, 1, 1, 4);
            sheet.AddMergeArea(mergeArea1);
            Cell cell = sheet.Cells.Add(1, 1, "订单概况");
            cell.Font.Weight = FontWeight.Bold;
            cell.HorizontalAlignment = HorizontalAlignments.Centered;

            cell = sheet.Cells.Add(2, 1, "已确认");
            cell = sheet.Cells.Add(2, 2, "已成交");
            cell = sheet.Cells.Add(2, 3, "未确认");
            cell = sheet.Cells.Add(2, 4, "无效或撤消");
            cell = sheet.Cells.Add(3, 1, GetOrderCount(0));
            cell = sheet.Cells.Add(3, 2, GetOrderCount(1));
            cell = sheet.Cells.Add(3, 3, GetOrderCount(2));
            cell = sheet.Cells.Add(3, 4, GetOrderCount(3));

            Worksheet sheet3 = xls.Workbook.Worksheets.Add("配送方式");
            // Same query as the shipping chart. Each method becomes a column, with its name in row
            // 2 and its value in row 3, so the third method sits in column 3.
            IList<BaseClass> bcs = oc.GetOrderGoodsShippingStatistic(GetDateText(starttimetb.Text), GetDateText(endtimetb.Text));
            // The title merge spans one column per shipping method, and at least one column when
            // there are no rows.
            mergeArea1 = new MergeArea(1, 1, 1, Math.Max(1, bcs.Count));
            sheet3.AddMergeArea(mergeArea1);
            cell = sheet3.Cells.Add(1, 1, "配送方式");
            cell.Font.Weight = FontWeight.Bold;
            cell.HorizontalAlignment = HorizontalAlignments.Centered;
            for (int i = 0; i < bcs.Count; i++)
            {
                cell = sheet3.Cells.Add(2, 1 + i, bcs[i].ItemName);
                cell = sheet3.Cells.Add(3, 1 + i, bcs[i].ItemValue);
            }

            Worksheet sheet4 = xls.Workbook.Worksheets.Add("支付方式");
            // The payment sheet uses the same layout, with empty names written as 系统支付.
            IList<BaseClass> payments = uc.GetPaymentStatistic(GetDateText(starttimetb.Text), GetDateText(endtimetb.Text));
            mergeArea1 = new MergeArea(1, 1, 1, Math.Max(1, payments.Count));
            sheet4.AddMergeArea(mergeArea1);
            cell = sheet4.Cells.Add(1, 1, "支付方式");
            cell.Font.Weight = FontWeight.Bold;
            cell.HorizontalAlignment = HorizontalAlignments.Centered;
            for (int i = 0; i < payments.Count; i++)
            {
                if (payments[i].ItemName == "")
                    cell = sheet4.Cells.Add(2, 1 + i, "系统支付");
                else
                    cell = sheet4.Cells.Add(2, 1 + i, payments[i].ItemName);
                cell = sheet4.Cells.Add(3, 1 + i, payments[i].ItemValue);
            }
            // Written to ~/upfiles, overwriting any file of that name, streamed to the client and
            // then deleted.
            xls.Save(Server.MapPath("~/upfiles/"), true);
            FileOperator.ResponseFile(Page.Request, Page.Response, xls.FileName, Server.MapPath("~/upfiles/" + xls.FileName), 1024 * 100);
            FileOperator.DeleteFile(Server.MapPath("~/upfiles/" + xls.FileName));
        }
    }
}
