/*
 * Admin form for adding a product record or editing an existing one. The record id is read from
 * the query string when the page object is built. On the first request, Page_Load fills the
 * category list and then either copies the stored ProductInfo into the controls or, with no id,
 * sets today's date. On submit, addbtn_Click reads the controls back into a new ProductInfo and
 * adds the category's parent path when that category is found. It then calls UpdateProduct for a
 * positive id or CreateProduct otherwise, and switches to the result view. attrcb and ratedpl are
 * addressed by position on both load and save, so their item order in the markup must stay fixed.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Control;
using System.Collections.Generic;

namespace Symevik.WebSite.manager.content
{
    public partial class edit_product : AdminPage
    {
        /// <summary>
        /// Read when the page object is created for each request, before any event runs. The
        /// fallback 0 puts the page in add mode, and any positive value puts it in edit mode.
        /// </summary>
        private int cntid = SYMEVIKRequest.GetInt("id", 0);
        protected void Page_Load(object sender, EventArgs e)
        {
            // Controls are filled only on the first request. Page_Load runs before addbtn_Click,
            // so refilling them on a postback would replace the user's edits with the stored
            // values before they are read.
            if (!Page.IsPostBack)
            {
                // The category list has to exist before the record is loaded, because the matching
                // loop below selects among its items.
                categoryLoad();

                if (cntid > 0)
                {
                    addbtn.Text = "更新";
                    ProductInfo info = Contents.GetProductById(cntid);
                    if (info != null)
                    {
                        titletb.Text = info.Title;
                        // attrcb positions are 0 Elite, 1 IsRecommand, 2 AllowReply, 3 IsHot and 4
                        // IsSpecialOffer. addbtn_Click reads the same positions, so reordering the
                        // items in the markup swaps these flags.
                        this.attrcb.Items[0].Selected = info.Elite == 1;
                        this.attrcb.Items[1].Selected = info.IsRecommand == 1;
                        this.attrcb.Items[2].Selected = info.AllowReply == 1;
                        this.attrcb.Items[3].Selected = info.IsHot == 1;
                        this.attrcb.Items[4].Selected = info.IsSpecialOffer == 1;
                        this.titleimage.Text = info.TitleImage;
                        descriptiontb.Text = info.Description;
                        extlink.Text = info.ExtLink;
                        addusertb.Value = info.AddUser.ToString();
                        sourceurl.Text = info.SourceUrl;
                        sourceweb.Text = info.SourceWeb;
                        addtime.Text = info.AddTime;
                        catedpl.ClearSelection();
                        // Values are compared as strings and the loop stops at the first match. A
                        // CategoryId of 0 therefore selects the first placeholder, not the second
                        // item that also has value 0.
                        foreach (ListItem l in catedpl.Items)
                        {
                            if (l.Value == info.CategoryId.ToString())
                            {
                                l.Selected = true;
                                break;
                            }
                        }
                        // addbtn_Click stores the message HTML-encoded, so it is decoded here
                        // before going into the editor; for example, a stored &lt;b&gt; comes back
                        // as <b>.
                        this.contenttb.Value = Server.HtmlDecode(info.Message);
                        this.productNotb.Text = info.ProductNo;
                        this.pricetb.Text = info.Price.ToString();
                        this.Storagetb.Text = info.Storage.ToString();
                        metadesctb.Text = info.MetaDesc;
                        metakeytb.Text = info.MetaKey;
                        productnametb.Text = info.ProductName;
                        Dealertb.Text = info.Dealer;
                        feighttb.Text = info.Freight.ToString();
                        statuscb.ClearSelection();
                        ratelinktb.Text = info.UserRate;
                        itemlinktb.Text = info.ItemLink;
                        this.ratedpl.ClearSelection();
                        // Rate is used as an item position, the same value the save step takes
                        // from SelectedIndex; a Rate of 2 selects the third item.
                        this.ratedpl.Items[info.Rate].Selected = true;
                        // The intro box is shown only for a non-zero rating, the same rule
                        // ratedpl_SelectedIndexChanged applies when the user changes it.
                        if (info.Rate > 0)
                        {
                            introDiv.Visible = true;
                            this.introtb.Text = info.Intro;
                        }
                        
                        foreach (ListItem l in statuscb.Items)
                        {
                            if (l.Value == info.StatusId.ToString())
                            {
                                l.Selected = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // No product has this id, so the user is sent back to the list rather than
                        // shown an empty form in update mode.
                        Response.Redirect("admin_product.aspx");
                    }
                }
                else
                {
                    // A new product starts with today's date in yyyy-MM-dd form, which the user
                    // can change before saving.
                    addtime.Text = DateTime.Now.ToString("yyyy-MM-dd");
                }
            }
            // Evaluates the page's binding expressions on every request, postbacks included, after
            // the controls have their values.
            Page.DataBind();
        }

        

        /// <summary>
        /// Rebuilds catedpl from the "majcms" short category list. Both leading entries have value
        /// 0, so choosing either one saves CategoryId 0.
        /// </summary>
        private void categoryLoad()
        {
            IList<ShortCategory> cl = Category.GetShortCategory("majcms");
            catedpl.Items.Clear();
            catedpl.Items.Add(new ListItem("请选择", "0"));
            catedpl.Items.Add(new ListItem("尚未设定", "0"));
            foreach (ShortCategory item in cl)
            {
                catedpl.Items.Add(new ListItem(item.CategoryName, item.CategoryId.ToString()));
            }
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            // Nothing is saved when validation fails. Price and Freight go through decimal.Parse,
            // which throws FormatException for empty or non-numeric text, while Storage falls back
            // to 0 through StrToInt.
            if (Page.IsValid)
            {
                // CntId is read from the query string again rather than from cntid, and both give
                // the same value. A new entry gets fixed counters of 0, AddUser 1 and ModelId 2.
                // UpTime uses "HH", a 24-hour clock, so 14:05 is written as "14:05".
                ProductInfo info = new ProductInfo()
                {
                    CntId = SYMEVIKRequest.GetInt("id", 0),
                    AddTime = addtime.Text.Trim(),
                    CategoryId = Utils.StrToInt(catedpl.SelectedValue, 0),
                    StatusId = (Byte)Utils.StrToInt(statuscb.SelectedValue, 0),
                    Description = descriptiontb.Text.Trim(),
                    Hits = 0,
                    Message = Server.HtmlEncode(contenttb.Value),
                    ParentPath = string.Empty,
                    SourceUrl = sourceurl.Text.Trim(),
                    SourceWeb = sourceweb.Text.Trim(),
                    Title = titletb.Text.Trim(),
                    TypeId = 0,
                    UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    AddUser = 1,
                    AddUserName = "admin",
                    AllowReply = (byte)(attrcb.Items[2].Selected ? 1 : 0),
                    Elite = (byte)(attrcb.Items[0].Selected ? 1 : 0),
                    ExtLink = extlink.Text.Trim(),
                    Favorites = 0,
                    GroupsView = string.Empty,
                    MetaDesc = metadesctb.Text.Trim(),
                    MetaKey = metakeytb.Text.Trim(),
                    ModelId = 2,
                    Password = string.Empty,
                    Replies = 0,
                    Style = string.Empty,
                    Template = string.Empty,
                    TitleImage = titleimage.Text.Trim(),
                    Dealer = Dealertb.Text.Trim(),
                    IsHot = (byte)(attrcb.Items[3].Selected ? 1 : 0),
                    IsSpecialOffer = (byte)(attrcb.Items[4].Selected ? 1 : 0),
                    IsRecommand = (byte)(attrcb.Items[1].Selected ? 1 : 0),
                    Storage = Utils.StrToInt(Storagetb.Text.Trim(), 0),
                    Price = decimal.Parse(pricetb.Text.Trim()),
                    ProductName = productnametb.Text.Trim(),
                    ProductNo = productNotb.Text.Trim(),
                    ReadPonits = 0,
                    Freight = decimal.Parse(feighttb.Text.Trim()),
                    UserRate = ratelinktb.Text.Trim(),
                    ItemLink = itemlinktb.Text.Trim(),
                    Rate= (byte)ratedpl.SelectedIndex,
                    Intro=introtb.Text.Trim()
                };
                // The parent path is looked up only for a real category id. For 0, or for an id
                // that returns no category, ParentPath stays empty.
                if (info.CategoryId > 0)
                {
                    CategoryInfo cinfo = Category.GetCategoryById(Utils.StrToInt(catedpl.SelectedValue, 0), "majcms");
                    if (cinfo != null)
                    {
                        info.ParentPath = cinfo.ParentPath;
                    }
                }

                Contents content = new Contents();
                // A positive CntId updates the existing record. Otherwise a new one is created,
                // and only a CreateProduct return above 0 counts as success.
                if (info.CntId > 0)
                {
                    content.UpdateProduct(info);
                    OperateInfo1.SetInfo(string.Empty, "产品更新成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_product.aspx\">点此直接返回</a>。");
                }
                else
                {
                    if (content.CreateProduct(info) > 0)
                    {
                        OperateInfo1.SetInfo(string.Empty, "产品添加成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_product.aspx\">点此直接返回</a>。");
                    }
                    else
                    {
                        OperateInfo1.SetInfo(string.Empty, "产品添加失败，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_product.aspx\">点此直接返回</a>。");
                    }
                }
                // Index 1 switches from the form to View2, which holds OperateInfo1 with the
                // message just set.
                MultiView1.ActiveViewIndex = 1;
                // Browser script goes back to the product list after 2000 ms. The link inside the
                // message offers the same return by hand.
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_product.aspx'\",2000);</script>");
            }
        }

       

        /// <summary>
        /// Leaves without reading or saving anything on the form.
        /// </summary>
        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_product.aspx");
        }

        /// <summary>
        /// Index 0 hides the intro box and empties it, so saving afterwards stores Rate 0 with an
        /// empty Intro.
        /// </summary>
        protected void ratedpl_SelectedIndexChanged(object sender, EventArgs e)
        {
            introDiv.Visible = ratedpl.SelectedIndex != 0;
            if (ratedpl.SelectedIndex == 0)
                introtb.Text = string.Empty;
        }
    }
}
