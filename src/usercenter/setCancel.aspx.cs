/*
 * Lets a user ask to cancel a single line of an order and get its money back after admin approval.
 * The first load checks that the line exists, belongs to the current user and is not already
 * cancelled. It then shows the line's name, unit price and total with the fee. The submit handler
 * repeats those checks on fresh data, marks the line cancelled, takes its share out of the group
 * when the goods use the group-buy model, and logs the request. The outcome is shown in the second
 * view before a script returns to the order list.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Symevik.Core;
using Symevik.Common;
using Symevik.Entity;

namespace Symevik.WebSite.usercenter
{
    /// <summary>
    /// 商品退单，申请页面
    /// </summary>
    public class setCancel : UserPage
    {
        /// <summary>
        /// Order goods line id from the query string; 0 when absent, which skips loading any form.
        /// </summary>
        protected int id = SYMEVIKRequest.GetInt("id", 0);

        protected MultiView MultiView1;
        protected View View1;
        protected Label titleL;
        protected Label priceL;
        protected Symevik.Control.TextBox usernotetb;
        protected Label statusL;
        protected Button addbtn;
        protected View View2;
        protected Symevik.WebSite.include.control.OperateControl OperateControl1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (id > 0)
                {
                    OrderGoodsInfo info = OrderCenter.GetOrderGoodsById(id);
                    // A line that belongs to another user is treated like a missing one and
                    // redirects away.
                    if (info != null && info.UserId == userid)
                    {
                        #region 输出表单

                        if (info.IsCenceled > 0)//已经退单
                        {
                            Response.Redirect("myOrder.aspx");
                        }

                        this.titleL.Text = info.GoodsName;
                        this.priceL.Text = info.ItemAdjustedPrice.ToString("C");
                        // The total is unit price times quantity plus the fee held in CostPrice:
                        // price 20, quantity 3 and fee 2 give 62. Values use currency formatting
                        // for the server culture.
                        this.statusL.Text = "总价为： 单价 " + info.ItemAdjustedPrice.ToString("C") + " * 数量 " + info.Quantity
                            + " + 手续费 " + info.CostPrice.ToString("C")
                            + " = 总计 " + (info.CostPrice + info.ItemAdjustedPrice * info.Quantity).ToString("C") + "<br/>退单后将会把货款退还到您的帐户中。";

                        #endregion
                    }
                    else
                    {
                        Response.Redirect("myOrder.aspx");
                    }
                }
            }
            // Runs on every request, postbacks included.
            this.Page.DataBind();
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (this.Page.IsValid)
            {
                OrderGoodsInfo info = OrderCenter.GetOrderGoodsById(id);
                UserCenter uc = new UserCenter();
                OrderCenter center = new OrderCenter();
                // Fresh data is checked again at submit, so a line cancelled since the form
                // loaded, or one owned by another user, is refused.
                if (info != null && info.UserId == userid && info.IsCenceled <= 0)
                {
                    //基础处理
                    decimal decrement = (info.CostPrice + info.ItemAdjustedPrice * info.Quantity);

                    #region 退单处理

                    info.IsCenceled = 1;
                    info.Remark = this.usernotetb.Text.Trim();
                    // Only the line id and status 1 are passed to the store.
                    center.SetGoodsCancelStatus(info.OrderGoodsId, 1);

                    // A group-buy line also takes its amount out of the group: quantity times unit
                    // price, without the fee. Two items at 15 give 30.
                    if (info.ModelId == (byte)GoodsModel.GroupBuy)
                    {
                        GroupOrderGoodsInfo groupOrderGoods = OrderCenter.GetGroupOrderGoodsById(info.OrderGoodsId);
                        ShortGroupPurchasingInfo groupInfo = GroupPurchasingCenter.GetGroupPurchasingById(groupOrderGoods.GroupId);
                        GroupPurchasingCenter gcenter = new GroupPurchasingCenter();
                        // GroupType 0 always passes 1 as the second argument. Other types pass 1
                        // only when this is the user's single line in the group, and 0 otherwise.
                        if (groupInfo.GroupType == 0)
                        {
                            gcenter.RemoverGroups(groupOrderGoods.GroupId, 1, info.Quantity * info.ItemAdjustedPrice);
                        }
                        else
                        {
                            // Counts this user's group order lines for this group, using a filter
                            // built from two numeric ids.
                            int total = OrderCenter.GetGroupOrderGoodsCount("[UserId] = " + this.userid + " AND [GroupId] = " + groupOrderGoods.GroupId);
                            if (total > 1)
                            {
                                gcenter.RemoverGroups(groupOrderGoods.GroupId, 0, info.Quantity * info.ItemAdjustedPrice);
                            }
                            else
                            {
                                gcenter.RemoverGroups(groupOrderGoods.GroupId, 1, info.Quantity * info.ItemAdjustedPrice);
                            }
                        }
                    }

                    //写入订单操作日志
                    OrderLogInfo orderlog = new OrderLogInfo()
                    {
                        ActionCode = "ORDERCANCEL",
                        ActionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        ItemId = info.OrderGoodsId,
                        ItemType = (byte)OrderLogItem.OrderGoods,
                        LogId = 0,
                        Remark = this.username + "对订单商品[ID:" + info.OrderGoodsId + "]申请退款，等待管理员处理",
                        UserId = this.userid,
                        UserName = this.username
                    };
                    // The log records the request as waiting for the administrator; no money is
                    // moved here.
                    center.CreateLog(orderlog);

                    this.OperateControl1.SetInfo("", "恭喜，您的退单申请已提交，管理员确认后，货款将退回到您的帐户！");

                    #endregion
                }
                else
                {
                    this.OperateControl1.SetInfo("", "对不起，页面非法访问！");
                }
            }

            // Runs whether or not the page was valid, so the second view shows even when no
            // message was set.
            MultiView1.ActiveViewIndex = 1;

            // Written straight into the response, this script sends the browser to the order list
            // after 2000 ms.
            Response.Write("<script language=\"javascript\">setTimeout(\"location.href='myOrder.aspx'\",2000);</script>");
        }

        
    }
}
