/*
 * Lists the signed-in user's complaints (records with ModelId 1) in a paged grid and takes new
 * ones. It follows the same flow as the question list but uses a different record type. On the
 * first request, OrderDataBind fetches one page newest first plus the matching count for Pager1.
 * addbtn_Click checks any typed order or shipment number against records owned by the user and
 * creates the complaint only when both pass. It then shows a result and reloads the list two
 * seconds later.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Common;
using Symevik.Cache;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.usercenter
{
    public partial class complaintsList : UserPage
    {
        protected StringBuilder tab = new StringBuilder();
        private string whereStr = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            // The page name is appended to the existing title rather than replacing it.
            this.Title += "-" + pagetitle;
            if (!Page.IsPostBack)
            {
                OrderDataBind();
            }
        }

        private void OrderDataBind()
        {
            whereStr = GetWhereStr();
            // The page query value is 1-based and defaults to 1. GetAsk gets it minus one, so
            // ?page=2 asks for index 1.
            dataView.DataSource = AskCenter.GetAsk(SYMEVIKRequest.GetInt("page", 1) - 1, Pager1.PageSize, whereStr, "order by [AskId] desc");
            dataView.DataBind();
            // Counting with the same filter keeps the pager's total consistent with the rows
            // shown.
            Pager1.RecoardCount = AskCenter.GetAskCount(whereStr);
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 1);
        }

        private string GetWhereStr()
        {
            // With userid 57 this yields "[ModelId] = 1 AND [AddUser] = 57", so only this user's
            // complaints are listed.
            StringBuilder str = new StringBuilder("[ModelId] = 1 AND [AddUser] = " + userid);

            return str.ToString();
        }

        protected string GetOrderGoodsLink(object orderGoodsNo)
        {
            // An empty number produces no link, leaving the cell blank.
            if (orderGoodsNo.ToString() != string.Empty)
            {
                return "<a href=\"/usercenter/myReceipt.aspx?status=0&no=" + orderGoodsNo + "\" target=\"_blank\">" + orderGoodsNo + "</a>";
            }
            return "";
        }

        protected string GetOrderNoLink(object orderId, object orderNo)
        {
            if (orderNo.ToString() != string.Empty)
            {
                // The link uses the order id while showing the order number, followed by a line
                // break.
                return "<a href=\"/orderdetail.aspx?orderid=" + orderId + "\" target=\"_blank\">" + orderNo + "</a><br/>";
            }
            return "";
        }
        /// <summary>
        /// 返回处理状态
        /// </summary>
        /// <param name="reply">回复状态</param>
        /// <param name="status">处理状态</param>
        /// <returns>组合后的信息</returns>
        protected string GetStatus(object reply, object status)
        {
            // Non-numeric status counts as 0. Statuses 0 and 1 each split on whether reply is "1".
            // Every other value reads as completed.
            switch (Utils.StrToInt(status, 0))
            {
                case 0: if (reply.ToString() == "1") return "已回复"; else return "未处理";
                case 1: if (reply.ToString() == "1") return "已处理"; else return "处理中";
                default: return "已完成";
            }
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            Page.Validate();
            if (Page.IsValid)
            {
                // 0 means valid, and a failed order lookup sets -1 while a failed shipment lookup
                // sets -3. A later failure overwrites an earlier one, and only the sign matters at
                // the check below.
                int CheckOrder = 0;//验证订单是否有效
                //本地创建
                AskInfo ask = new AskInfo
                {
                    CategoryId = 0,
                    ParentPath = "",
                    ModelId = 1,
                    Title = titletb.Text.Trim(),
                    Message = messagetb.Text.Trim(),
                    Attach = string.Empty,
                    OrderId = 0,
                    OrderNo = ordernotb.Text.Trim(),
                    ShippingNo = shippingnotb.Text.Trim(),
                    OrderGoodsId = 0,
                    OrderGoodsNo = ordergoodsnotb.Text.Trim(),
                    AddUser = userid,
                    AddUserName = username,
                    AdminId = 0,
                    AdminName = ""
                };
                //验证订单表
                if (ask.OrderNo != string.Empty)
                {
                    // The order must exist and belong to the current user before its id is copied
                    // onto the complaint.
                    OrderInfo order = OrderCenter.GetOrderByOrderNo(ask.OrderNo);
                    if (order != null && order.UserId == userid)
                        ask.OrderId = order.OrderId;
                    else
                        CheckOrder = -1;    //返回订单错误
                }

                if (ask.OrderGoodsNo != string.Empty)
                {
                    // The goods-order number must match a receipt owned by the current user.
                    // ShippingNo is stored unchecked.
                    ReceiptInfo receipt = OrderCenter.GetReceiptByShippingOrder(ask.OrderGoodsNo);
                    if (receipt != null && receipt.UserId == userid)
                        ask.OrderGoodsId = receipt.OrderGoodsId;
                    else
                        CheckOrder = -3;    //返回订购发货单错误
                }

                AskCenter center = new AskCenter();
                // A negative code skips creation and shows the invalid-number message instead.
                if (CheckOrder >= 0)
                {

                    if (center.CreateAsk(ask) > 0)
                    {
                        OperateControl1.SetInfo("", "您的投诉已成功提交，请等待管理员处理！<br/>如果长时间没有响应，请<a href=\"complaintsList.aspx\">点此直接返回</a>。");
                    }
                    else
                    {
                        OperateControl1.SetInfo("", "您的投诉提交失败，请返回重试，如仍有问题请与管理员联系！<br/>如果长时间没有响应，请<a href=\"complaintsList.aspx\">点此直接返回</a>。");
                    }
                }
                else
                {
                    OperateControl1.SetInfo("", "您的投诉提交失败：您的单号不存在或非法，请返回检查重试，如仍有问题请与管理员联系！<br/>如果长时间没有响应，请<a href=\"complaintsList.aspx\">点此直接返回</a>。");
                }
                // The message view replaces the form. The script then returns to the list after
                // 2000 ms.
                MultiView1.ActiveViewIndex = 1;
                Page.ClientScript.RegisterClientScriptBlock(GetType(), "Page", "<script language=\"javascript\">setTimeout(\"location.href='complaintsList.aspx'\",2000);</script>");
            }
        }
    }
}
