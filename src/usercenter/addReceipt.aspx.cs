/*
 * Lets a user forecast an incoming parcel, or edit an existing forecast when a positive id is
 * given. The first GET fills the courier, warehouse and shopping-site lists. For a receipt the
 * user owns, or any receipt for an admin, it then copies the stored values into the form and locks
 * fields by warehouse and confirmation state. Submitting either updates that receipt or creates a
 * new one, refusing a tracking number already on file and recording up to five uploaded images as
 * JSON. Both paths end on the message view with a script that returns to myReceipt.aspx after two
 * seconds.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Common;
using System.IO;
using Newtonsoft.Json;

namespace Symevik.WebSite.usercenter
{
    /// <summary>
    /// 预报运单
    /// </summary>
    public partial class addReceipt : UserPage
    {
        /// <summary>
        /// 订单商品ID或运单ID
        /// </summary>
        protected int ogId = SYMEVIKRequest.GetInt("id", 0);

        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender">通知控件 ASP.NET 服务器控件事件的源</param>
        /// <param name="e">System.EventArgs 为不包含任何种类的事件数据的类提供值</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Title = "预报运单-" + this.pagetitle;
            if (!Page.IsPostBack)
            {
                // The lists are filled before the receipt is read, since the selection loops below
                // match against their items. On postback the lists keep their items from view
                // state and are not refilled.
                ShippingNameLoad();
                EnumLoad();
                SalerLoad();
                if (ogId > 0)
                {
                    //修改运单内容
                    ReceiptInfo roi = OrderCenter.GetReceiptById(ogId);
                    // For someone else's receipt a non-admin sees a blank form, and submitting it
                    // still takes the edit path and shows the failure message.
                    if (roi != null && (roi.UserId == this.userid || this.adminid > 0))
                    {
                        AttributeL.Text = roi.Attribute;
                        weighttb.Text = roi.Weight.ToString();
                        goodsNametb.Text = roi.GoodsName;
                        // A receipt already tied to a warehouse keeps its attribute, tracking
                        // number and courier phone read-only.
                        if (roi.EnumId > 0)
                        {
                            AttributeL.Enabled = false;
                            shippingOrdertb.Enabled = false;
                            shippingTeltb.Enabled = false;
                        }
                        // Selection is by value, so with no match the list stays on its
                        // placeholder. ShippingName holds the courier item's value, not its
                        // display name.
                        foreach (ListItem li in shippingNamedpl.Items)
                        {
                            if (li.Value == roi.ShippingName)
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                        foreach (ListItem li in enumIddpl.Items)
                        {
                            if (li.Value == roi.EnumId.ToString())
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                        // A confirmed receipt locks warehouse, courier, tracking number, goods
                        // name, attribute and phone; quantity, price, weight, size and shopping
                        // site stay editable.
                        if (roi.IsConfirmed == 1)
                        {
                            enumIddpl.Enabled = false;
                            AttributeL.Enabled = false;
                            shippingOrdertb.Enabled = false;
                            shippingNamedpl.Enabled = false;
                            goodsNametb.Enabled = false;
                            shippingTeltb.Enabled = false;
                        }
                        // quntitydpl is not rebuilt in this class, so any item it already has
                        // selected is cleared first; a DropDownList with two selected items throws
                        // when rendered.
                        quntitydpl.ClearSelection();
                        foreach (ListItem li in quntitydpl.Items)
                        {
                            if (li.Value == roi.Quantity.ToString())
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                        shippingOrdertb.Text = roi.ShippingOrder;
                        shippingTeltb.Text = roi.ShippingTel;
                        // The price box shows AdjustedPrice, and submit writes it back to every
                        // price field.
                        pricetb.Text = roi.AdjustedPrice.ToString();
                        lengthtb.Text = roi.Length.ToString();
                        widthtb.Text = roi.Width.ToString();
                        heighttb.Text = roi.Height.ToString();
                        foreach (ListItem li in salerdpl.Items)
                        {
                            if (li.Value == roi.Saler)
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                        salerNumbertb.Text = roi.SalerNumber;
                        // The button label changes so the form reads as an update.
                        addbtn.Text = "更新";
                        Page.DataBind();
                    }
                }
            }
        }

        /// <summary>
        /// 载入仓库列表
        /// </summary>
        private void EnumLoad()
        {
            enumIddpl.Items.Clear();
            // If this placeholder is left selected, its value 0 becomes EnumId 0 on save.
            enumIddpl.Items.Add(new ListItem("请选择到货仓库", "0"));
            // Lists the default warehouse first, then the rest by descending HouseId.
            IList<WarehouseInfo> arr = WarehouseCenter.GetWarehouse(0, "", "ORDER BY [IsDefault] DESC,[HouseId] DESC");
            foreach (var v in arr)
            {
                enumIddpl.Items.Add(new ListItem(v.HouseName, v.HouseId.ToString()));
            }
            enumIddpl.ClearSelection();
        }

        /// <summary>
        /// 快递公司载入
        /// </summary>
        private void ShippingNameLoad()
        {
            shippingNamedpl.Items.Clear();
            shippingNamedpl.Items.Add(new ListItem("请选择快递公司", "0"));
            // Item values, not names, become the list values, so they are what ShippingName
            // stores.
            IList<EnumInfo> arr = EnumCollection.GetEnumByGroupId(2, 0);
            foreach (var v in arr)
            {
                shippingNamedpl.Items.Add(new ListItem(v.ItemName, v.ItemValue.ToString()));
            }
            shippingNamedpl.ClearSelection();
        }

        /// <summary>
        /// 销售网站载入
        /// </summary>
        private void SalerLoad()
        {
            salerdpl.Items.Clear();
            salerdpl.Items.Add(new ListItem("请选择购物网站", "0"));
            // Follows the same pattern for shopping sites; the chosen value is saved in Saler.
            IList<EnumInfo> arr = EnumCollection.GetEnumByGroupId(5, 0);
            foreach (var v in arr)
            {
                salerdpl.Items.Add(new ListItem(v.ItemName, v.ItemValue.ToString()));
            }
            salerdpl.ClearSelection();
        }
        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="fileupload"></param>
        /// <returns></returns>
        private string UpLoadImage(FileUpload fileupload, string oldefile)
        {
            // GetFileName drops any client path, so only the bare name is checked and its
            // extension reused.
            string strFilename = Path.GetFileName(fileupload.FileName);

            // An empty name, or one that IsImgFilename rejects, returns oldefile unchanged and
            // writes nothing to disk.
            if (strFilename != string.Empty)
            {
                if (Utils.IsImgFilename(strFilename))
                {
                    string extension = Path.GetExtension(strFilename);
                    // The name is the current time to the second, five random characters and the
                    // original extension; for example, photo.png becomes 14 digits, 5 characters
                    // and .png. The random part keeps two uploads in the same second apart.
                    string fname = DateTime.Now.ToString("yyyyMMddHHmmss") + Utils.GetRandomString(5) + extension;
                    string dir = Page.Server.MapPath("~/upfiles/images/");
                    // The folder is created on first use.
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                    fileupload.SaveAs(dir + fname);
                    // Returns the site-relative path for storage, not the physical one.
                    return "/upfiles/images/" + fname;
                }
                else
                {
                    return oldefile;
                }
            }
            return oldefile;
        }
        /// <summary>
        /// 提交运单
        /// </summary>
        /// <param name="sender">通知控件 ASP.NET 服务器控件事件的源</param>
        /// <param name="e">System.EventArgs 为不包含任何种类的事件数据的类提供值</param>
        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                OrderCenter oc = new OrderCenter();
                if (ogId > 0)
                {
                    ReceiptInfo roi = OrderCenter.GetReceiptById(ogId);
                    // Ownership is checked again on submit, since the id comes from the request.
                    if (roi != null && (roi.UserId == this.userid || this.adminid > 0))
                    {
                        //修改订单商品内容
                        roi.GoodsName = goodsNametb.Text.Trim();
                        roi.ShippingName = shippingNamedpl.SelectedValue;
                        roi.ShippingOrder = shippingOrdertb.Text.Trim();
                        // decimal.Parse throws a FormatException on empty or non-numeric text and
                        // reads the decimal separator from the server's current culture.
                        roi.Weight = decimal.Parse(weighttb.Text.Trim());
                        roi.AdjustedPrice = decimal.Parse(pricetb.Text.Trim());
                        // The single price box feeds adjusted, item adjusted and list price alike.
                        roi.ItemAdjustedPrice = decimal.Parse(pricetb.Text.Trim());
                        roi.ListPrice = decimal.Parse(pricetb.Text.Trim());
                        roi.Attribute = AttributeL.Text.Trim();
                        roi.ShippingTel = shippingTeltb.Text.Trim();
                        roi.Quantity = Utils.StrToInt(quntitydpl.SelectedValue, 0);
                        roi.Saler = salerdpl.SelectedValue;
                        roi.SalerNumber = salerNumbertb.Text.Trim();
                        roi.Length = decimal.Parse(lengthtb.Text.Trim());
                        roi.Width = decimal.Parse(widthtb.Text.Trim());
                        roi.Height = decimal.Parse(heighttb.Text.Trim());
                        // OrderTime is reset to now on every edit.
                        roi.OrderTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        // The warehouse list is disabled for confirmed receipts, and that state
                        // survives the postback through view state, so the stored warehouse is
                        // kept.
                        if (enumIddpl.Enabled == true)
                        {
                            roi.EnumId = Utils.StrToInt(enumIddpl.SelectedValue, 0);
                        }
                        oc.UpdateReceipt(roi);
                        this.OperateControl1.SetInfo("", "运单信息更新成功，现在将返回用订单商品页面！<br/>如果长时间没有响应，请<a href=\"myReceipt.aspx\">点此直接返回</a>。");
                    }
                    else
                    {
                        this.OperateControl1.SetInfo("", "运单信息更新失败，现在将返回用订单商品页面！<br/>如果长时间没有响应，请<a href=\"myReceipt.aspx\">点此直接返回</a>。");
                    }
                }
                else
                {
                    //检查完成的预报单中是否已存在此跟踪编号
                    int existingId = OrderCenter.GetOrderGoodsIdByShippingOrder(this.shippingOrdertb.Text.Trim());
                    if (existingId <= 0)
                    {
                        //创建订单商品
                        ReceiptInfo roi = new ReceiptInfo()
                        {
                            OrderId = -1,//用户预报单OrderId=-1
                            IsConfirmed = 0,
                            IsDiscount = 0,
                            IsFinished = 0,
                            IsPayed = 1,
                            IsShipped = 0,
                            Quantity = Utils.StrToInt(quntitydpl.SelectedValue, 0),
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
                            Remark = string.Empty,
                            AddTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            UserId = this.userid,
                            UserIp = SYMEVIKRequest.GetIP(),
                            ModelId = 2,
                            LinkUrl = "",
                            OrderTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            Saler = salerdpl.SelectedValue,
                            SalerNumber = salerNumbertb.Text.Trim(),
                            Length = decimal.Parse(lengthtb.Text.Trim()),
                            Width = decimal.Parse(widthtb.Text.Trim()),
                            Height = decimal.Parse(heighttb.Text.Trim()),
                            ShippingName = this.shippingNamedpl.SelectedValue,
                            ShippingOrder = this.shippingOrdertb.Text.Trim(),
                            ShippingTel = this.shippingTeltb.Text.Trim(),
                            EnumId = Utils.StrToInt(this.enumIddpl.SelectedValue, 0),
                            LastModifier = 0,
                            ShippingPrice = decimal.Parse(pricetb.Text.Trim()),
                            StorageNo = this.oluserinfo.StorageNo,
                            CodeNo = this.oluserinfo.CodeNo,
                            CustodialFee = 0,
                            CustodialTime = string.Empty,
                            IsProblem = 0,
                            Location = string.Empty,
                            Attaches = string.Empty
                        };
                        // Each of the five upload boxes is optional. ItemName holds the client's
                        // file name and ItemValue the saved path.
                        List<BaseClass> al = new List<BaseClass>();
                        if (this.certificateUp1.HasFile)
                        {
                            BaseClass bc1 = new BaseClass()
                            {
                                ItemName = this.certificateUp1.FileName,
                                ItemValue = UpLoadImage(certificateUp1, string.Empty)
                            };
                            // UpLoadImage gets string.Empty as its fallback, so an empty result
                            // means the file was not saved and is dropped without notice.
                            if (bc1.ItemValue != string.Empty)
                            {
                                al.Add(bc1);
                            }
                        }
                        if (this.certificateUp2.HasFile)
                        {
                            BaseClass bc2 = new BaseClass()
                            {
                                ItemName = this.certificateUp2.FileName,
                                ItemValue = UpLoadImage(certificateUp2, string.Empty)
                            };
                            if (bc2.ItemValue != string.Empty)
                            {
                                al.Add(bc2);
                            }
                        }
                        if (this.certificateUp3.HasFile)
                        {
                            BaseClass bc3 = new BaseClass()
                            {
                                ItemName = this.certificateUp3.FileName,
                                ItemValue = UpLoadImage(certificateUp3, string.Empty)
                            };
                            if (bc3.ItemValue != string.Empty)
                            {
                                al.Add(bc3);
                            }
                        }
                        if (this.certificateUp4.HasFile)
                        {
                            BaseClass bc4 = new BaseClass()
                            {
                                ItemName = this.certificateUp4.FileName,
                                ItemValue = UpLoadImage(certificateUp4, string.Empty)
                            };
                            if (bc4.ItemValue != string.Empty)
                            {
                                al.Add(bc4);
                            }
                        }
                        if (this.certificateUp5.HasFile)
                        {
                            BaseClass bc5 = new BaseClass()
                            {
                                ItemName = this.certificateUp5.FileName,
                                ItemValue = UpLoadImage(certificateUp5, string.Empty)
                            };
                            if (bc5.ItemValue != string.Empty)
                            {
                                al.Add(bc5);
                            }
                        }
                        // Attaches stays string.Empty when there are no attachments; otherwise it
                        // holds the list as a JSON array, e.g. two saved images give two entries
                        // in upload-box order.
                        if (al.Count > 0)
                        {
                            roi.Attaches = JsonConvert.SerializeObject(al);
                        }
                        oc.CreateReceipt(roi);
                        this.OperateControl1.SetInfo("", "运单信息添加成功，现在将返回用订单商品页面！<br/>如果长时间没有响应，请<a href=\"myReceipt.aspx\">点此直接返回</a>。");
                    }
                    else
                    {
                        this.OperateControl1.SetInfo("", "运单信息添加失败，指定的运单号已存在，现在将返回用订单商品页面！<br/>如果长时间没有响应，请<a href=\"myReceipt.aspx\">点此直接返回</a>。");
                    }
                }
                this.ViewState["v"] = 1;
                // Switches to the message view on every outcome of a valid submit.
                MultiView1.ActiveViewIndex = 1;
                // Registered through ScriptManager with script tags added, so it runs after full
                // and partial postbacks alike and sends the browser back after 2000 ms.
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "cback", "setTimeout(\"location.href='myReceipt.aspx'\",2000);", true);
            }
        }
    }
}
