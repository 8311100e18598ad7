/*
 * Lists the current user's problem receipts in a paged grid and gives the grid markup helpers that
 * it calls through binding. The first request builds a fixed filter, then loads one page of twelve
 * rows and the total count for the pager. Binding runs on every request, and GetStatus and GetTime
 * turn row fields into display text.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Symevik.Core;
using Symevik.Common;
using Symevik.Entity;
using System.Text;

namespace Symevik.WebSite.usercenter
{
    /// <summary>
    /// 问题件
    /// </summary>
    public class Problems : UserPage
    {
        protected GridView cgv;
        protected Symevik.Control.Pager Pager1;

        protected void Page_Load(object sender, EventArgs e)
        {
            Title = "问题件-" + this.pagetitle;

            if (!IsPostBack)
            {
                OrderLoad();
            }

            // Runs on postbacks too, so binding expressions are evaluated each time, while only
            // OrderLoad refills the grid.
            this.DataBind();
        }

        private void OrderLoad()
        {
            string whereStr = GetWhereStr();
            // The page value minus one is a zero-based index, so page 3 gives 2, while the pager
            // below keeps the raw value; rows sort by IsShipped ascending, newest OrderGoodsId
            // first.
            cgv.DataSource = OrderCenter.GetReceipt(SYMEVIKRequest.GetInt("page", 1) - 1, 12, whereStr, "ORDER BY [IsShipped] ASC,[OrderGoodsId] DESC");
            cgv.DataBind();

            Pager1.RecoardCount = OrderCenter.GetReceiptCount(whereStr);
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 1);
        }

        private string GetWhereStr()
        {
            // Model 2 rows of this user, with OrderId zero or below and IsProblem equal to 1.
            StringBuilder sb = new StringBuilder(" [ModelId] = 2 AND [UserId] = " + this.userid + "  AND [OrderId] <= 0 AND [IsProblem] = 1");

            return sb.ToString();
        }

        protected string GetStatus(object orderId, object confirm, object isship, object iscancled, object isFinished, object isProblem, object enumid)
        {
            // An unfinished row with the problem flag gets the highlighted problem label before
            // any other field is read.
            if (Utils.StrToInt(isFinished, 0) == 0 && Utils.StrToInt(isProblem, 0) > 0)
            {
                return "<span  style=\"color:#f60\">问题件</span>";
            }
            // isFinished 0 and 1 go on to the cancel, shipping and arrival checks, and any other
            // value shows the problem label; for example isFinished 1, iscancled 0, orderId 5 and
            // isship 3 gives the shipped text.
            switch (Utils.StrToInt(isFinished, 0))
            {
                case 0:
                case 1:
                    if (Utils.StrToInt(iscancled, 0) > 0)
                    {
                        return "已退货";
                    }
                    else
                    {
                        if (Utils.StrToInt(orderId, 0) > 0)
                        {
                            switch (Utils.StrToInt(isship, 0))
                            {
                                case 1:
                                case 3:
                                    return "已发出";
                                case 2:
                                default:
                                    return "等待发出";
                            }
                        }
                        else
                        {
                            if (Utils.StrToInt(confirm, 0) > 0)
                            {
                                return "<span  style=\"color:#f00\">已入库</span>";
                            }
                            return "未到货";
                        }
                    }
                default:
                    return "<span  style=\"color:#f60\">问题件</span>";
            }
        }

        
        /// <summary>
        /// Parsed values keep only the date as yyyy-MM-dd; text that does not parse, such as
        /// DBNull's empty string, is returned unchanged.
        /// </summary>
        protected string GetTime(object time)
        {
            DateTime d;
            if (DateTime.TryParse(time.ToString(), out d))
            {
                return d.ToString("yyyy-MM-dd");
            }

            return time.ToString();
        }

        
    }
}
