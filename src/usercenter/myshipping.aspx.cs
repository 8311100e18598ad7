/*
 * On the first request, lists the order goods of any order owned by the current user, twelve per
 * page, by selecting OrderId through a subquery on the Order table.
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
using Symevik.Config;

namespace Symevik.WebSite.usercenter
{
    public partial class myshipping : UserPage
    {
        private string whereStr = string.Empty;
        int statusId = SYMEVIKRequest.GetInt("statusid", 0);
        #region 页面初始化
        protected void Page_Load(object sender, EventArgs e)
        {
            Title = "我的订单-" + pagetitle;
            if (!Page.IsPostBack)
            {
                // The table name is built from BaseConfigs.GetTablePrefix so it follows the
                // configured prefix.
                whereStr = "[OrderId] IN (SELECT [OrderId] FROM ["+BaseConfigs.GetTablePrefix+"Order] WHERE [UserId] = " + userid + ")";
                //代购记录
                dataView.DataSource = OrderCenter.GetOrderGoods(SYMEVIKRequest.GetInt("page", 1) - 1, 12, whereStr, " ORDER BY [OrderGoodsId] DESC", true);
                dataView.DataBind();
            }
        }
        #endregion
    }
}
