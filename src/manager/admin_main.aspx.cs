/*
 * Gathers dashboard figures for the admin home page on first load and stores them in protected
 * fields the template reads through data binding. These include order counts by status, today's
 * and yesterday's order counts and totals, a user money total, and server and process details. Two
 * public methods render seven-day column charts of order counts and sales through FusionCharts,
 * building the chart XML from per-day statistics returned by OrderCenter. Each probe that can
 * throw falls back to a fixed "unknown" text.
 */
namespace Symevik.WebSite.manager
{
    using Symevik.Common;
    using Symevik.Config;
    using Symevik.Core;
    using Symevik.Entity;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Text;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    public class admin_main : AdminPage
    {
        private OrderCenter oc = new OrderCenter();
        protected string ServerOS;
        protected string CpuSum;
        protected string CpuType;
        protected string ServerSoft;
        protected string MachineName;
        protected string ServerName;
        protected string ServerPath;
        protected string ServerNet;
        protected string ServerArea;
        protected string ServerTimeOut;
        protected string ServerStart;
        protected string PrStart;
        protected string AspNetN;
        protected string AspNetCpu;
        protected string ServerSessions;
        protected string ServerApp;
        protected string ServerCache;
        protected string ServerAppN;
        protected string ServerFso;
        protected string RunTime;
        protected string MemberName;
        protected string AdminLevel;
        protected int noProcess;
        protected int noConfirm;
        protected int noPayed;
        protected int finished;
        protected int shipping;
        protected int iscanceled;
        protected int ordersToday;
        protected int ordersYestoday;
        protected decimal ordersTotalToday;
        protected decimal ordersTotalYestoday;
        protected decimal totals;
        protected HtmlHead Head1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                // Each count is given a SQL WHERE fragment; the meaning of the status codes is
                // defined by the order data.
                this.noProcess = OrderCenter.GetOrderCount("[ShippingStatus] = 2 AND [PaymentStatus] = 1 AND [RefundStatus] = 0 ");
                this.noConfirm = OrderCenter.GetOrderCount("[ShippingStatus] = 0 AND [PaymentStatus] = 1 AND [RefundStatus] = 0 ");
                this.noPayed = OrderCenter.GetOrderCount("[PaymentStatus] = 0 AND [RefundStatus] = 0 ");
                this.finished = OrderCenter.GetOrderCount("[StatusId] = 2 ");
                this.shipping = OrderCenter.GetOrderCount("[StatusId] = 0 AND [ShippingStatus] = 1 ");
                this.iscanceled = OrderCenter.GetOrderCount("[StatusId] = 1 ");
                // Today's window starts after 23:59:59 yesterday and runs up to the current
                // second; for example, at 14:00 it covers orders from after yesterday 23:59:59
                // through 14:00:00 today.
                this.ordersToday = OrderCenter.GetOrderCount("[OrderTime] > CAST('" + DateTime.Now.AddDays(-1.0).ToString("yyyy-MM-dd") + " 23:59:59' AS DATETIME) AND [OrderTime] <= CAST('" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' AS DATETIME)");
                this.ordersTotalToday = this.oc.GetTotals("[OrderTime] > CAST('" + DateTime.Now.AddDays(-1.0).ToString("yyyy-MM-dd") + " 23:59:59' AS DATETIME) AND [OrderTime] <= CAST('" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' AS DATETIME)");
                // Yesterday's window starts after 23:59:59 two days ago and ends strictly before
                // midnight that began today.
                this.ordersYestoday = OrderCenter.GetOrderCount("[OrderTime] > CAST('" + DateTime.Now.AddDays(-2.0).ToString("yyyy-MM-dd") + " 23:59:59' AS DATETIME) AND [OrderTime] < CAST('" + DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00' AS DATETIME)");
                this.ordersTotalYestoday = this.oc.GetTotals("[OrderTime] > CAST('" + DateTime.Now.AddDays(-2.0).ToString("yyyy-MM-dd") + " 23:59:59' AS DATETIME) AND [OrderTime] < CAST('" + DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00' AS DATETIME)");
                UserCenter center = new UserCenter();
                // Passes 0 to GetUserMoney; what that argument selects is decided inside that
                // method.
                this.totals = center.GetUserMoney(0);
                this.DataLoad();
                base.Page.DataBind();
            }
        }

        /// <summary>
        /// Tries to create the COM object by its ProgID; any exception is reported as not
        /// supported.
        /// </summary>
        private string Check(string obj)
        {
            try
            {
                base.Server.CreateObject(obj);
                return "支持";
            }
            catch
            {
                return "不支持";
            }
        }

        private void DataLoad()
        {
            DateTime now = DateTime.Now;
            this.ServerOS = Environment.OSVersion.ToString();
            this.CpuSum = Environment.GetEnvironmentVariable("NUMBER_OF_PROCESSORS");
            this.CpuType = Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER");
            this.ServerSoft = base.Request.ServerVariables["SERVER_SOFTWARE"];
            this.MachineName = base.Server.MachineName;
            this.ServerName = base.Request.ServerVariables["SERVER_NAME"];
            this.ServerPath = base.Request.ServerVariables["APPL_PHYSICAL_PATH"];
            this.ServerNet = ".NET CLR " + Environment.Version.ToString();
            // Local offset from UTC in hours, with "+" added when positive; for example, a UTC+8
            // server shows "+8".
            this.ServerArea = ((DateTime.Now - DateTime.UtcNow).TotalHours > 0.0) ? ("+" + (DateTime.Now - DateTime.UtcNow).TotalHours.ToString()) : (DateTime.Now - DateTime.UtcNow).TotalHours.ToString();
            this.ServerTimeOut = base.Server.ScriptTimeout.ToString();
            // TickCount is milliseconds since system start, and dividing by 3,600,000 gives hours;
            // for example, 7,200,000 ms shows as "2.00".
            this.ServerStart = (((double) Environment.TickCount) / 3600000.0).ToString("N2");
            this.PrStart = this.GetPrStart();
            this.AspNetN = this.GetAspNetN();
            this.AspNetCpu = this.GetAspNetCpu();
            this.ServerSessions = base.Session.Contents.Count.ToString();
            this.ServerApp = base.Application.Contents.Count.ToString();
            this.ServerCache = base.Cache.Count.ToString();
            this.ServerAppN = this.GetServerAppN();
            this.ServerFso = this.Check("Scripting.FileSystemObject");
            this.ServerTimeOut = base.Server.ScriptTimeout.ToString() + "毫秒";
            if (this.ServerSoft == "")
            {
                this.ServerSoft = "无";
            }
            base.EnableViewState = false;
            DateTime endTime = DateTime.Now;
            TimeSpan span = endTime - now;
            // Milliseconds spent gathering the figures above, measured from the start of DataLoad.
            this.RunTime = span.TotalMilliseconds.ToString();
        }

        private string GetAspNetCpu()
        {
            try
            {
                return Process.GetCurrentProcess().TotalProcessorTime.TotalSeconds.ToString("N0");
            }
            catch
            {
                return "未知";
            }
        }

        private string GetAspNetN()
        {
            try
            {
                // Working-set bytes divided by 1,048,576 gives megabytes; for example, 52,428,800
                // bytes shows as "50.00M".
                return ((((double) Process.GetCurrentProcess().WorkingSet64) / 1048576.0).ToString("N2") + "M");
            }
            catch
            {
                return "未知";
            }
        }

        public string GetOrderChartHtml()
        {
            string xmlData = "<graph caption='7天内订单量走势'  xAxisName='' showValues='0' decimals='0' formatNumberScale='0'>" + this.GetOrderCount();
            xmlData = xmlData + "<styles><definition><style type='font' name='CaptionFont' color='666666' size='15' /><style type='font' name='SubCaptionFont' bold='0' /></definition><application><apply toObject='caption' styles='CaptionFont' /><apply toObject='SubCaption' styles='SubCaptionFont' /></application></styles>";
            xmlData = xmlData + "</graph>";
            return FusionCharts.RenderChart("/include/FusionCharts/column3d.swf", "", xmlData, "OrderChart", "450", "300", false, true);
        }

        private string GetOrderCount()
        {
            StringBuilder builder = new StringBuilder();
            // Fetches statistics for the last seven days including today; each entry's ItemName is
            // matched against a day-of-month number.
            IList<BaseClass> orderCountStatisticByDay = this.oc.GetOrderCountStatisticByDay(DateTime.Now.AddDays(-6.0), DateTime.Now);
            // i runs from -6 to 0, giving seven <set> entries from oldest to newest, so every day
            // appears even when it had no orders.
            for (int i = -6; i <= 0; i++)
            {
                int day = DateTime.Now.AddDays((double) i).Day;
                builder.Append("<set label='" + DateTime.Now.AddDays((double) i).ToString("yyyy年MM月dd日") + "' value='");
                // The stored value is used only when exactly one entry matches the day number; no
                // match or several matches write 0.
                if (orderCountStatisticByDay.Where<BaseClass>(p => p.ItemName == day.ToString()).Count<BaseClass>() == 1)
                {
                    builder.Append(orderCountStatisticByDay.Where<BaseClass>(p => p.ItemName == day.ToString()).First<BaseClass>().ItemValue);
                }
                else
                {
                    builder.Append("0");
                }
                builder.Append("' />");
            }
            return builder.ToString();
        }

        public string GetSalesChartHtml()
        {
            string xmlData = "<graph caption='7天内销售额走势'  xAxisName='' showValues='0' decimals='0' formatNumberScale='0'>" + this.GetSalesCount();
            xmlData = xmlData + "<styles><definition><style type='font' name='CaptionFont' color='666666' size='15' /><style type='font' name='SubCaptionFont' bold='0' /></definition><application><apply toObject='caption' styles='CaptionFont' /><apply toObject='SubCaption' styles='SubCaptionFont' /></application></styles>";
            xmlData = xmlData + "</graph>";
            return FusionCharts.RenderChart("/include/FusionCharts/column3d.swf", "", xmlData, "SaleweekChart", "450", "300", false, true);
        }

        private string GetSalesCount()
        {
            StringBuilder builder = new StringBuilder();
            // Same day-by-day matching as the order counts, but using the price statistics.
            IList<BaseClass> orderPriceStatisticByDay = this.oc.GetOrderPriceStatisticByDay(DateTime.Now.AddDays(-6.0), DateTime.Now);
            for (int i = -6; i <= 0; i++)
            {
                int day = DateTime.Now.AddDays((double) i).Day;
                builder.Append("<set label='" + DateTime.Now.AddDays((double) i).ToString("yyyy年MM月dd日") + "' value='");
                if (orderPriceStatisticByDay.Where<BaseClass>(p => p.ItemName == day.ToString()).Count<BaseClass>() == 1)
                {
                    // Only one entry can match here, because the branch requires a count of
                    // exactly one.
                    builder.Append(orderPriceStatisticByDay.Where<BaseClass>(p => p.ItemName == day.ToString()).First<BaseClass>().ItemValue);
                }
                else
                {
                    builder.Append("0");
                }
                builder.Append("' />");
            }
            return builder.ToString();
        }

        private string GetPrStart()
        {
            try
            {
                return Process.GetCurrentProcess().StartTime.ToString();
            }
            catch
            {
                return "未知";
            }
        }

        private string GetServerAppN()
        {
            try
            {
                // GetTotalMemory(false) returns managed heap bytes without forcing a collection;
                // the result is converted to megabytes as above.
                return ((((double) GC.GetTotalMemory(false)) / 1048576.0).ToString("N2") + "M");
            }
            catch
            {
                return "未知";
            }
        }
    }
}
