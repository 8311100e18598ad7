/*
 * Shows the current user's account log under three tabs, where the type query value switches the
 * ChangeType filter. Page_Load builds the tab HTML and a where clause from that same type, then
 * binds twelve rows per page and sets the pager count. GetOrderLink, GetAction and GetType turn
 * bound column values into HTML for the grid.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Symevik.Entity;
using Symevik.Core;
using Symevik.Common;
using System.Text;


namespace Symevik.WebSite.usercenter
{
    public partial class myOpLog : UserPage
    {
        /// <summary>
        /// Tab markup that the page outputs; SetTabMenu fills it only on the first request, so it
        /// stays empty on postbacks.
        /// </summary>
        protected StringBuilder tab = new StringBuilder();//上部标签
        /// <summary>
        /// -1 when absent, which selects the default filter and marks the first tab.
        /// </summary>
        private int type = SYMEVIKRequest.GetInt("type", -1);
        protected void Page_Load(object sender, EventArgs e)
        {

            // Appends to the title the page already has rather than replacing it.
            Title += "-" + pagetitle;
            if (!IsPostBack)
            {
                //绑定导航菜单
                SetTabMenu();
                StringBuilder where = new StringBuilder("[UserId] = " + userid);
                // Only 0 and 3 pick a single ChangeType. -1 and every other value, such as 1, show
                // all types except 5.
                switch (type)
                {
                    case 0:
                        //充值
                        where.Append(" AND [ChangeType] = 0");
                        break;
                    case 3:
                        //订单支出
                        where.Append(" AND [ChangeType] = 3");
                        break;
                    default:
                        //全部
                        where.Append(" AND [ChangeType] != 5");
                        break;
                }
                cgv.DataSource = UserCenter.GetAcountLog(SYMEVIKRequest.GetInt("page", 1) - 1, 12, where.ToString(), "ORDER BY [LogId] DESC");
                cgv.DataBind();
                Pager1.RecoardCount = UserCenter.GetAcountLogCount(where.ToString());
                Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 0);
            }
        }

        private void SetTabMenu()
        {
            tab.Append("<span");
            // A tab is marked current only for type -1, 3 or 0. Any other value leaves every tab
            // unmarked while the default filter still applies.
            if (type == -1) { tab.Append(" class=\"current\""); }
            tab.Append("><a href=\"myOpLog.aspx?type=-1\">消费记录</a></span>");
            tab.Append("<span");
            if (type == 3) { tab.Append(" class=\"current\""); }
            tab.Append("><a href=\"myOpLog.aspx?type=3\">扣款记录</a></span>");
            tab.Append("<span");
            if (type == 0) { tab.Append(" class=\"current\""); }
            tab.Append("><a href=\"myOpLog.aspx?type=0\">充值记录</a></span>");
        }

        /// <summary>
        /// Links an item only when type is "3" and the item number is non-empty. For example, type
        /// 3, itemId 42 and itemNo "A1" give an A1 link to orderdetail.aspx?orderid=42; other rows
        /// get an empty string.
        /// </summary>
        protected string GetOrderLink(object type, object itemId, object itemNo)
        {
            if (type.ToString() == "3" && itemNo.ToString() != string.Empty)
            {
                return "<a href=\"/orderdetail.aspx?orderid=" + itemId + "\" target=\"_blank\">" + itemNo + "</a>";
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// A non-empty code decides the label first, and unknown codes get the generic consumption
        /// label. Only an empty code falls back to changeType, which is mapped like GetType except
        /// that 0 uses the org style.
        /// </summary>
        protected string GetAction(object code, object changeType)
        {
            switch (code.ToString())
            {
                case "ADDIN":
                    return "<span class=\"org\">充值</span>";
                case "REG":
                    return "<span class=\"org\">注册赠送</span>";
                case "PREPAID":
                    return "<span class=\"red\">购卡</span>";
                case "REBATE":
                    return "<span class=\"org\">返点</span>";
                case "PROMOTION":
                    return "<span class=\"org\">返利</span>";
                case "":
                    switch (Utils.StrToInt(changeType, 0))
                    {
                        case 0:
                            return "<span class=\"org\">充值</span>";
                        case 1:
                            return "<span class=\"red\">提现</span>";
                        case 2:
                            return "<span class=\"red\">返利</span>";
                        case 3:
                            return "<span class=\"red\">订单扣款</span>";
                        case 4:
                            return "<span class=\"red\">优惠券</span>";
                        case 5:
                            return "<span class=\"red\">积分</span>";
                        default:
                            return "<span class=\"red\">折扣卡</span>";
                    }
                default:
                    return "<span class=\"red\">消费</span>";
            }
        }
        /// <summary>
        /// Maps 0 through 5 to fixed labels; any other number, including negatives, falls to the
        /// last label.
        /// </summary>
        protected string GetType(object type)
        {
            switch (Utils.StrToInt(type, 0))
            {
                case 0:
                    return "<span class=\"green\">充值</span>";
                case 1:
                    return "<span class=\"red\">提现</span>";
                case 2:
                    return "<span class=\"red\">返利</span>";
                case 3:
                    return "<span class=\"red\">订单扣款</span>";
                case 4:
                    return "<span class=\"red\">优惠券</span>";
                case 5:
                    return "<span class=\"red\">积分</span>";
                default:
                    return "<span class=\"red\">折扣卡</span>";
            }
        }
    }
}
