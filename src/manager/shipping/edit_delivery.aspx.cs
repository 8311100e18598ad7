/*
 * Lets an admin create or edit a delivery (waybill) record and, when a delivery is marked as
 * shipped, updates the order it belongs to. On the first request Page_Load fills the country and
 * shipping-method lists. In edit mode it then loads the record, selects the matching list items
 * and fills the province and city lists from the stored country and province. addbtn_Click builds
 * a DeliveryInfo from the controls, saves it, and calls CheckOrder when the status becomes 1 with
 * a delivery number. The status loaded on first view is kept in ViewState["s"] so the save can
 * tell whether it changed. The two SelectedIndexChanged handlers keep the country, province and
 * city lists in step with each other.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Core;
using Symevik.Common;
using Symevik.Entity;
using System.Collections.Generic;
using System.IO;

namespace Symevik.WebSite.manager.shipping
{
    public partial class edit_delivery : AdminPage
    {
        /// <summary>
        /// Read once when the page object is built, with a default of 0. A value above 0 selects
        /// edit mode in both Page_Load and addbtn_Click; any other value creates a new record.
        /// </summary>
        int id = SYMEVIKRequest.GetInt("id", 0);
        /// <summary>
        /// Used only by CheckOrder, to write the order log, the order's shipping status and the
        /// status of the order's goods.
        /// </summary>
        OrderCenter oc = new OrderCenter();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Controls are filled only on the first request. On postbacks the lists and their
            // selections come back from view state, and filling them again would discard the
            // admin's changes.
            if (!Page.IsPostBack)
            {
                // Both lists must be filled before the selection loops below, because those loops
                // only mark existing items whose value equals the stored id.
                CountryLoad();
                ShippingLoad();
                if (id > 0)
                {
                    addbtn.Text = "更新";
                    DeliveryInfo deliveryInfo = DeliveryCenter.GetDeliveryById(id);
                    if (deliveryInfo != null)
                    {
                        // The member picker link appears only when the record has no user
                        // attached, so a user already linked cannot be swapped through the picker.
                        if (deliveryInfo.UserId <= 0)
                        {
                            chooseUser.Text = "<a href=\"javascript:void(0)\" onclick=\"javascript:OpenUserList();\">选择会员</a>";
                        }
                        orderIdtb.Value = deliveryInfo.OrderId.ToString();
                        orderNotb.Text = deliveryInfo.OrderNo;
                        // As with the user, the order picker link appears only when the record has
                        // no order number.
                        if (deliveryInfo.OrderNo == string.Empty)
                        {
                            chooseOrder.Text = "<a href=\"javascript:void(0)\" onclick=\"javascript:OpenOrderList();\">选择订单</a>";
                        }
                        deliverynotb.Text = deliveryInfo.DeliveryNo;
                        addresstb.Text = deliveryInfo.Address;
                        // Matches on the id as a string. If no item matches, nothing is selected
                        // and the placeholder, which has value 0, stays first.
                        foreach (ListItem li in countrydpl.Items)
                        {
                            if (li.Value == deliveryInfo.Country.ToString())
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                        // CountryLoad fills only the country list, so in edit mode the province
                        // list is rebuilt here from the stored country's child areas, as
                        // countrydpl_SelectedIndexChanged does. A stored province of 0 leaves the
                        // list as the markup supplies it.
                        if (deliveryInfo.Province > 0)
                        {
                            provincedpl.Items.Clear();
                            provincedpl.Items.Add(new ListItem("请选择", "0"));
                            IList<AreaInfo> areaInfos = AreaCenter.GetAreaByPid(deliveryInfo.Country);
                            foreach (AreaInfo areaInfo in areaInfos)
                            {
                                provincedpl.Items.Add(new ListItem(areaInfo.Name, areaInfo.Id.ToString()));
                            }
                            provincedpl.ClearSelection();
                            foreach (ListItem li in provincedpl.Items)
                            {
                                if (li.Value == deliveryInfo.Province.ToString())
                                {
                                    li.Selected = true;
                                    break;
                                }
                            }
                        }
                        // The city list is built from the stored province's children. That is why
                        // the province block above has to run first for the hierarchy to match.
                        if (deliveryInfo.City > 0)
                        {
                            citydpl.Items.Clear();
                            citydpl.Items.Add(new ListItem("请选择", "0"));
                            IList<AreaInfo> areaInfos = AreaCenter.GetAreaByPid(deliveryInfo.Province);
                            foreach (AreaInfo areaInfo in areaInfos)
                            {
                                citydpl.Items.Add(new ListItem(areaInfo.Name, areaInfo.Id.ToString()));
                            }
                            citydpl.ClearSelection();
                            foreach (ListItem li in citydpl.Items)
                            {
                                if (li.Value == deliveryInfo.City.ToString())
                                {
                                    li.Selected = true;
                                    break;
                                }
                            }
                        }
                        // ShippingLoad adds no placeholder item. If the stored ShippingId matches
                        // nothing, the list shows its first method by default, and that method is
                        // what a save would then write.
                        foreach (ListItem li in shippingNamedpl.Items)
                        {
                            if (li.Value == deliveryInfo.ShippingId.ToString())
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                        emailtb.Text = deliveryInfo.Email;
                        mobiletb.Text = deliveryInfo.Mobile;
                        teltb.Text = deliveryInfo.Tel;
                        zipcodetb.Text = deliveryInfo.Zipcode;
                        insureFeetb.Text = deliveryInfo.InsureFee.ToString();
                        shippingFeetb.Text = deliveryInfo.ShippingFee.ToString();
                        shiptotb.Text = deliveryInfo.ShipTo;
                        userIdtb.Value = deliveryInfo.UserId.ToString();
                        userNametb.Text = deliveryInfo.UserName;
                        statuscb.ClearSelection();
                        foreach (ListItem li in statuscb.Items)
                        {
                            if (li.Value == deliveryInfo.StatusId.ToString())
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                        // Keeps the status as it was on first view, for example "0". On the save
                        // postback addbtn_Click compares it with the new status so that CheckOrder
                        // runs only on a change to 1.
                        ViewState["s"] = deliveryInfo.StatusId.ToString();
                        // Once a delivery has status 1, the status and the delivery number can no
                        // longer be changed in the form.
                        if (deliveryInfo.StatusId == 1)
                        {
                            statuscb.Enabled = false;
                            deliverynotb.Enabled = false;
                        }
                        // The image controls keep the stored URLs. addbtn_Click later passes these
                        // URLs to UpLoadImage as the old file, so idoImg goes with IdObverse and
                        // idImage with IdPositive.
                        if (deliveryInfo.IdCard != string.Empty)
                        {
                            idCardtb.Text = deliveryInfo.IdCard;
                            idoImg.ImageUrl = deliveryInfo.IdObverse;
                            idoImg.Visible = true;
                            idImage.ImageUrl = deliveryInfo.IdPositive;
                            idImage.Visible = true;
                        }
                        if (deliveryInfo.CompanyName != string.Empty)
                        {
                            companytb.Text = deliveryInfo.CompanyName;
                            licenseImg.ImageUrl = deliveryInfo.License;
                            licenseImg.Visible = true;
                        }
                    }
                    else
                    {
                        // An id with no matching record sends the admin back to the delivery list.
                        Response.Redirect("admin_Delivery.aspx");
                    }
                }
                else
                {
                    // In create mode both pickers are shown, because nothing is linked yet.
                    chooseUser.Text = "<a href=\"javascript:void(0)\" onclick=\"javascript:OpenUserList();\">选择会员</a>";
                    chooseOrder.Text = "<a href=\"javascript:void(0)\" onclick=\"javascript:OpenOrderList();\">选择订单</a>";
                }
            }
            // Runs on every request, postbacks included, so data-binding expressions in the markup
            // are evaluated again each time.
            Page.DataBind();
        }
        /// <summary>
        /// 配送方式加载
        /// </summary>
        private void ShippingLoad()
        {
            // Unlike the area lists this one gets no placeholder, so some method is always
            // selected when the list is not empty.
            IList<ShippingInfo> shippingInfos = ShippingCenter.GetShipping();
            shippingNamedpl.Items.Clear();
            foreach (ShippingInfo shippingInfo in shippingInfos)
            {
                shippingNamedpl.Items.Add(new ListItem(shippingInfo.ShippingName, shippingInfo.ShippingId.ToString()));
            }
            shippingNamedpl.ClearSelection();
        }
        protected void addbtn_Click(object sender, EventArgs e)
        {
            // IsValid only reflects the validators on the page. Fields they do not cover are
            // parsed below as they are.
            if (Page.IsValid)
            {
                DeliveryInfo deliveryInfo = new DeliveryInfo();
                if (id > 0)
                {
                    // Editing starts from the stored record, so fields that have no control on the
                    // form (AddTime, SupplierId, sizes, weights and others) keep their stored
                    // values. Only the fields shown on the form are overwritten, and the new
                    // instance from the line above is discarded.
                    deliveryInfo = DeliveryCenter.GetDeliveryById(id);
                    deliveryInfo.OrderId = Utils.StrToInt(orderIdtb.Value, 0);
                    deliveryInfo.OrderNo = orderNotb.Text.Trim();
                    deliveryInfo.DeliveryNo = deliverynotb.Text.Trim();
                    deliveryInfo.Address = addresstb.Text.Trim();
                    // The area list values are the area ids. A placeholder selection gives 0.
                    deliveryInfo.City = (short)Utils.StrToInt(citydpl.SelectedValue, 0);
                    deliveryInfo.Country = (short)Utils.StrToInt(countrydpl.SelectedValue, 0);
                    deliveryInfo.Province = (short)Utils.StrToInt(provincedpl.SelectedValue, 0);
                    deliveryInfo.Email = emailtb.Text.Trim();
                    deliveryInfo.Mobile = mobiletb.Text.Trim();
                    deliveryInfo.Tel = teltb.Text.Trim();
                    deliveryInfo.ShippingId = Utils.StrToInt(shippingNamedpl.SelectedValue, 0);
                    deliveryInfo.ShippingName = shippingNamedpl.SelectedItem.Text;
                    deliveryInfo.Zipcode = zipcodetb.Text.Trim();
                    deliveryInfo.UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // decimal.Parse and byte.Parse have no default value: text they cannot parse
                    // throws an exception instead of becoming 0.
                    deliveryInfo.InsureFee = decimal.Parse(insureFeetb.Text.Trim());
                    deliveryInfo.ShippingFee = decimal.Parse(shippingFeetb.Text.Trim());
                    deliveryInfo.ShipTo = shiptotb.Text.Trim();
                    deliveryInfo.UserId = Utils.StrToInt(userIdtb.Value, 0);
                    deliveryInfo.UserName = userNametb.Text.Trim();
                    deliveryInfo.StatusId = byte.Parse(statuscb.SelectedValue);
                    deliveryInfo.CompanyName = companytb.Text.Trim();
                    deliveryInfo.IdCard = idCardtb.Text.Trim();
                    // Each call returns either the path of a newly saved file or the URL the image
                    // control already held, so a blank upload keeps the current image.
                    deliveryInfo.IdObverse = UpLoadImage(idObverseUp, idoImg.ImageUrl, "o");
                    deliveryInfo.IdPositive = UpLoadImage(idPositiveUp, idImage.ImageUrl, "p");
                    deliveryInfo.License = UpLoadImage(licenseUp, licenseImg.ImageUrl, "l");
                }
                else
                {
                    // Here DeliveryId is id, which is 0 or less. That routes the record to
                    // CreateDelivery below. Fields that have no control on the form get fixed
                    // defaults, and OperateType is set to "SHIPPING".
                    deliveryInfo = new DeliveryInfo()
                    {
                        DeliveryId = id,
                        OrderId = Utils.StrToInt(orderIdtb.Value, 0),
                        OrderNo = orderNotb.Text.Trim(),
                        DeliveryNo = deliverynotb.Text.Trim(),
                        Address = addresstb.Text.Trim(),
                        AddTime = DateTime.Now,
                        AgencyId = 0,
                        BestTime = "",
                        City = (short)Utils.StrToInt(citydpl.SelectedValue, 0),
                        Country = (short)Utils.StrToInt(countrydpl.SelectedValue, 0),
                        Province = (short)Utils.StrToInt(provincedpl.SelectedValue, 0),
                        District = 0,
                        Email = emailtb.Text.Trim(),
                        InvoiceNo = "",
                        Mobile = mobiletb.Text.Trim(),
                        Tel = teltb.Text.Trim(),
                        Postscript = "",
                        ShippingId = Utils.StrToInt(shippingNamedpl.SelectedValue, 0),
                        ShippingName = shippingNamedpl.SelectedItem.Text,
                        Zipcode = zipcodetb.Text.Trim(),
                        SupplierId = 0,
                        UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        SignBuilding = "",
                        InsureFee = decimal.Parse(insureFeetb.Text.Trim()),
                        ShippingFee = decimal.Parse(shippingFeetb.Text.Trim()),
                        ShipTo = shiptotb.Text.Trim(),
                        UserId = Utils.StrToInt(userIdtb.Value, 0),
                        UserName = userNametb.Text.Trim(),
                        OperateType = "SHIPPING",
                        StatusId = byte.Parse(statuscb.SelectedValue),
                        CompanyName = companytb.Text.Trim(),
                        IdCard = idCardtb.Text.Trim(),
                        IdObverse = UpLoadImage(idObverseUp, idoImg.ImageUrl, "o"),
                        IdPositive = UpLoadImage(idPositiveUp, idImage.ImageUrl, "p"),
                        License = UpLoadImage(licenseUp, licenseImg.ImageUrl, "l"),
                        PartnerId = 0,
                        PartnerNo = "",
                        Remark = "",
                        HeavyFee = 0,
                        HeavyWeight = 0,
                        Height = 0,
                        Length = 0,
                        Weight = 0,
                        Width = 0
                    };
                }
                // Any non-zero status needs a delivery number. For example, status 1 with a blank
                // number saves nothing and only shows the error message.
                if (deliveryInfo.StatusId != 0 && deliveryInfo.DeliveryNo == string.Empty)
                {
                    OperateInfo1.SetInfo("", "运单设置失败，当运单为发货时，运单号不能为空！<br/>如果长时间没有响应，请<a href=\"admin_delivery.aspx\">点此直接返回</a>。");
                }
                else
                {
                    DeliveryCenter deliveryCenter = new DeliveryCenter();
                    // A DeliveryId above 0 can only come from the record loaded in edit mode.
                    if (deliveryInfo.DeliveryId > 0)
                    {
                        deliveryCenter.UpdateDelivery(deliveryInfo);
                        // Runs only when the status changes to 1 in this save. If the record
                        // loaded as "0" and is saved as 1, CheckOrder runs. If it loaded as "1",
                        // it is skipped, so a second order log entry is not written. The update
                        // comes first, so that CheckOrder's count already sees this delivery as
                        // sent.
                        if (deliveryInfo.OrderId > 0 && deliveryInfo.StatusId == 1 && deliveryInfo.DeliveryNo != string.Empty && ViewState["s"].ToString() != "1")
                        {
                            CheckOrder(deliveryInfo);
                        }
                        OperateInfo1.SetInfo("", "运单更新成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_delivery.aspx\">点此直接返回</a>。");
                    }
                    else
                    {
                        // A result above 0 from CreateDelivery is taken as success.
                        if (deliveryCenter.CreateDelivery(deliveryInfo) > 0)
                        {
                            // A new record has no earlier status, so no ViewState comparison is
                            // needed here.
                            if (deliveryInfo.OrderId > 0 && deliveryInfo.StatusId == 1 && deliveryInfo.DeliveryNo != string.Empty)
                            {
                                CheckOrder(deliveryInfo);
                            }
                            OperateInfo1.SetInfo("", "运单添加成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_delivery.aspx\">点此直接返回</a>。");
                        }
                        else
                        {
                            OperateInfo1.SetInfo("", "运单添加失败，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_delivery.aspx\">点此直接返回</a>。");
                        }
                    }
                }
                // Every outcome, the delivery-number error included, switches to the second view,
                // where OperateInfo1 shows its message.
                MultiView1.ActiveViewIndex = 1;
                // Sends the browser back to the list after 2000 ms. The markup link in the message
                // gives a manual way back.
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_delivery.aspx'\",2000);</script>");
            }
        }
        /// <summary>
        /// 验证订单
        /// </summary>
        /// <param name="deliveryInfo"></param>
        private void CheckOrder(DeliveryInfo deliveryInfo)
        {
            // Both callers save the delivery before calling this, so the count below already
            // excludes this delivery. A count of 0 sets the order and its goods to 1; any other
            // count sets them to 3. For example, an order whose three deliveries include two still
            // at status 0 gives nosend = 2, so the status becomes 3.
            OrderInfo orderInfo = OrderCenter.GetOrderById(deliveryInfo.OrderId);
            // The filter is built from the integer OrderId and counts this order's deliveries
            // whose status is still 0.
            int nosend = DeliveryCenter.GetDeliveryCount("[OrderId] = " + deliveryInfo.OrderId + " AND [StatusId] = 0");
            if (nosend == 0)
            {
                // Both branches write the same log entry, which names the current admin and the
                // delivery number. Only the status value differs.
                OrderLogInfo newOrderLog = new OrderLogInfo { ActionCode = "ORDERSHIPPING", ActionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ItemId = deliveryInfo.OrderId, ItemType = 0, LogId = 0, Remark = "订单号为" + deliveryInfo.OrderNo + "，已由" + this.username + "确认发货，货运单号为" + deliveryInfo.DeliveryNo, UserId = userid, UserName = username };
                oc.CreateLog(newOrderLog);
                // The order's ShippingStatus and the shipped status of its goods are always set to
                // the same value.
                orderInfo.ShippingStatus = 1;
                oc.UpdateOrder(orderInfo);
                oc.SetOrderGoodsIsShippedStatus(deliveryInfo.OrderId, 1);
            }
            else
            {
                OrderLogInfo newOrderLog = new OrderLogInfo { ActionCode = "ORDERSHIPPING", ActionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ItemId = deliveryInfo.OrderId, ItemType = 0, LogId = 0, Remark = "订单号为" + deliveryInfo.OrderNo + "，已由" + this.username + "确认发货，货运单号为" + deliveryInfo.DeliveryNo, UserId = userid, UserName = username };
                oc.CreateLog(newOrderLog);
                orderInfo.ShippingStatus = 3;
                oc.UpdateOrder(orderInfo);
                oc.SetOrderGoodsIsShippedStatus(deliveryInfo.OrderId, 3);
            }
        }
        /// <summary>
        /// 地区下拉框加载
        /// </summary>
        private void CountryLoad()
        {
            // Top-level areas are those with parent id 0. The placeholder item, with value 0, goes
            // first so that index 0 always means nothing is chosen.
            countrydpl.Items.Clear();
            countrydpl.Items.Add(new ListItem("请选择", "0"));
            IList<AreaInfo> areaInfos = AreaCenter.GetAreaByPid(0);
            foreach (AreaInfo areaInfo in areaInfos)
            {
                countrydpl.Items.Add(new ListItem(areaInfo.Name, areaInfo.Id.ToString()));
            }
            countrydpl.ClearSelection();
        }
        /// <summary>
        /// Index 0 is the placeholder. Picking a real country rebuilds the provinces from that
        /// country's children and resets the city list to just its placeholder, because the old
        /// cities belong to a different province.
        /// </summary>
        protected void countrydpl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (countrydpl.SelectedIndex > 0)
            {
                provincedpl.Items.Clear();
                provincedpl.Items.Add(new ListItem("请选择", "0"));
                IList<AreaInfo> areaInfos = AreaCenter.GetAreaByPid(Utils.StrToInt(countrydpl.SelectedValue, 0));
                foreach (AreaInfo areaInfo in areaInfos)
                {
                    provincedpl.Items.Add(new ListItem(areaInfo.Name, areaInfo.Id.ToString()));
                }
                provincedpl.ClearSelection();
                citydpl.Items.Clear();
                citydpl.Items.Add(new ListItem("请选择", "0"));
            }
            else
            {
                provincedpl.Items.Clear();
                citydpl.Items.Clear();
                provincedpl.Items.Add(new ListItem("请选择", "0"));
                citydpl.Items.Add(new ListItem("请选择", "0"));
            }
        }
        /// <summary>
        /// Same as the country handler, one level down: the cities are rebuilt from the chosen
        /// province's children, or reduced to the placeholder.
        /// </summary>
        protected void provincedpl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (provincedpl.SelectedIndex > 0)
            {
                citydpl.Items.Clear();
                citydpl.Items.Add(new ListItem("请选择", "0"));
                IList<AreaInfo> areaInfos = AreaCenter.GetAreaByPid(Utils.StrToInt(provincedpl.SelectedValue, 0));
                foreach (AreaInfo areaInfo in areaInfos)
                {
                    citydpl.Items.Add(new ListItem(areaInfo.Name, areaInfo.Id.ToString()));
                }
                citydpl.ClearSelection();
            }
            else
            {
                citydpl.Items.Clear();
                citydpl.Items.Add(new ListItem("请选择", "0"));
            }
        }
        /// <summary>
        /// 返回按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void backbtn_Click(object sender, EventArgs e)
        {
            // Leaves without saving; unsaved edits on the form are discarded.
            Response.Redirect("admin_delivery.aspx");
        }
        /// <summary>
        /// The old file path is returned unchanged when no file was sent or the file name does not
        /// pass IsImgFilename. An empty old path therefore stays empty.
        /// </summary>
        private string UpLoadImage(FileUpload fileupload, string oldefile, string sign)
        {
            // Keeps only the last path segment of the client's file name, so only the bare name
            // and extension are checked and used.
            string filename = Path.GetFileName(fileupload.FileName);
            if (filename != string.Empty && Utils.IsImgFilename(filename))
            {
                // When a new image is accepted, the file at the old URL is deleted before the new
                // one is saved.
                if (oldefile != string.Empty)
                {
                    ShopUtils.Delete_File(oldefile);
                }
                string extension = Path.GetExtension(filename);
                // The saved name is the ID card number plus the sign letter and the uploaded
                // extension. For example, card text "X12" with a .jpg upload for the obverse gives
                // "X12o.jpg". An empty card number is replaced by a new unique id.
                // Path.GetFileName keeps only the last path segment of the typed card
                // text. Two deliveries with the same card number share one file, and the later
                // upload overwrites the earlier one.
                string baseName = idCardtb.Text.Trim();
                if (baseName == string.Empty)
                {
                    baseName = Guid.NewGuid().ToString("N");
                }
                filename = Path.GetFileName(baseName + sign + extension);
                // Turns the app-relative folder into a physical path. The folder is created on the
                // first upload if it does not exist yet.
                string filepath = Server.MapPath("~/upfiles/images/");
                if (!Directory.Exists(filepath))
                {
                    Directory.CreateDirectory(filepath);
                }
                fileupload.SaveAs(filepath + filename);
                // Returns a site-root-relative URL. It is stored on the entity and becomes the
                // image control's ImageUrl the next time the record is loaded.
                return "/upfiles/images/" + filename;
            }
            return oldefile;
        }
    }
}
