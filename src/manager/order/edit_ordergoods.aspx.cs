/*
 * Edits an existing receipt record or creates a new one from one form. On first load it fills the
 * warehouse, carrier and shopping-site dropdowns. When the "id" query value is positive it fills
 * the form from the stored receipt; otherwise it shows a member-picker link. On submit the form
 * values either overwrite the stored receipt or build a new one with fixed defaults. Choosing the
 * second status option confirms the receipt and may notify the owner by SMS or mail, depending on
 * their permissions. A "type" of "q" hides several rows and changes the completion message. The
 * result appears in the second view.
 */
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;
using Newtonsoft.Json;

namespace Symevik.WebSite.manager.order
{
    public partial class edit_ordergoods : AdminPage
    {
        /// <summary>
        /// This is read from the query string when the page object is built, with 0 as the default.
        /// A positive value means edit mode. After a create, it is overwritten with the id that
        /// CreateReceipt returns.
        /// </summary>
        protected int ogId = SYMEVIKRequest.GetInt("id", 0);
        /// <summary>
        /// The value "q" selects the compact mode. That mode hides rows, prefills the shipping
        /// number and drops the "not arrived" warehouse option.
        /// </summary>
        protected string type = SYMEVIKRequest.GetString("type");
        MailCenter mc = new MailCenter();
        /// <summary>
        /// sc's send result decides whether mail is also tried. Only an empty-string return from sc
        /// leads to the mail fallback.
        /// </summary>
        SMSCenter sc = new SMSCenter();
        /// <summary>
        /// This collects the attachment thumbnail markup. It is filled only when an edited receipt
        /// has attachments and stays empty otherwise.
        /// </summary>
        protected StringBuilder html = new StringBuilder();
        protected void Page_Load(object sender, EventArgs e)
        {
            // The form is filled only on the first request. On postback the controls keep the
            // posted values, and refilling them here would discard the user's edits.
            if (!Page.IsPostBack)
            {
                // Compact mode prefills the shipping number from the "no" query value and hides
                // the back button.
                if (type == "q")
                {
                    telTr.Visible = false;
                    quantityTr.Visible = false;
                    goodsNameTr.Visible = false;
                    attrTr.Visible = false;
                    remarkTr.Visible = false;
                    shippingOrdertb.Text = SYMEVIKRequest.GetString("no");
                    backbtn.Visible = false;
                }
                // The lists must be loaded before the selection loops below, because those loops
                // match stored values against the list items.
                EnumLoad();
                ShippingNameLoad();
                SalerLoad();

                if (ogId > 0)
                {
                    ReceiptInfo ogInfo = OrderCenter.GetReceiptById(ogId);
                    if (ogInfo != null)
                    {
                        AttributeL.Text = ogInfo.Attribute;
                        Remarktb.Text = ogInfo.Remark;
                        weighttb.Text = ogInfo.Weight.ToString();
                        goodsNametb.Text = ogInfo.GoodsName;

                        // This selects the warehouse whose value equals EnumId. If nothing
                        // matches, such as EnumId 0 in "q" mode where no "0" item exists, no item
                        // is selected, and the dropdown renders its first item as chosen.
                        foreach (ListItem li in enumIddpl.Items)
                        {
                            if (li.Value == ogInfo.EnumId.ToString())
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                        // Once a receipt is assigned to a warehouse (EnumId > 0), this disables
                        // the warehouse, attribute, shipping number, carrier, goods name and phone
                        // fields.
                        if (ogInfo.EnumId > 0)
                        {
                            enumIddpl.Enabled = false;
                            AttributeL.Enabled = false;
                            this.shippingOrdertb.Enabled = false;
                            this.shippingNamedpl.Enabled = false;
                            this.goodsNametb.Enabled = false;
                            shippingTeltb.Enabled = false;
                        }
                        foreach (ListItem li in shippingNamedpl.Items)
                        {
                            if (li.Value == ogInfo.ShippingName)
                            {
                                li.Selected = true;
                                break;
                            }
                        }

                        userNametb.Text = UserCenter.GetUserName(ogInfo.UserId);
                        userIdtb.Text = ogInfo.UserId.ToString();

                        shippingOrdertb.Text = ogInfo.ShippingOrder;
                        storageNotb.Text = ogInfo.StorageNo;
                        // An empty stored number falls back to the member's storage number.
                        // storageNotb always shows the stored value as is.
                        if (ogInfo.StorageNo != string.Empty)
                        {
                            ogStorageNotb.Text = ogInfo.StorageNo;
                        }
                        else
                        {
                            ogStorageNotb.Text = UserCenter.GetStorageNo(ogInfo.UserId);
                        }
                        this.shippingTeltb.Text = ogInfo.ShippingTel;

                        statuscb.ClearSelection();
                        // Item 1 of statuscb stands for confirmed. Any IsConfirmed value other
                        // than 1 selects item 0.
                        if (ogInfo.IsConfirmed == 1)
                        {
                            statuscb.Items[1].Selected = true;
                        }
                        else
                        {
                            statuscb.Items[0].Selected = true;
                        }
                        quantityL.Text = ogInfo.Quantity.ToString();


                        // Only ItemAdjustedPrice is shown here. On save, the one price box is
                        // written to ListPrice, AdjustedPrice and ItemAdjustedPrice alike.
                        pricetb.Text = ogInfo.ItemAdjustedPrice.ToString();

                        salerdpl.ClearSelection();
                        foreach (ListItem li in salerdpl.Items)
                        {
                            if (li.Value == ogInfo.Saler)
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                        salerNumbertb.Text = ogInfo.SalerNumber;
                        lengthtb.Text = ogInfo.Length.ToString();
                        widthtb.Text = ogInfo.Width.ToString();
                        heighttb.Text = ogInfo.Height.ToString();

                        locationtb.Text = ogInfo.Location;
                        isProblemcb.Checked = ogInfo.IsProblem == 1;
                        // Attaches holds a JSON array whose ItemValue entries are used as both
                        // link and image URL, attribute-encoded. For example, two entries give one
                        // row with two 150×100 thumbnails. An empty array adds nothing.
                        if (ogInfo.Attaches != string.Empty)
                        {
                            IList<BaseClass> attaches = JsonConvert.DeserializeObject<IList<BaseClass>>(ogInfo.Attaches);
                            if (attaches.Count > 0)
                            {
                                html.Append("<tr><th valign=\"top\">购物凭证：</th><td>");
                                foreach (BaseClass c in attaches)
                                {
                                    string attachUrl = HttpUtility.HtmlAttributeEncode(c.ItemValue);
                                    html.Append("<a href=\"" + attachUrl + "\" target=\"_blank\"><img src=\"" + attachUrl + "\" width=\"150px\" height=\"100px\" /></a> ");
                                }
                                html.Append("</td>");
                            }
                        }

                        // The button label switches to the update text. DataBind then evaluates
                        // the page's binding expressions.
                        addbtn.Text = "更新";
                        this.DataBind();
                    }
                }
                else
                {
                    // This appears only for a new receipt. The link calls the client function
                    // OpenUserList to pick a member.
                    this.chooseUser.Text = "<a href=\"javascript:void(0)\" onclick=\"javascript:OpenUserList();\">选择会员</a>";
                }
            }
        }

        /// <summary>
        /// This fills the shopping-site list from enum group 5, after a placeholder item with value
        /// "0".
        /// </summary>
        private void SalerLoad()
        {
            salerdpl.Items.Clear();
            salerdpl.Items.Add(new ListItem("请选择购物网站", "0"));
            IList<EnumInfo> list = EnumCollection.GetEnumByGroupId(5, 0);
            foreach (EnumInfo type in list)
            {
                salerdpl.Items.Add(new ListItem(type.ItemName, type.ItemValue.ToString()));
            }
            salerdpl.ClearSelection();
        }
        private void EnumLoad()
        {
            enumIddpl.Items.Clear();
            // The value-0 "not arrived" option is offered only outside "q" mode. In "q" mode a
            // real warehouse is always the selection.
            if (type != "q")
            {
                enumIddpl.Items.Add(new ListItem("未到货", "0"));
            }
            // Warehouses are listed with the default one first, then by descending HouseId.
            IList<WarehouseInfo> list = WarehouseCenter.GetWarehouse(0, "", "ORDER BY [IsDefault] DESC,[HouseId] DESC");
            foreach (WarehouseInfo house in list)
            {
                enumIddpl.Items.Add(new ListItem(house.HouseName, house.HouseId.ToString()));
            }
            enumIddpl.ClearSelection();
        }
        /// <summary>
        /// This fills the carrier list from enum group 2, after an "unknown" item with value "0".
        /// </summary>
        private void ShippingNameLoad()
        {
            shippingNamedpl.Items.Clear();
            shippingNamedpl.Items.Add(new ListItem("未知", "0"));
            IList<EnumInfo> list = EnumCollection.GetEnumByGroupId(2, 0);
            foreach (EnumInfo type in list)
            {
                shippingNamedpl.Items.Add(new ListItem(type.ItemName, type.ItemValue.ToString()));
            }
            shippingNamedpl.ClearSelection();
        }
        /// <summary>
        /// This save handler runs one of three branches: update an existing receipt, reject a new
        /// confirmed receipt with no warehouse, or create a new receipt. All three then show the
        /// second view.
        /// </summary>
        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                OrderCenter oc = new OrderCenter();
                if (ogId > 0)
                {
                    // The stored receipt is reloaded and its fields are overwritten from the form.
                    // Fields the form does not carry, such as Quantity, UserId and OrderId, keep
                    // their stored values.
                    ReceiptInfo ogInfo = OrderCenter.GetReceiptById(ogId);
                    ogInfo.GoodsName = goodsNametb.Text.Trim();
                    ogInfo.ShippingName = shippingNamedpl.SelectedValue;
                    ogInfo.ShippingOrder = shippingOrdertb.Text.Trim();
                    // decimal.Parse throws on empty or non-numeric text, so weight, price and the
                    // three dimension boxes must hold numbers.
                    ogInfo.Weight = decimal.Parse(weighttb.Text.Trim());
                    ogInfo.Attribute = AttributeL.Text.Trim();
                    ogInfo.Remark = Remarktb.Text.Trim();
                    ogInfo.ShippingTel = shippingTeltb.Text.Trim();
                    ogInfo.ListPrice = ogInfo.AdjustedPrice = ogInfo.ItemAdjustedPrice = decimal.Parse(pricetb.Text.Trim());
                    ogInfo.EnumId = Utils.StrToInt(enumIddpl.SelectedValue, 0);
                    ogInfo.StorageNo = ogStorageNotb.Text.Trim();
                    ogInfo.Saler = salerdpl.SelectedValue;
                    ogInfo.SalerNumber = salerNumbertb.Text.Trim();
                    ogInfo.Length = decimal.Parse(lengthtb.Text.Trim());
                    ogInfo.Width = decimal.Parse(widthtb.Text.Trim());
                    ogInfo.Height = decimal.Parse(heighttb.Text.Trim());
                    ogInfo.Location = locationtb.Text.Trim();
                    ogInfo.IsProblem = (byte)(isProblemcb.Checked ? 1 : 0);
                    // A confirmed status sets IsPayed to 2 and IsShipped to 0 on every save. The
                    // confirm time and the notification happen only when the receipt was
                    // unconfirmed or had no custodial time, so re-saving a confirmed receipt sends
                    // nothing.
                    if (statuscb.Items[1].Selected)
                    {
                        ogInfo.IsPayed = 2;
                        ogInfo.IsShipped = 0;
                        if (ogInfo.IsConfirmed == 0 || ogInfo.CustodialTime == string.Empty)
                        {
                            ogInfo.IsConfirmed = 1;
                            ogInfo.CustodialTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            UserInfo user = UserCenter.GetFullUserInfo(ogInfo.UserId);
                            if (user != null)
                            {
                                string power = UserCenter.GetUserPower(ogInfo.UserId);
                                // With the "message" permission an SMS is tried first, and mail
                                // follows only when sc returns an empty string. Otherwise only the
                                // "mail" permission sends mail, and with neither permission
                                // nothing is sent.
                                if (UserCenter.HavePower(power, "message"))
                                {
                                    if (sc.SendGoodsNotifyMail(user.UserName, ogInfo.ShippingOrder, ogInfo.ShippingName,
                                    ogInfo.GoodsName, user.Mobile) == string.Empty)
                                    {
                                        mc.SendGoodsNotifyMail(user.UserName, ogInfo.ShippingOrder, ogInfo.ShippingName,
                                        ogInfo.GoodsName, user.Email);
                                    }
                                }
                                else if (UserCenter.HavePower(power, "mail"))
                                {
                                    mc.SendGoodsNotifyMail(user.UserName, ogInfo.ShippingOrder, ogInfo.ShippingName,
                                    ogInfo.GoodsName, user.Email);
                                }
                            }
                        }
                    }
                    // The update runs whatever status is chosen. Choosing the first status option
                    // does not clear an existing IsConfirmed.
                    oc.UpdateReceipt(ogInfo);
                    OperateInfo1.SetInfo("", "运单信息更新成功，现在将返回用订单商品页面！<br/>如果长时间没有响应，请<a href=\"admin_storage.aspx\">点此直接返回</a>。");
                }
                else if(statuscb.Items[1].Selected && Utils.StrToInt(enumIddpl.SelectedValue, 0) <= 0)
                {
                    OperateInfo1.SetInfo("", "运单信息添加失败，<b>原因是未选择入库仓库！</b>现在将返回用订单商品页面！<br/>如果长时间没有响应，请<a href=\"admin_storage.aspx\">点此直接返回</a>。");
                }
                else
                {
                    // A new receipt gets OrderId -1, Quantity 1, ModelId 2 and IsPayed 1. UserId
                    // comes from userIdtb, and non-numeric text there becomes 0.
                    ReceiptInfo ogInfo = new ReceiptInfo()
                    {
                        OrderId = -1,
                        IsConfirmed = 0,
                        IsDiscount = 0,
                        IsFinished = 0,
                        IsPayed = 1,
                        IsShipped = 0,
                        Quantity = 1,
                        AdjustedPrice = decimal.Parse(pricetb.Text.Trim()),
                        Attribute = AttributeL.Text.Trim(),
                        CostPrice = 0,
                        Deduct = 0,
                        GoodsId = 0,
                        GoodsName = goodsNametb.Text.Trim(),
                        OrderGoodsId = 0,
                        IsCenceled = 0,
                        ItemAdjustedPrice = decimal.Parse(pricetb.Text.Trim()),
                        ListPrice = decimal.Parse(pricetb.Text.Trim()),
                        OrderNo = string.Empty,
                        ShippingQuantity = 0,
                        SKU = string.Empty,
                        Thumb = "",
                        Weight = decimal.Parse(weighttb.Text.Trim()),
                        Remark = Remarktb.Text.Trim(),
                        AddTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        UserId = Utils.StrToInt(userIdtb.Text.Trim(), 0),
                        UserIp = SYMEVIKRequest.GetIP(),
                        ModelId = 2,
                        LinkUrl = "",
                        OrderTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        Saler = salerdpl.SelectedValue,
                        SalerNumber = salerNumbertb.Text.Trim(),
                        Length = decimal.Parse(lengthtb.Text.Trim()),
                        Width = decimal.Parse(widthtb.Text.Trim()),
                        Height = decimal.Parse(heighttb.Text.Trim()),
                        ShippingName = shippingNamedpl.SelectedValue,
                        ShippingOrder = shippingOrdertb.Text.Trim(),
                        ShippingTel = shippingTeltb.Text.Trim(),
                        EnumId = Utils.StrToInt(enumIddpl.SelectedValue, 0),
                        LastModifier = userid,
                        ShippingPrice = 0,
                        StorageNo = ogStorageNotb.Text.Trim(),
                        CodeNo = "",
                        CustodialFee = 0,
                        CustodialTime = "",
                        IsProblem = (byte)(isProblemcb.Checked ? 1 : 0),
                        Location = locationtb.Text.Trim()
                    };
                    // At creation, confirming always stamps the time and runs the notification,
                    // because no previous state exists to check.
                    if (statuscb.Items[1].Selected)
                    {
                        ogInfo.IsPayed = 2;
                        ogInfo.IsShipped = 0;
                        ogInfo.IsConfirmed = 1;
                        ogInfo.CustodialTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                        UserInfo user = UserCenter.GetFullUserInfo(ogInfo.UserId);
                        if (user != null)
                        {
                            string power = UserCenter.GetUserPower(ogInfo.UserId);
                            if (UserCenter.HavePower(power, "message"))
                            {
                                if (sc.SendGoodsNotifyMail(user.UserName, ogInfo.ShippingOrder, ogInfo.ShippingName,
                                ogInfo.GoodsName, user.Mobile) == string.Empty)
                                {
                                    mc.SendGoodsNotifyMail(user.UserName, ogInfo.ShippingOrder, ogInfo.ShippingName,
                                    ogInfo.GoodsName, user.Email);
                                }
                            }
                            else if (UserCenter.HavePower(power, "mail"))
                            {
                                mc.SendGoodsNotifyMail(user.UserName, ogInfo.ShippingOrder, ogInfo.ShippingName,
                                ogInfo.GoodsName, user.Email);
                            }
                        }
                    }
                    // ogId takes the id that CreateReceipt returns, and the end of the handler
                    // copies it into idtb.
                    ogId = oc.CreateReceipt(ogInfo);
                    // The dialog-style "q" mode asks the user to close the dialog instead of
                    // offering a return link.
                    if (type == "q")
                    {
                        OperateInfo1.SetInfo("", "运单信息添加成功，请自行关闭当前对话框！");
                    }
                    else
                    {
                        OperateInfo1.SetInfo("", "运单信息添加成功！请<a href=\"admin_storage.aspx\">点此直接返回</a>。");
                    }
                }
                // Every branch switches to view 1 and stores that index in ViewState under "v".
                this.ViewState["v"] = MultiView1.ActiveViewIndex = 1;
                // The hidden field receives the existing id, the newly created id, or 0 after a
                // rejected create.
                this.idtb.Value = ogId.ToString();
            }
        }
        protected void backbtn_Click(object sender, EventArgs e)
        {
            // The back button returns to the storage list without saving.
            Response.Redirect("admin_storage.aspx");
        }
    }
}
