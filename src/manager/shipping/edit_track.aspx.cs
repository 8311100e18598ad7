/*
 * Provides the admin form that adds or edits a logistics track entry tied to an order and a
 * delivery. Three query values drive it: id selects an existing track to edit, while orderid and
 * did pre-fill the order and delivery for a new entry. The ids are kept in hidden fields, and a
 * link calling OpenOrderList or OpenDeliveryList appears when an id is not yet known. On submit,
 * the order and delivery numbers are looked up again from the hidden ids, the track is updated or
 * created, and a script returns the browser to admin_track.aspx with the same did and orderid
 * after two seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Entity;
using Symevik.Core;
using Symevik.Common;
namespace Symevik.WebSite.manager.shipping
{
    public class edit_track : AdminPage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected MultiView MultiView1;
        protected View View1;
        protected Symevik.Control.TextBox orderNotb;
        protected HiddenField orderIdtb;
        protected Literal chooseOrder;
        protected Symevik.Control.TextBox deliveryNotb;
        protected HiddenField deliveryIdtb;
        protected Literal chooseDelivery;
        protected DropDownList actionCodedpl;
        protected Symevik.Control.TextBox messagetb;
        protected DropDownList choosedpl;
        protected Symevik.Control.Button addbtn;
        protected Symevik.Control.Button backbtn;
        protected View View2;
        protected Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;

        /// <summary>
        /// Each value is read per request and defaults to 0. A positive id means edit mode; did and
        /// orderid pre-fill a new entry and also build the link used by backbtn_Click.
        /// </summary>
        private int id = SYMEVIKRequest.GetInt("id", 0);
        private int deliveryId = SYMEVIKRequest.GetInt("did", 0);
        private int orderId = SYMEVIKRequest.GetInt("orderid", 0);
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // EnumLoad fills choosedpl. The stored action code is matched against the items
                // that actionCodedpl already holds.
                EnumLoad();

                if (id > 0)
                {
                    addbtn.Text = "更新";
                    TrackInfo track = DeliveryCenter.GetTrackById(id);
                    if (track != null)
                    {
                        // The picker links appear only for a missing order number or a
                        // non-positive delivery id, so a track that is already linked cannot be
                        // re-pointed through this form.
                        if (track.OrderNo == string.Empty)
                        {
                            chooseOrder.Text = "<a href=\"javascript:void(0)\" onclick=\"javascript:OpenOrderList();\">选择订单</a>";
                        }
                        if (track.DeliverId <= 0)
                        {
                            chooseDelivery.Text = "<a href=\"javascript:void(0)\" onclick=\"javascript:OpenDeliveryList();\">选择运单</a>";
                        }
                        orderNotb.Text = track.OrderNo;
                        orderIdtb.Value = track.OrderId.ToString();
                        deliveryIdtb.Value = track.DeliverId.ToString();
                        deliveryNotb.Text = track.DeliveryNo;
                        messagetb.Text = track.Message;
                        actionCodedpl.ClearSelection();
                        // The action code is matched as a string. If no item matches, nothing
                        // stays selected after ClearSelection.
                        foreach (ListItem li in actionCodedpl.Items)
                        {
                            if (li.Value == track.ActionCode)
                            {
                                li.Selected = true;
                                break;
                            }
                        }

                    }
                    else
                    {
                        Response.Redirect("admin_Track.aspx");
                    }

                }
                else
                {
                    // For a new entry, a positive orderid fills the hidden id and shows the
                    // matching order number; otherwise the picker link is offered instead.
                    if (orderId > 0)
                    {
                        orderIdtb.Value = orderId.ToString();
                        orderNotb.Text = OrderCenter.GetOrderNo(orderId);
                    }
                    else
                    {
                        chooseOrder.Text = "<a href=\"javascript:void(0)\" onclick=\"javascript:OpenOrderList();\">选择订单</a>";
                    }
                    if (deliveryId > 0)
                    {
                        deliveryIdtb.Value = deliveryId.ToString();
                        deliveryNotb.Text = DeliveryCenter.GetDeliveryNo(deliveryId);
                    }
                    else
                    {
                        chooseDelivery.Text = "<a href=\"javascript:void(0)\" onclick=\"javascript:OpenDeliveryList();\">选择运单</a>";
                    }
                }
            }
            // This runs on every request, including postbacks, so binding expressions in the
            // markup are evaluated each time.
            Page.DataBind();

        }
        private void EnumLoad()
        {
            IList<EnumInfo> enumlist = EnumCollection.GetEnumByGroupId(4, 0);
            choosedpl.Items.Clear();
            // A blank item leads the list so nothing is preselected. Enum items use ItemValue, not
            // EnumId, as their value.
            choosedpl.Items.Add(new ListItem("", ""));
            foreach (EnumInfo model in enumlist)
            {
                choosedpl.Items.Add(new ListItem(model.ItemName, model.ItemValue));
            }
            choosedpl.ClearSelection();
        }
        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (this.Page.IsValid)
            {
                // OrderNo and DeliveryNo are recomputed from the hidden-field ids, so they match
                // whatever the pickers wrote into those fields. ActionTime is the server's local
                // time as text in yyyy-MM-dd HH:mm:ss form with a 24-hour clock. OperatorId and
                // Operator come from the userid and username members of the base page.
                TrackInfo track = new TrackInfo()
                {
                    TackId = id,
                    OrderId = Utils.StrToInt(orderIdtb.Value, 0),
                    OrderNo = OrderCenter.GetOrderNo(Utils.StrToInt(orderIdtb.Value, 0)),
                    DeliverId = Utils.StrToInt(deliveryIdtb.Value, 0),
                    DeliveryNo = DeliveryCenter.GetDeliveryNo(Utils.StrToInt(deliveryIdtb.Value, 0)),
                    Message = messagetb.Text.Trim(),
                    ActionCode = actionCodedpl.SelectedValue,
                    ActionTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    OperatorId = userid,
                    Operator = username
                };
                DeliveryCenter center = new DeliveryCenter();
                // A positive TackId, taken from the id query value, means the existing track is
                // updated.
                if (track.TackId > 0)
                {
                    center.UpdateTrack(track);
                    OperateInfo1.SetInfo(string.Empty, "物流跟踪更新成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_track.aspx?did=" + track.DeliverId + "&orderid=" + track.OrderId + "\">点此直接返回</a>。");

                }
                else
                {
                    // A positive return value from CreateTrack is treated as success; any other
                    // value leads to the failure message.
                    if (center.CreateTrack(track) > 0)
                    {
                        OperateInfo1.SetInfo(string.Empty, "物流跟踪添加成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_track.aspx?did=" + track.DeliverId + "&orderid=" + track.OrderId + "\">点此直接返回</a>。");
                    }
                    else
                    {
                        OperateInfo1.SetInfo(string.Empty, "物流跟踪添加失败，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_track.aspx?did=" + track.DeliverId + "&orderid=" + track.OrderId + "\">点此直接返回</a>。");
                    }
                }
                MultiView1.ActiveViewIndex = 1;
                // The return address carries the saved DeliverId and OrderId as did and orderid,
                // and the browser is sent there 2000 ms after the message view is shown.
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_track.aspx?did=" + track.DeliverId + "&orderid=" + track.OrderId + "'\",2000);</script>");

            }
        }
        protected void backbtn_Click(object sender, EventArgs e)
        {
            // The link uses the did and orderid values from this request's query string, not the
            // form fields. For a track opened with only an id, both values are 0.
            Response.Redirect("admin_track.aspx?did=" + deliveryId + "&orderid=" + orderId);
        }
    }
}
