/*
 * Records a tracking note against an existing order. On a valid submit the page looks up the order
 * by the typed order number and builds a log entry. The entry carries the current time and the
 * page's userid and username, and OrderCenter saves it. The page then switches to its second view
 * with a success or failure message and reloads itself after one second.
 */
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;

namespace Symevik.WebSite.manager.order
{
    public partial class edit_orderLog : AdminPage
    {

        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                // The order is looked up by the trimmed order number. If no order matches, the
                // click does nothing visible: the form stays on its first view with no message.
                OrderInfo orderInfo = OrderCenter.GetOrderByOrderNo(orderNotb.Text.Trim());
                if (orderInfo != null)
                {
                    OrderLogInfo log = new OrderLogInfo()
                    {
                        ActionCode = "ORDERTRACK",
                        ActionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        ItemId = orderInfo.OrderId,
                        ItemType = 0,
                        Remark = remarktb.Text.Trim(),
                        UserId = userid,
                        UserName = username
                    };
                    OrderCenter oc = new OrderCenter();
                    // The save counts as a success only when CreateLog returns more than zero, but
                    // the result view is shown either way.
                    if (oc.CreateLog(log) > 0)
                    {
                        OperateInfo1.SetInfo("", "订单更踪信息已成功添加！<br/>如果长时间没有响应，请<a href=\"edit_orderLog.aspx\">点此直接返回</a>。");
                    }
                    else
                    {
                        OperateInfo1.SetInfo("", "订单更踪信息添加失败！<br/>如果长时间没有响应，请<a href=\"edit_orderLog.aspx\">点此直接返回</a>。");
                    }
                    // This chained assignment switches the MultiView to its second view (index 1)
                    // and stores the same index 1 in ViewState under "v".
                    this.ViewState["v"] = MultiView1.ActiveViewIndex = 1;
                    // The startup script sends the browser back to this page after 1000 ms, which
                    // gives a fresh empty form.
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "cback", "setTimeout(\"location.href='edit_orderLog.aspx'\",1000);", true);
                }
            }
        }
        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_order.aspx");
        }
    }
}
