/*
 * Lets a user ask for a refund of a whole order. The first load fetches the order and stores it in
 * ViewState. It checks that the order belongs to the current user and has StatusId 0 or less, then
 * shows its number and total. The submit handler takes the order id from ViewState, reloads the
 * order, marks it with status 1 and files an unpaid account entry for the full total that an
 * administrator confirms.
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
    /// 订单退单，申请退款。
    /// </summary>
    public class setOrderCancel : UserPage
    {
        protected int id = SYMEVIKRequest.GetInt("id", 0);
        /// <summary>
        /// Set on first load from the lookup, and on submit from ViewState followed by a fresh
        /// read.
        /// </summary>
        protected OrderInfo orderInfo;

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
                Title = "订单退款-" + pagetitle;

                if (id > 0)
                {
                    // Stored in ViewState before the owner check, so the click handler can find
                    // the order id on postback.
                    ViewState["order"] = orderInfo = OrderCenter.GetOrderById(id);
                    if (orderInfo != null && orderInfo.UserId == userid)
                    {
                        #region 输出表单

                        // Any positive status counts as already cancelled and redirects to the
                        // order list.
                        if (orderInfo.StatusId > 0)//已经退单
                        {
                            Response.Redirect("order.aspx");
                        }

                        this.titleL.Text = orderInfo.OrderNo;
                        this.priceL.Text = orderInfo.TotalPrice.ToString("N2");
                        this.statusL.Text = "总价为： " + orderInfo.TotalPrice.ToString("C") + "<br/>退单后将会把货款退还到您的帐户中。";

                        #endregion
                    }
                    else
                    {
                        Response.Redirect("order.aspx");
                    }
                }
            }
            this.Page.DataBind();
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (this.Page.IsValid)
            {
                orderInfo = (OrderInfo)ViewState["order"];
                if (orderInfo != null)
                {
                    // Only the id is taken from ViewState; the status checked below comes from
                    // this fresh read. When ViewState holds nothing, orderInfo stays null and the
                    // request is refused.
                    orderInfo = OrderCenter.GetOrderById(orderInfo.OrderId);
                }

                UserCenter uc = new UserCenter();
                OrderCenter center = new OrderCenter();
                if (orderInfo != null && orderInfo.StatusId <= 0)
                {
                    orderInfo.StatusId = 1;

                    //退货款退回金额账户
                    center.UpdateOrderStatus(orderInfo.OrderId, 1);

                    // The entry carries the full order total, IsPaid 0, an empty PaidTime and the
                    // user's note, with ProcessType 1 and AdminUser -1.
                    Symevik.Entity.AcountInfo entity = new Symevik.Entity.AcountInfo()
                    {
                        AddTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        AdminNote = string.Empty,
                        AdminUser = -1,
                        Amount = orderInfo.TotalPrice,
                        Id = 0,
                        IsPaid = 0,
                        PaidTime = string.Empty, 
                        Payment = "订单退款",
                        ProcessType =  1,
                        UserId = this.userid,
                        UserNote = usernotetb.Text.Trim()
                    };

                    // Success is judged by a positive id from CreateAcount. The order status was
                    // already set to 1 above, so a failed insert still leaves the order marked.
                    if (uc.CreateAcount(entity) > 0)
                    {
                        this.OperateControl1.SetInfo("", "恭喜，您的退单申请已提交，管理员确认后，货款将退回到您的帐户！");
                    }
                    else
                    {
                        this.OperateControl1.SetInfo("", "对不起，退单申请提交失败，请与管理员联系！");
                    }

                }
                else
                {
                    this.OperateControl1.SetInfo("", "对不起，页面非法访问！");
                }
            }

            MultiView1.ActiveViewIndex = 1;

            
            // Sent after the second view is chosen, whatever the outcome, and returns the browser
            // to the order list after 2000 ms.
            Response.Write("<script language=\"javascript\">setTimeout(\"location.href='order.aspx'\",2000);</script>");
        }
    }
}
