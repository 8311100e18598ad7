/*
 * Ships one pending delivery. It stores the tracking number, sets the delivery to status 1 and
 * fills in its courier and partner details. When s is 0 it also records a tracking entry, an order
 * log and the order's shipping status, and the customer is mailed if their user record is found.
 * The result is written as a bare code: 1 shipped, -2 number not stored, -1 delivery not pending
 * or order missing, 0 delivery not found. Every input is read from the request when the page
 * object is built.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Common;

namespace Symevik.WebSite.tools
{
    /// <summary>
    /// 自动修改订单状态
    /// </summary>
    public partial class set_delivery : AdminPage
    {
        /// <summary>
        /// 快递单号
        /// </summary>
        private string number = SYMEVIKRequest.GetString("number");
        /// <summary>
        /// 快递公司ID
        /// </summary>
        private int shippingId = SYMEVIKRequest.GetInt("ship", 0);
        /// <summary>
        /// 运单ID
        /// </summary>
        private int id = SYMEVIKRequest.GetInt("did", 0);
        /// <summary>
        /// Partner id and number are copied onto the delivery, and a non-empty partner number is
        /// also added to the tracking message.
        /// </summary>
        private int partnerId = SYMEVIKRequest.GetInt("partnerid", 0);
        private string partnerNo = SYMEVIKRequest.GetString("partnerno");
        /// <summary>
        /// 运单签收状态
        /// </summary>
        private int sign = SYMEVIKRequest.GetInt("s", 0);
        /// <summary>
        /// 配送中心类
        /// </summary>
        private DeliveryCenter dc = new DeliveryCenter();
        /// <summary>
        /// 订单处理类
        /// </summary>
        private OrderCenter oc = new OrderCenter();

        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender">通知控件 ASP.NET 服务器控件事件的源</param>
        /// <param name="e">System.EventArgs 为不包含任何种类的事件数据的类提供值</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first request; a postback writes nothing at all.
            if (!Page.IsPostBack)
            {
                DeliveryInfo di = DeliveryCenter.GetDeliveryById(id);
                if (di != null)
                {
                    OrderInfo o = OrderCenter.GetOrderById(di.OrderId);
                    // Only deliveries at status 0 are shipped, so a repeated call for a delivery
                    // already at 1 returns -1 and does not log or mail a second time.
                    if (di.StatusId == 0 && o != null)
                    {
                        // SetDeliveryNo must report a positive result before the full record is
                        // overwritten; 0 or less gives -2 with no further writes.
                        if (dc.SetDeliveryNo(id, number) > 0)
                        {
                            di.DeliveryNo = number;
                            di.StatusId = 1;
                            di.ShippingId = shippingId;
                            // The courier name is looked up from shippingId here and again for the
                            // mail text below.
                            di.ShippingName = ShippingCenter.GetShippingNameById(shippingId);
                            di.PartnerId = partnerId;
                            di.PartnerNo = partnerNo;
                            di.UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            dc.UpdateDelivery(di);
                            // With s other than 0 the delivery is still updated and the mail still
                            // sent, but no track, log or order status change is made.
                            if (sign == 0)
                            {
                                TrackInfo t = new TrackInfo()
                                {
                                    ActionCode = "SHIPPING",
                                    ActionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                    DeliverId = di.DeliveryId,
                                    DeliveryNo = di.DeliveryNo,
                                    Message = "您的运单已打包出库。",
                                    Operator = username,
                                    OperatorId = userid,
                                    OrderId = di.OrderId,
                                    OrderNo = di.OrderNo,
                                    TackId = 0
                                };
                                // A non-empty partner number adds the partner's name and number
                                // after the default message.
                                if (di.PartnerNo != string.Empty)
                                {
                                    t.Message = "您的运单已打包出库，" + PartnerCenter.GetPartnerName(di.PartnerId) + "：" + di.PartnerNo;
                                }
                                dc.CreateTrack(t);
                                // Runs after UpdateDelivery, so it counts the order's deliveries
                                // still at status 0 other than this one. Example: an order split
                                // into three deliveries with two still pending gives 2 and
                                // shipping status 3; when the last one ships the count is 0 and
                                // the order becomes 1.
                                int count = DeliveryCenter.GetDeliveryCount("[OrderId] = " + di.OrderId + " AND [StatusId] = 0");
                                if (count == 0)
                                {
                                    OrderLogInfo ilog = new OrderLogInfo()
                                    {
                                        ActionCode = "ORDERSHIPPING",
                                        ActionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                        ItemId = di.OrderId,
                                        ItemType = 0,
                                        LogId = 0,
                                        Remark = "订单号为" + di.OrderNo + "，已由" + username + "确认发货，货运单号为" + number,
                                        UserId = userid,
                                        UserName = username
                                    };
                                    oc.CreateLog(ilog);
                                    // Status 1 marks the whole order as shipped, and its goods are
                                    // flagged with the same value.
                                    o.ShippingStatus = 1;
                                    oc.UpdateOrder(o);
                                    oc.SetOrderGoodsIsShippedStatus(di.OrderId, 1);
                                }
                                else
                                {
                                    OrderLogInfo ilog = new OrderLogInfo()
                                    {
                                        ActionCode = "ORDERSHIPPING",
                                        ActionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                        ItemId = di.OrderId,
                                        ItemType = 0,
                                        LogId = 0,
                                        Remark = "订单号为" + di.OrderNo + "，已由" + username + "确认发货，货运单号为" + number,
                                        UserId = userid,
                                        UserName = username
                                    };
                                    oc.CreateLog(ilog);
                                    // Status 3 marks a partly shipped order; the log entry is the
                                    // same as in the full case.
                                    o.ShippingStatus = 3;
                                    oc.UpdateOrder(o);
                                    oc.SetOrderGoodsIsShippedStatus(di.OrderId, 3);
                                }
                            }
                            //发送客户变更邮件
                            MailCenter mc = new MailCenter();
                            ShortUserInfo ouser = UserCenter.GetUserInfo(di.UserId);
                            // No mail is sent when the user record is missing, but the response is
                            // still 1.
                            if (ouser != null)
                            {
                                mc.SendShippingMail(di.UserName, di.OrderNo, di.OrderId.ToString(), "原订单号：" + o.OrderNo + "现生成运单为：" + ShippingCenter.GetShippingNameById(shippingId) + "货运单号为" + number, ouser.Email);
                            }

                            Response.Write("1");
                            return;
                        }
                        else
                        {
                            Response.Write("-2");
                            return;
                        }
                    }
                    else
                    {
                        Response.Write("-1");
                        return;
                    }
                }
                else
                {
                    Response.Write("0");
                    return;
                }
            }
        }
    }
}
