/*
 * For a signed-in user on first load, counts the order goods matching the flag filter into
 * goodsCount. The count stays 0 for guests and on postback.
 */
using System;
using Symevik.Core;
using Symevik.Common;

namespace Symevik.WebSite.include.control
{
    public partial class UserSideMenu : ControlBase
    {
        protected int goodsCount;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack && userid > 0)
            {
                goodsCount = OrderCenter.GetOrderGoodsCount("[UserId] = " + userid + " AND [OrderId] <= 0 AND [IsPayed] = 2 AND [IsShipped] = 0 AND [IsConfirmed] = 1 AND [IsCenceled] = 0 AND [IsProblem] = 0 AND [IsFinished] = 0");
            }
        }
    }
}
