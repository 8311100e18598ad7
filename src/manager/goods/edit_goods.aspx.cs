/*
 * Creates or updates one goods record from an admin form. On the first, non-postback request,
 * Page_Load fills the type, brand and category lists, resolves an optional linked content item,
 * and, when an id is given, copies the stored goods, its SKUs, attachments and shipping price into
 * the controls. addbtn_Click builds a GoodsInfo from the controls and hidden fields and calls
 * UpdateGoods or CreateGoods. It then syncs attachments, the content link and the per-goods
 * shipping price, and shows a result view that redirects to admin_goods.aspx after two seconds.
 * UpLoadImage and GetFileInfo turn an upload or a site path into a thumbnail URL or an attachment
 * record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Data;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Common;

namespace Symevik.WebSite.manager.goods
{
    public partial class edit_goods : AdminPage
    {
        /// <summary>
        /// Read from the query string each time the page object is built, so it also names the edit
        /// target during postback; 0 means a new item.
        /// </summary>
        protected int productId = SYMEVIKRequest.GetInt("id", 0);
        /// <summary>
        /// On first load this may be replaced by the CntId of an existing link. Across postbacks
        /// the value travels in hidden field cntIdtb, which addbtn_Click reads instead of this
        /// field.
        /// </summary>
        private int cntId = SYMEVIKRequest.GetInt("cntid", 0);
        /// <summary>
        /// Each existing SKU is serialized as UniqueSign|Price|Stock|SKU, with SKUs joined by "$".
        /// For example, two SKUs give "a|10.5|3|S1$b|12|0|S2". It is filled only on the first load
        /// of an existing item and stays empty otherwise.
        /// </summary>
        protected string oldValue = string.Empty;
        /// <summary>
        /// Stays -1 unless an existing goods record is loaded; then it holds the stored shipping
        /// mode.
        /// </summary>
        protected int isShipping = -1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // All control filling happens only on the first request; on postback the controls keep
            // their posted state and only DataBind below runs.
            if (!IsPostBack)
            {
                // The lists must be filled before the selection loops further down, because those
                // loops pick items by matching their values.
                LoadType();
                LoadBrand();
                LoadCategory();
                if (productId > 0)
                {
                    // If this goods is already linked to a content item, the first link's CntId
                    // overrides any cntid from the query string.
                    IList<AboutGoodsInfo> list = GoodsCenter.GetAboutGoodsInfoByGoodsId(productId, 6);
                    if (list.Count > 0)
                    {
                        cntId = list[0].CntId;
                        cntIdtb.Value = cntId.ToString();
                    }
                }
                if (cntId > 0)
                {
                    ContentInfo cinfo = Contents.GetContentById(cntId);
                    if (cinfo == null)
                    {
                        // Response.Redirect with one argument ends the response, so nothing after
                        // it in Page_Load runs.
                        Response.Redirect("admin_goods.aspx");
                    }
                    else
                    {
                        // Only content whose ModelId is 6 (the same 6 used for the link lookup
                        // above) can be linked; any other model sends the user back to the list.
                        if (((ShortContent)cinfo).ModelId == 6)//作品
                        {
                            cntIdtb.Value = cntId.ToString();
                            // Title and author name are HTML-encoded because they are concatenated
                            // into raw markup for the literal.
                            aboutGoodsL.Text = "<div class=\"aboutGoods\">相关作品：<a href=\"../content/edit_photo.aspx?id=" + cntId + "\">" + Server.HtmlEncode(((ShortContent)cinfo).Title) + "</a> 作者：" + Server.HtmlEncode(((ShortContent)cinfo).AddUserName) + "</div>";
                        }
                        else
                        {
                            Response.Redirect("admin_goods.aspx");
                        }
                    }
                }
                if (productId > 0)
                {
                    var model = GoodsCenter.GetGoodsById(productId);
                    if (model != null)
                    {
                        this.isShipping = model.IsShipping;
                        // When no thumbnail is stored, the image control is hidden and its
                        // ImageUrl stays empty. addbtn_Click passes that ImageUrl to UpLoadImage
                        // as the fallback, so an empty value is kept if nothing is uploaded.
                        if (model.GoodsThumb != string.Empty)
                            this.goodsThumb.ImageUrl = model.GoodsThumb;
                        else
                            this.goodsThumb.Visible = false;

                        IList<SKUInfo> skus = GoodsCenter.GetSKU(productId);
                        foreach (SKUInfo info in skus)
                        {
                            oldValue += info.UniqueSign + "|" + info.Price + "|" + info.Stock + "|" + info.SKU + "$";
                        }
                        // Removes only the trailing separator; with no SKUs the string stays
                        // empty.
                        oldValue = oldValue.TrimEnd('$');
                        // Selection is by value and stops at the first match; if nothing matches,
                        // no item is selected and the list shows its default.
                        foreach (ListItem item in catedpl.Items)
                        {
                            if (item.Value == model.CategoryId.ToString())
                            {
                                item.Selected = true;
                                break;
                            }
                        }
                        foreach (ListItem item in typedpl.Items)
                        {
                            if (item.Value == model.TypeId.ToString())
                            {
                                item.Selected = true;
                                break;
                            }
                        }
                        // The positions in elitecb are fixed: 0 recommend, 1 hot, 2 new, 3 special
                        // offer, 4 sale status, 5 virtual. addbtn_Click reads the same indexes
                        // back, so reordering the items means changing both places.
                        this.elitecb.Items[0].Selected = model.IsRecommand == 1;
                        this.elitecb.Items[1].Selected = model.IsHot == 1;
                        this.elitecb.Items[2].Selected = model.IsNew == 1;
                        this.elitecb.Items[3].Selected = model.IsSpecialOffer == 1;
                        this.elitecb.Items[4].Selected = model.SaleStatus == 1;
                        this.elitecb.Items[5].Selected = model.IsVirtual == 1;

                        this.goodsNametb.Text = model.GoodsName;
                        // The stored main image is shown as a preview; when GoodsImage is empty,
                        // no preview is rendered.
                        if (model.GoodsImage != string.Empty)
                            this.thumbImgL.Text = "<img id='thumbImg' src='" + model.GoodsImage + "' alt'' />";

                        // Attachments are looked up with the goods id as CntId. Each is rendered
                        // with a click handler that makes it the main image and a delete button.
                        // That button only removes the span in the browser; the stored records
                        // change on save, from the path list posted in attListtb.
                        IList<AttachmentInfo> attachments = Attachment.GetAttachmentByCntId(productId);
                        foreach (AttachmentInfo attachment in attachments)
                        {
                            this.attListL.Text += "<span><img src='" + attachment.FilePath + "' width='65' height='65' alt='' onclick='SetThumb(\"" + attachment.FilePath + "\")' /><input type=button value='删除' onclick=\"$(this).parent().remove()\" /></span>";
                        }

                        foreach (ListItem item in branddpl.Items)
                        {
                            if (item.Value == model.BrandId.ToString())
                            {
                                item.Selected = true;
                                break;
                            }
                        }
                        // Matched against whatever items the supplier list already holds, because
                        // this class does not fill it.
                        foreach (ListItem item in sullplierdpl.Items)
                        {
                            if (item.Value == model.SullpierId.ToString())
                            {
                                item.Selected = true;
                                break;
                            }
                        }
                        this.SKUtb.Text = model.SKU;
                        this.salepricetb.Text = model.ShopPrice.ToString();
                        this.marketpricetb.Text = model.MarketPrice.ToString();
                        this.costpricetb.Text = model.CostPrice.ToString();
                        this.weighttb.Text = model.Weight.ToString();
                        this.weightunitdpl.ClearSelection();
                        // The stored WeightUnit is used directly as an item index; addbtn_Click
                        // saves SelectedIndex, so the index and the stored value mean the same
                        // thing.
                        this.weightunitdpl.Items[model.WeightUnit].Selected = true;
                        this.storetb.Text = model.Stock.ToString();
                        this.unittb.Text = model.Unit;
                        this.salestb.Text = model.Sales.ToString();
                        // Sales is shown for reference only and cannot be edited here.
                        this.salestb.Enabled = false;
                        this.warnnumbertb.Text = model.WarnNumbers.ToString();
                        // Message is saved HTML-encoded by addbtn_Click, so it is decoded here for
                        // editing.
                        this.messagetb.Value = Server.HtmlDecode(model.Message);
                        this.desctb.Text = model.GoodsDesc;

                        this.addranktb.Text = model.AddRank.ToString();
                        this.addintegraltb.Text = model.AddIntegral.ToString();
                        this.integraltb.Text = model.Integral.ToString();
                        this.promotioncb.Checked = model.IsPromote == 1;
                        // The promotion price and time window are filled and enabled only when
                        // promotion is on; otherwise those boxes keep their defaults.
                        if (promotioncb.Checked)
                        {
                            this.PromotePricetb.Text = model.PromotePrice.ToString();
                            this.starttimetb.Enabled = this.endtimetb.Enabled = this.PromotePricetb.Enabled = true;
                            this.starttimetb.Text = model.StartTime;
                            this.endtimetb.Text = model.EndTime;
                        }
                        this.titletb.Text = model.Title;
                        this.metadesctb.Text = model.MetaDesc;
                        this.metakeytb.Text = model.MetaKey;

                        this.isShippingcb.ClearSelection();
                        // Mode 0 means per-goods prices for mail, express and EMS; mode 1 means
                        // standard shipping. Both select item 1 of isShippingcb, and the radio
                        // buttons tell them apart. Any other value, such as -1, selects item 0.
                        switch (model.IsShipping)
                        {
                            case 0:
                                this.isShippingcb.Items[1].Selected = true;
                                this.commonShipping.Checked = true;
                                this.standardShipping.Checked = false;
                                this.mailtb.Text = "0";
                                this.expresstb.Text = "0";
                                this.emstb.Text = "0";
                                this.mailtb.Enabled = this.expresstb.Enabled = this.emstb.Enabled = true;
                                // The three prices default to "0" and are overwritten only when a
                                // price record exists for this goods.
                                ShippingPriceInfo shippingPrice = GoodsCenter.GetShippingPriceByGoodsId(productId);
                                if (shippingPrice != null)
                                {
                                    this.mailtb.Text = shippingPrice.Mail.ToString();
                                    this.expresstb.Text = shippingPrice.Express.ToString();
                                    this.emstb.Text = shippingPrice.EMS.ToString();
                                }
                                break;
                            case 1:
                                this.isShippingcb.Items[1].Selected = true;
                                this.mailtb.Enabled = this.expresstb.Enabled = this.emstb.Enabled = false;
                                this.commonShipping.Checked = false;
                                this.standardShipping.Checked = true;
                                break;
                            default:
                                this.isShippingcb.Items[0].Selected = true;
                                this.mailtb.Text = "0";
                                this.expresstb.Text = "0";
                                this.emstb.Text = "0";
                                break;
                        }
                        // Ensures the shipping list always has a selection, even if the switch
                        // left none.
                        if (this.isShippingcb.SelectedIndex < 0)
                        {
                            this.isShippingcb.SelectedIndex = 0;
                        }
                        this.shopIdtb.Value = model.ShopId.ToString();
                        this.statusIdcb.ClearSelection();
                        // StatusId 0 maps to item 0 and any other value to item 1; addbtn_Click
                        // writes back 0 for item 0 and 99 otherwise.
                        if (model.StatusId == 0)
                            this.statusIdcb.Items[0].Selected = true;
                        else
                            this.statusIdcb.Items[1].Selected = true;

                        // The same button saves both new and existing items; only its caption
                        // changes.
                        this.addbtn.Text = "更新";
                    }
                    else
                    {
                        Response.Redirect("admin_goods.aspx");
                    }
                }
                else
                {
                    // For a new item, the three price boxes are enabled only if commonShipping
                    // starts checked. The promotion window defaults to now through ten days from
                    // now.
                    this.expresstb.Enabled = this.mailtb.Enabled = this.emstb.Enabled = this.commonShipping.Checked;
                    starttimetb.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    endtimetb.Text = DateTime.Now.AddDays(10).ToString("yyyy-MM-dd HH:mm:ss");
                }
            }
            // Runs on every request, including postbacks, so data-binding expressions on the page
            // are evaluated in both cases.
            Page.DataBind();
        }
        /// <summary>
        /// 加载类型
        /// </summary>
        private void LoadType()
        {
            typedpl.Items.Clear();
            // The blank first entry carries "0", which TypeValid_ServerValidate and addbtn_Click
            // both reject, so a real type must be chosen.
            typedpl.Items.Add(new ListItem("", "0"));
            IList<GoodsTypeInfo> list = GoodsModel.GetGoodsType();
            foreach (GoodsTypeInfo info in list)
            {
                typedpl.Items.Add(new ListItem(info.TypeName, info.TypeId.ToString()));
            }
        }
        /// <summary>
        /// 加载栏目
        /// </summary>
        private void LoadCategory()
        {
            // Unlike the type and brand lists, this list gets no blank entry. Its selection is
            // cleared after filling, so the edit path selects by value afterwards.
            var list = Symevik.Core.Category.GetBaseClass(-1, 99, "majcms");
            catedpl.Items.Clear();
            foreach (var item in list)
            {
                catedpl.Items.Add(new ListItem(item.ItemName, item.ItemValue));
            }
            catedpl.ClearSelection();
        }

        /// <summary>
        /// 加载品牌
        /// </summary>
        private void LoadBrand()
        {
            var list = Brand.GetBrand();
            this.branddpl.Items.Clear();
            // The blank entry "0" stands for no brand and is saved as BrandId 0.
            this.branddpl.Items.Add(new ListItem("", "0"));
            foreach (BrandInfo info in list)
            {
                this.branddpl.Items.Add(new ListItem(info.BrandName, info.BrandId.ToString()));
            }
        }
        /// <summary>
        /// 更新商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void addbtn_Click(object sender, EventArgs e)
        {
            // IsValid includes the server validators below, such as the type check and the length
            // and empty checks.
            if (this.Page.IsValid)
            {

                int typeId = Utils.StrToInt(this.typedpl.SelectedValue, 0);
                // This repeats the type check; when it fails, a client alert is shown instead of
                // saving.
                if (typeId > 0)
                {
                    // Removes trailing pipes and every "ctr" prefix; for example "ctr3|ctr7|"
                    // becomes "3|7".
                    string attrIds = attrIdstb.Value.TrimEnd('|').Replace("ctr", string.Empty);
                    // Collapses ",|" to "|" and trims trailing pipes; for example "red,|big,|"
                    // becomes "red|big|" and then "red|big".
                    string attrValues = attrValuetb.Value.Replace(",|", "|").TrimEnd('|');
                    // GoodsId comes from the query string again and decides below between update
                    // and create. GoodsImage and attachment paths have the configured site URL
                    // removed so they are stored site-relative. Price fields use decimal.Parse,
                    // which throws on blank or non-numeric text, while the StrToInt fields fall
                    // back to 0. IsShipping starts as -1 for item 0 of isShippingcb and 0
                    // otherwise.
                    GoodsInfo info = new GoodsInfo
                    {
                        GoodsName = this.goodsNametb.Text.Trim(),
                        GoodsDesc = desctb.Text.Trim(),
                        GoodsId = SYMEVIKRequest.GetInt("id", 0),
                        GoodsImage = this.thumbtb.Value.Replace(config.WebUrl.TrimEnd('/'), ""),
                        GoodsThumb = UpLoadImage(this.thumbUp, this.goodsThumb.ImageUrl),
                        GoodsType = 0,
                        Gurntee = false,
                        AddIntegral = Utils.StrToInt(addintegraltb.Text.Trim(), 0),
                        AddRank = Utils.StrToInt(addranktb.Text.Trim(), 0),
                        AddTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        AddUser = userid,
                        AddUserName = username,
                        AfterSales = string.Empty,
                        AllowReply = true,
                        BonusTypeId = 0,
                        BrandId = Utils.StrToInt(this.branddpl.SelectedValue, 0),
                        BuyNow = false,
                        CategoryId = Utils.StrToInt(this.catedpl.SelectedValue, 0),
                        City = 0,
                        CostPrice = decimal.Parse(costpricetb.Text.Trim()),
                        EndTime = endtimetb.Text.Trim(),
                        Exchange = true,
                        ExtLink = string.Empty,
                        Favorites = 0,
                        Hits = 0,
                        Integral = Utils.StrToInt(integraltb.Text.Trim(), 0),
                        IsAloneSale = 0,
                        IsDiscount = 0,
                        IsHot = (byte)(this.elitecb.Items[1].Selected ? 1 : 0),
                        IsNew = (byte)(this.elitecb.Items[2].Selected ? 1 : 0),
                        IsPromote = (byte)(this.promotioncb.Checked ? 1 : 0),
                        IsRecommand = (byte)(this.elitecb.Items[0].Selected ? 1 : 0),
                        IsShipping = isShippingcb.Items[0].Selected ? -1 : 0,
                        IsSpecialOffer = (byte)(this.elitecb.Items[3].Selected ? 1 : 0),
                        IsVirtual = (byte)(this.elitecb.Items[5].Selected ? 1 : 0),
                        SaleStatus = (byte)(this.elitecb.Items[4].Selected ? 1 : 0),
                        MarketPrice = decimal.Parse(this.marketpricetb.Text.Trim()),
                        MaxQuantity = 0,
                        Message = Server.HtmlEncode(this.messagetb.Value),
                        MetaDesc = metadesctb.Text.Trim(),
                        MetaKey = metakeytb.Text.Trim(),
                        MinQuantity = 0,
                        NameStyle = string.Empty,
                        ParentPath = Symevik.Core.Category.GetParentPath(Utils.StrToInt(this.catedpl.SelectedValue, 0), "majcms"),
                        Password = string.Empty,
                        PromotePrice = decimal.Parse(PromotePricetb.Text.Trim()),
                        Province = 0,
                        Replies = 0,
                        RoleIds = string.Empty,
                        Sales = Utils.StrToInt(salestb.Text.Trim(), 0),
                        ShopPrice = decimal.Parse(salepricetb.Text.Trim()),
                        SKU = this.SKUtb.Text.Trim(),
                        SortId = 0,
                        StartTime = starttimetb.Text.Trim(),
                        StatusId = (byte)(this.statusIdcb.SelectedIndex == 0 ? 0 : 99),
                        Stock = Utils.StrToInt(this.storetb.Text.Trim(), 0),
                        SullpierId = Utils.StrToInt(this.sullplierdpl.SelectedValue, 0),
                        SupplierName = string.Empty,
                        Ticket = false,
                        Title = titletb.Text.Trim(),
                        TypeId = (short)Utils.StrToInt(this.typedpl.SelectedValue, 0),
                        Unit = unittb.Text.Trim(),
                        UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        WarnNumbers = Utils.StrToInt(this.warnnumbertb.Text.Trim(), 0),
                        Weight = Utils.StrToInt(this.weighttb.Text.Trim(), 0),
                        WeightUnit = (byte)this.weightunitdpl.SelectedIndex,
                        ShopId = Utils.StrToInt(shopIdtb.Value, 0),
                        SaleType = 0,
                        Colour = 10

                    };
                    GoodsCenter goodsCenter = new GoodsCenter();
                    // Standard shipping overrides the list-derived value with 1, the mode
                    // Page_Load maps back to the standardShipping radio.
                    if (this.standardShipping.Checked)
                    {
                        info.IsShipping = 1;
                    }
                    Attachment attachment = new Attachment();
                    //是否更新
                    if (info.GoodsId > 0)
                    {
                        // Passes the attribute strings plus six pipe-separated lists for the SKU
                        // rows, with trailing pipes trimmed; any result above -1 counts as
                        // success.
                        if (goodsCenter.UpdateGoods(info, attrIds, attrValues, this.idsListtb.Value.TrimEnd('|'), uniquetb.Value.TrimEnd('|'), this.idsValuetb.Value.TrimEnd('|'), this.priceListtb.Value.TrimEnd('|'), this.storeListtb.Value.TrimEnd('|'), this.noListtb.Value.TrimEnd('|')) > -1)
                        {
                            #region 附件
                            // attListtb holds pipe-separated image paths. The site URL prefix is
                            // stripped so they compare equal to the stored FilePath values.
                            string[] imgArr = attListtb.Value.Split('|');
                            for (int i = 0; i < imgArr.Length; i++)
                            {
                                imgArr[i] = imgArr[i].Replace(config.WebUrl.TrimEnd('/'), string.Empty);
                            }
                            IList<AttachmentInfo> ainfos = Attachment.GetAttachmentByCntId(info.GoodsId);
                            // Stored attachments whose path is no longer submitted are deleted.
                            List<AttachmentInfo> attachmentInfos = ainfos.Where(p => !imgArr.Contains(p.FilePath)).ToList();
                            foreach (AttachmentInfo itemInfo in attachmentInfos)
                            {
                                attachment.DeleteAttachment(itemInfo.AId);
                            }
                            foreach (string str in imgArr)
                            {
                                // Submitted paths that are not yet stored are created, and empty
                                // entries from splitting an empty or pipe-ended value are skipped.
                                // For example, stored {a, b} and submitted "a|c" delete b and
                                // create c.
                                if ((str != string.Empty) && ainfos.Where(p => p.FilePath == str).Count() == 0)
                                {
                                    // GetFileInfo throws when the file is not on disk, so the
                                    // remaining steps of this handler do not run in that case.
                                    AttachmentInfo fileInfo = GetFileInfo(str, info.GoodsId);
                                    if (fileInfo != null)
                                    {
                                        attachment.CreateAttachment(fileInfo);
                                    }

                                }
                            }
                            #endregion
                            // Links the goods to the content id kept in the hidden field, using
                            // the same 6 as the ModelId check in Page_Load.
                            goodsCenter.SetAboutGoods(info.GoodsId, info.GoodsType, cntIdtb.Value, 6);//设置文章相关商品

                            // Only mode 0 keeps per-goods prices; for any other mode, an existing
                            // price record is removed.
                            if (info.IsShipping == 0)
                            {
                                ShippingPriceInfo shippingPriceInfo = new ShippingPriceInfo
                                {
                                    Mail = decimal.Parse(this.mailtb.Text.Trim()),
                                    Express = decimal.Parse(this.expresstb.Text.Trim()),
                                    EMS = decimal.Parse(this.emstb.Text.Trim()),
                                    GoodsId = info.GoodsId
                                };
                                goodsCenter.SetShippingPrice(shippingPriceInfo);
                            }
                            else
                            {
                                goodsCenter.DeleteShippingPrice(info.GoodsId);
                            }
                            this.OperateInfo1.SetInfo(string.Empty, "商品更新成功，现在将返回商品管理页面！<br/>如果长时间没有响应，请<a href=\"admin_goods.aspx\">点此直接返回</a>。");

                        }
                        else
                        {
                            // Shown when UpdateGoods returns a negative result.
                            this.OperateInfo1.SetInfo(string.Empty, "商品更新失败，可能已存在有相同库号的商品！现在将返回商品管理页面！<br/>如果长时间没有响应，请<a href=\"admin_goods.aspx\">点此直接返回</a>。");
                        }
                    }
                    else
                    {
                        // CreateGoods returns the new goods id. The shipping price, attachments
                        // and content link below use num2, because info.GoodsId is still 0.
                        int num2 = goodsCenter.CreateGoods(info, attrIds, attrValues, this.idsListtb.Value.TrimEnd('|'), uniquetb.Value.TrimEnd('|'), this.idsValuetb.Value.TrimEnd('|'), this.priceListtb.Value.TrimEnd('|'), this.storeListtb.Value.TrimEnd('|'), this.noListtb.Value.TrimEnd('|'));
                        if (num2 > 0)
                        {
                            if (info.IsShipping == 0)
                            {
                                ShippingPriceInfo shippingPriceInfo = new ShippingPriceInfo
                                {
                                    Mail = decimal.Parse(this.mailtb.Text.Trim()),
                                    Express = decimal.Parse(this.expresstb.Text.Trim()),
                                    EMS = decimal.Parse(this.emstb.Text.Trim()),
                                    GoodsId = num2
                                };
                                goodsCenter.SetShippingPrice(shippingPriceInfo);
                            }
                            #region 附件
                            // For a new item there is nothing stored to compare with, so every
                            // non-empty submitted path becomes an attachment.
                            string[] imgArr = attListtb.Value.Split('|');
                            foreach (string str in imgArr)
                            {
                                if (str != string.Empty)
                                {
                                    AttachmentInfo fileInfo = GetFileInfo(str, num2);
                                    if (fileInfo != null)
                                    {
                                        attachment.CreateAttachment(fileInfo);
                                    }
                                }
                            }
                            #endregion
                            goodsCenter.SetAboutGoods(num2, info.GoodsType, cntIdtb.Value, 6);
                            this.OperateInfo1.SetInfo(string.Empty, "商品已成功添加，现在将返回商品管理页面！<br/>如果长时间没有响应，请<a href=\"admin_goods.aspx\">点此直接返回</a>。");
                        }
                        else
                        {
                            this.OperateInfo1.SetInfo(string.Empty, "商品添加失败，现在将返回商品管理页面！<br/>如果长时间没有响应，请<a href=\"admin_goods.aspx\">点此直接返回</a>。");
                        }
                    }
                    // Switches to the result view and records the index in ViewState. The written
                    // script sends the browser to the list after 2000 ms, whichever message was
                    // set.
                    this.ViewState["v"] = this.MultiView1.ActiveViewIndex = 1;
                    Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_goods.aspx'\",2000);</script>");
                }
                else
                {
                    // Registered as a client alert, so the form stays on screen with its posted
                    // values.
                    System.Web.UI.ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "error", "<script language=\"javascript\" type=\"text/javascript\">alert('请选择商品类型！');</script>", false);
                }
            }

        }
        /// <summary>
        /// 上传缩略图
        /// </summary>
        /// <param name="fileupload"></param>
        /// <returns></returns>
        private string UpLoadImage(FileUpload fileupload, string oldefile)
        {
            // GetFileName keeps only the name part, dropping any client directory in the posted
            // file name.
            string fileName = Path.GetFileName(fileupload.FileName);
            // With no file chosen or a name that Utils.IsImgFilename rejects, the current
            // thumbnail URL is returned unchanged.
            if ((fileName != string.Empty) && Utils.IsImgFilename(fileName))
            {
                string extension = Path.GetExtension(fileName);
                Random random = new Random();
                // The new name is built from the current time, "!", a random number and the
                // original extension.
                string filename = DateTime.Now.ToString("yyyyMMddhhss") + "!" + random.Next(999999999) + extension;
                string path = Server.MapPath("~/upfiles/images/");
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                fileupload.SaveAs(path + filename);
                // The upload is saved, a "thumb!"-prefixed copy is made by MakeThumbPhoto, and the
                // original is deleted. The returned site path points at the copy.
                Symevik.Core.ShopUtils.MakeThumbPhoto(path + filename, path + "thumb!" + filename, 113, 147, "Cut");
                File.Delete(path + filename);
                return ("/upfiles/images/thumb!" + filename);
            }
            return oldefile;
        }

        private AttachmentInfo GetFileInfo(string savePath, int pid)
        {
            // The configured site URL is stripped and the rest mapped from the application root;
            // for example, the site URL followed by "/upfiles/images/a.jpg" maps to
            // "~/upfiles/images/a.jpg".
            string path = Server.MapPath("~" + savePath.Replace(config.WebUrl.TrimEnd('/'), string.Empty));
            if (System.IO.File.Exists(path))
            {
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(path);
                // For "a.jpg" this gives FileExt "jpg" and FileType "image/jpg". CategoryId comes
                // from the category currently selected in the form, and CntId is the goods id
                // passed in.
                return new AttachmentInfo
                {
                    AId = 0,
                    AddTime = DateTime.Now,
                    CategoryId = Utils.StrToInt(this.catedpl.SelectedValue, 0),
                    CntId = pid,
                    Description = string.Empty,
                    Downloads = 0,
                    Field = "image",
                    FileExt = fileInfo.Extension.TrimStart('.'),
                    FileName = fileInfo.Name,
                    FilePath = savePath.Replace(config.WebUrl.TrimEnd('/'), string.Empty),
                    FileSize = fileInfo.Length,
                    FileType = "image/" + fileInfo.Extension.TrimStart('.'),
                    IsImage = true,
                    IsThumb = false,
                    Module = "goods",
                    SortId = 0,
                    UpIp = SYMEVIKRequest.GetIP(),
                    UserId = userid
                };
            }
            // No record is returned for a missing file; the exception message is the submitted
            // path.
            throw new Exception(savePath);
        }
        protected void backbtn_Click(object sender, EventArgs e)
        {
            // Leaves without saving anything.
            Response.Redirect("admin_goods.aspx");
        }

        protected void TypeValid_ServerValidate(object source, ServerValidateEventArgs args)
        {
            // A blank, zero, negative or non-numeric type value fails validation.
            if (Utils.StrToInt(this.typedpl.SelectedValue, 0) <= 0)
            {
                args.IsValid = false;
            }
            else
            {
                args.IsValid = true;
            }
        }

        protected void CustomValidator1_ServerValidate(object source, ServerValidateEventArgs args)
        {
            // The value fails when Utils.trueLength reports more than 60.
            if (Utils.trueLength(args.Value) > 60)
            {
                args.IsValid = false;
            }
            else
            {
                args.IsValid = true;
            }
        }

        protected void MsgValid_ServerValidate(object source, ServerValidateEventArgs args)
        {
            // Only an exactly empty value fails; whitespace passes.
            if (args.Value == string.Empty)
            {
                args.IsValid = false;
            }
            else
            {
                args.IsValid = true;
            }
        }
    }
}
