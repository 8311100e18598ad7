/*
 * Lets an admin review one value-added service request, chosen by the "id" query value. On first
 * load it reads the request and fills read-only labels. By service id it also shows or hides the
 * check, photo and refund rows and sets the description box's CanBeNull text. A missing record or
 * a non-positive id sends the browser back to the list. On submit it reads the record again and
 * stores the admin's input in Attach along with a new status. A refund that is passed also cancels
 * the linked receipt and logs that. The record is then saved with the admin id and check time, and
 * a result view shows with a timed redirect.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Symevik.Control;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Common;
using Symevik.Enum;
using Symevik.Config;

namespace Symevik.WebSite.manager.order
{
    public partial class edit_orderservice : AdminPage
    {
        /// <summary>
        /// Read from the query string each time the page object is built, so the first load and the
        /// postback from addbtn both get the same id from the URL; 0 when absent or not numeric.
        /// </summary>
        int id = SYMEVIKRequest.GetInt("id", 0);
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Zero or negative ids never reach the form; the else branch below redirects to
                // the list.
                if (id > 0)
                {
                    addbtn.Text = "更新";
                    OrderServiceInfo m = OrderCenter.GetOrderServiceById(id);
                    if (m != null)
                    {
                        recordnoL.Text = m.RecordNo;
                        // ItemId is used here as the goods page id, and later as the receipt id in
                        // addbtn_Click, so both refer to the same linked record.
                        shippingorderL.NavigateUrl = "edit_ordergoods.aspx?type=2&id=" + m.ItemId;
                        shippingorderL.Text = m.ShippingOrder;
                        housenameL.Text = m.HouseName;
                        serviceNameL.Text = m.ServiceName;
                        weightL.Text = m.Weight.ToString();
                        // "N2" gives two decimals with group separators, e.g. 1234.5 becomes
                        // "1,234.50" under an en-US culture.
                        servicePriceL.Text = m.ServicePrice.ToString("N2");
                        // The user-entered description is HTML-encoded before it goes into the
                        // label.
                        descriptionL.Text = HttpUtility.HtmlEncode(m.Description);
                        userInfoL.Text = "会员：" + UserCenter.GetUserName(m.UserId) + "，电话:" + m.Tel;
                        addTimeL.Text = m.AddTime.ToString("yyyy-MM-dd HH:mm:ss");
                        // This switch must match the one in addbtn_Click: 6 and 12 are handled
                        // there by the same cases, and every other id falls to default, which is
                        // the only branch that shows the refund radio list.
                        switch (m.ServiceId)
                        {
                            //样照服务
                            case 6:
                                checkTr.Visible = false;
                                descriptiontb.CanBeNull = "";
                                photoTr.Visible = true;
                                refundTr.Visible = false;
                                // Attach holds '|'-separated picture paths. For example,
                                // "a.jpg|b.jpg" gives two spans, and an empty Attach gives one
                                // span with an empty src.
                                string[] attach = m.Attach.Split('|');
                                foreach (string pic in attach)
                                {
                                    // The delete button only removes the span in the browser;
                                    // nothing is removed on the server here.
                                    attListL.Text += "<span><img src='" + pic + @"' width='65' height='65' alt='' /><input type=button value='删除' onclick=""$(this).parent().remove()"" /></span>";
                                }
                                break;
                            //拆箱重包
                            case 12:
                                checkTr.Visible = true;
                                descriptiontb.CanBeNull = "必填";
                                photoTr.Visible = false;
                                refundTr.Visible = false;
                                break;
                            //退货
                            default:
                                checkTr.Visible = true;
                                descriptiontb.CanBeNull = "必填";
                                refundTr.Visible = true;
                                photoTr.Visible = false;
                                break;
                        }
                    }
                    else
                    {
                        // The id was positive but no record matched, so the browser goes back to
                        // the list.
                        Response.Redirect("admin_OrderService.aspx");
                    }
                }
                else
                {
                    Response.Redirect("admin_OrderService.aspx");
                }
            }
            // Runs on every request, postbacks included, so data-binding expressions in the markup
            // are refreshed after addbtn_Click as well.
            Page.DataBind();
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            // If any validator fails, nothing is saved and the form stays on its first view.
            if (Page.IsValid)
            {
                // Read again from the store rather than kept from the first load, so a request
                // removed in the meantime gives the failure message below.
                OrderServiceInfo m = OrderCenter.GetOrderServiceById(id);
                OrderCenter oc = new OrderCenter();
                if (m != null)
                {
                    switch (m.ServiceId)
                    {
                        //样照服务
                        case 6:
                            // For this case the picture list comes from the hidden field and the
                            // status is forced to completed, with no choice by the admin.
                            m.Attach = attListtb.Value;
                            m.StatusId = (byte)OrderServiceStatusEnum.AlreadyCompleted;
                            break;
                        //拆箱重包
                        case 12:
                            // Here the trimmed description text is stored in Attach and the status
                            // is also forced to completed.
                            m.Attach = descriptiontb.Text.Trim();
                            m.StatusId = (byte)OrderServiceStatusEnum.AlreadyCompleted;
                            break;
                        //退货
                        default:
                            m.Attach = descriptiontb.Text.Trim();
                            // The status is whatever value the admin picked in refundcb, parsed as
                            // a byte; only PassedReview triggers the receipt changes below.
                            m.StatusId = byte.Parse(refundcb.SelectedValue);
                            //通过退货申请同时取消预报运单，处理结束
                            if (m.StatusId == (byte)OrderServiceStatusEnum.PassedReview)
                            {
                                // The receipt is found by the service request's ItemId.
                                ReceiptInfo r = OrderCenter.GetReceiptById(m.ItemId);
                                // The receipt is changed only when it exists and belongs to the
                                // same user who filed the request; otherwise only the service
                                // record is updated.
                                if (r != null && r.UserId == m.UserId)
                                {
                                    // Together these four flags mark the receipt as canceled, not
                                    // shipped, not confirmed and finished.
                                    r.IsCenceled = (byte)OrderIsCanceledEnum.Yes;
                                    r.IsShipped = (byte)OrderIsShippedEnum.No;
                                    r.IsConfirmed = (byte)OrderIsConfirmedEnum.No;
                                    r.IsFinished = (byte)OrderIsFinishedEnum.Yes;
                                    // The receipt is saved before the service record, which is
                                    // saved at the end of this method.
                                    oc.UpdateOrderGoods(r);
                                    // userid and username are not declared in this class; they
                                    // come from AdminPage and identify the admin who is logged in.
                                    OrderLogInfo logInfo = new OrderLogInfo
                                    {
                                        ActionCode = "SETCANCLE",
                                        ActionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                        ItemId = r.OrderGoodsId,
                                        ItemType = (byte)ActionTypeEnum.ByOrderGoods,
                                        Remark = string.Format("管理员确认增值服务申请（编号：{0}），预报运单（ID：{1}）{2}已退货。", m.RecordNo, r.OrderGoodsId, r.ShippingOrder),
                                        UserId = userid,
                                        UserName = username,
                                    };
                                    oc.CreateLog(logInfo);
                                }
                            }
                            break;
                    }
                    // Every branch ends here, so each save records who checked the request and
                    // when, as a "yyyy-MM-dd HH:mm:ss" string.
                    m.AdminId = userid;
                    m.CheckTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    oc.UpdateOrderService(m);
                    OperateInfo1.SetInfo("", "增值服务更新成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_orderservice.aspx\">点此直接返回</a>。");
                }
                else
                {
                    OperateInfo1.SetInfo("", "增值服务更新失败，指定的增值服务申请不存在或已被取消！<br/>如果长时间没有响应，请<a href=\"admin_orderservice.aspx\">点此直接返回</a>。");
                }
                // Index 1 is View2, which holds OperateInfo1 with the message set just above.
                MultiView1.ActiveViewIndex = 1;
                // The script is written straight into the response and sends the browser to the
                // list after 2000 ms.
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_orderservice.aspx'\",2000);</script>");
            }
        }

        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_orderservice.aspx");
        }
    }
}
