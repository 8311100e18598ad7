/*
 * Lists the current user's ModelId 0 orders, newest first, twelve per page, and GetOperator picks
 * the action link for each row.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Common;
using Symevik.Core;

namespace Symevik.WebSite.usercenter
{
    public partial class order : UserPage
    {
        #region 页面初始化
        protected void Page_Load(object sender, EventArgs e)
        {
            Title = "站内订单-" + pagetitle;
            if (!Page.IsPostBack)
            {
                // 用户编号
                dataView.DataSource = OrderCenter.GetOrder(SYMEVIKRequest.GetInt("page", 1) - 1, 12, "[ModelId] = 0 AND [UserId] = " + userid, "ORDER BY [OrderId] DESC");
                dataView.DataBind();
            }
        }
        protected string GetOperator(object orderid, object ship, object pay, object status)
        {
            // Status 2 or 3 gets no action link.
            if (status.ToString() == "2" || status.ToString() == "3")
            {
                return "";
            }
            // A paid order that has shipped gets a confirm-receipt link, and a paid order that has
            // not shipped gets a cancel link. Any pay value other than "1" gets a pay link, e.g.
            // pay "0" and id 42 give "pay.aspx?orderid=42".
            if (pay.ToString() == "1")
            {
                // 已经支付
                if (ship.ToString() == "1")
                {
                    return "<a href=\"confirmOrder.aspx?id=" + orderid + "\">确认收货</a>";
                }
                return "<a href=\"setOrderCancel.aspx?id=" + orderid + "\">退单</a>";
            }
            return "<a href=\"pay.aspx?orderid=" + orderid + "\">支付</a>";
        }
        #endregion
    }
}
