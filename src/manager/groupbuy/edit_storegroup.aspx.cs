/*
 * Lets an administrator add or edit a group-buy entry together with the store that offers it. On
 * first load, Page_Load fills the category list. When the id query value is positive it then
 * copies the saved group-buy record and its store into the form; otherwise it seeds the start and
 * end times. On submit, addbtn_Click finds or creates the store by its URL and saves the group-buy
 * record against that store id. It then shows the result view and sends the browser back to the
 * list after two seconds. The groupid field, read once per request, decides between update and
 * create throughout.
 */
namespace Symevik.WebSite.manager.groupbuy
{
    using FredCK.FCKeditorV2;
    using Symevik.Common;
    using Symevik.Core;
    using Symevik.Entity;
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    /// <summary>
    /// The protected fields are the server controls declared in the page markup, bound by name; the
    /// handlers below read and write them directly.
    /// </summary>
    public class edit_storegroup : AdminPage
    {
        protected Symevik.Control.Button addbtn;
        protected Symevik.Control.Button addgoodsbtn;
        protected Symevik.Control.Button backbtn;
        protected CheckBox isLimitedcb;
        protected CheckBox isshippingcb;
        protected CheckBox quickcb;
        /// <summary>
        /// Group-buy id from the id query value, 0 when absent. A positive value means the page
        /// edits an existing record, and addbtn_Click copies it into GroupId so the same value
        /// picks update over create.
        /// </summary>
        private short groupid = ((short) SYMEVIKRequest.GetInt("id", 0));
        protected FCKeditor introtb;
        protected RadioButtonList allgroupcb;
        protected Symevik.Control.TextBox elitetb;
        protected Symevik.Control.TextBox endtimetb;
        protected Symevik.Control.TextBox favRatetb;
        protected DropDownList groupcatedpl;
        protected Symevik.Control.TextBox groupImagetb;
        protected Symevik.Control.TextBox goodsNametb;
        protected Symevik.Control.TextBox groupnametb;
        protected Symevik.Control.TextBox goodsPercenttb;
        protected HtmlForm form1;
        protected Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
        protected HtmlHead Head1;
        protected FCKeditor messagetb;
        protected MultiView MultiView1;
        protected Symevik.Control.TextBox rateUrltb;
        protected Symevik.Control.DropDownList saleratedpl;
        protected Symevik.Control.TextBox salertb;
        protected Symevik.Control.TextBox servicePercenttb;
        protected Symevik.Control.TextBox shipPricetb;
        protected Symevik.Control.TextBox shippingPercenttb;
        protected Symevik.Control.TextBox siteNametb;
        protected Symevik.Control.TextBox siteUrltb;
        protected RadioButtonList statusIdcb;
        protected Symevik.Control.TextBox storeLogotb;
        protected Symevik.Control.TextBox storeNametb;
        protected Symevik.Control.TextBox storeUrltb;
        protected FCKeditor prooftb;
        protected Symevik.Control.TextBox starttimetb;
        protected HtmlTableRow starttimeTR;
        protected RangeValidator RangeValidator1;
        protected Symevik.Control.TextBox imgtb;
        protected HiddenField publishertb;
        protected Symevik.Control.TextBox sortidtb;
        protected Symevik.Control.TextBox sourceurltb;
        protected View View1;
        protected View View2;

        /// <summary>
        /// Saves the form in two steps. A store is resolved first because the group-buy record
        /// keeps its id as ShopId, and the record is written only when that id is positive. Nothing
        /// runs unless the page validators passed.
        /// </summary>
        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (base.Page.IsValid)
            {
                GroupStoreCenter center = new GroupStoreCenter();
                // The trimmed store URL is the key for reuse: a positive id means a store with
                // this URL exists and is updated in place, while 0 or less sends control to the
                // create branch.
                int storeIdByStoreUrl = GroupStoreCenter.GetStoreIdByStoreUrl(this.storeUrltb.Text.Trim());
                StoreGroupInfo storeGroupInfo = null;
                if (storeIdByStoreUrl > 0)
                {
                    // Store fields the form does not show, such as Hits or Elite, are left as
                    // loaded; only the form-backed fields below are overwritten.
                    storeGroupInfo = GroupStoreCenter.GetStoreById(storeIdByStoreUrl);
                    // decimal.Parse throws FormatException on non-numeric text, so the rate and
                    // percent boxes must hold numbers by the time this runs.
                    storeGroupInfo.FavRate = decimal.Parse(this.favRatetb.Text.Trim());
                    storeGroupInfo.GoodsPercent = decimal.Parse(this.goodsPercenttb.Text.Trim());
                    storeGroupInfo.RateUrl = this.rateUrltb.Text.Trim();
                    storeGroupInfo.Saler = this.salertb.Text.Trim();
                    storeGroupInfo.SalerRate = this.saleratedpl.SelectedValue;
                    storeGroupInfo.ServicePercent = decimal.Parse(this.servicePercenttb.Text.Trim());
                    storeGroupInfo.ShippingPercent = decimal.Parse(this.shippingPercenttb.Text.Trim());
                    storeGroupInfo.SiteName = this.siteNametb.Text.Trim();
                    storeGroupInfo.SiteUrl = this.siteUrltb.Text.Trim();
                    storeGroupInfo.StoreLogo = this.storeLogotb.Text.Trim();
                    // StoreName is copied on update too, so an existing store takes the edited name.
                    storeGroupInfo.StoreName = this.storeNametb.Text.Trim();
                    storeGroupInfo.StoreUrl = this.storeUrltb.Text.Trim();
                    center.UpdateStore(storeGroupInfo);
                }
                else
                {
                    // New store: counters and SortId start at zero and Intro is empty. The value
                    // CreateStore returns replaces the lookup result and is what the following
                    // check tests.
                    storeGroupInfo = new StoreGroupInfo();
                    storeGroupInfo.StoreId = 0;
                    storeGroupInfo.Bad = 0;
                    storeGroupInfo.Best = 0;
                    storeGroupInfo.Elite = 0;
                    storeGroupInfo.FavRate = decimal.Parse(this.favRatetb.Text.Trim());
                    storeGroupInfo.Good = 0;
                    storeGroupInfo.GoodsPercent = decimal.Parse(this.goodsPercenttb.Text.Trim());
                    storeGroupInfo.Groups = 0;
                    storeGroupInfo.Hits = 0;
                    storeGroupInfo.Intro = string.Empty;
                    storeGroupInfo.RateUrl = this.rateUrltb.Text.Trim();
                    storeGroupInfo.Saler = this.salertb.Text.Trim();
                    storeGroupInfo.SalerRate = this.saleratedpl.SelectedValue;
                    storeGroupInfo.ServicePercent = decimal.Parse(this.servicePercenttb.Text.Trim());
                    storeGroupInfo.ShippingPercent = decimal.Parse(this.shippingPercenttb.Text.Trim());
                    storeGroupInfo.SiteName = this.siteNametb.Text.Trim();
                    storeGroupInfo.SiteUrl = this.siteUrltb.Text.Trim();
                    storeGroupInfo.SortId = 0;
                    storeGroupInfo.StoreLogo = this.storeLogotb.Text.Trim();
                    storeGroupInfo.StoreName = this.storeNametb.Text.Trim();
                    storeGroupInfo.StoreUrl = this.storeUrltb.Text.Trim();
                    storeIdByStoreUrl = center.CreateStore(storeGroupInfo);
                }
                // Group-buy data is saved only for a positive store id; otherwise the store
                // failure message is shown.
                if (storeIdByStoreUrl > 0)
                {
                    SitePurchasingInfo sliteInfo = new SitePurchasingInfo();
                    sliteInfo.GroupId = this.groupid;
                    sliteInfo.GroupName = this.groupnametb.Text.Trim();
                    // AddTime and AddUser are filled on updates too, from the clock and the base
                    // page's userid.
                    sliteInfo.AddTime = DateTime.Now;
                    sliteInfo.AddUser = this.userid;
                    sliteInfo.Attentions = 0;
                    // Elite, and Publisher further down, fall back to 0 when their text is not an
                    // integer, then are cast to byte.
                    sliteInfo.Elite = (byte) Utils.StrToInt(this.elitetb.Text.Trim(), 0);
                    // DateTime.Parse reads the times in the server culture. Page_Load writes saved
                    // times back with DateTime.ToString, which uses that culture as well.
                    sliteInfo.EndTime = DateTime.Parse(this.endtimetb.Text.Trim());
                    sliteInfo.GroupImage = this.groupImagetb.Text.Trim();
                    sliteInfo.Groups = 0;
                    sliteInfo.GroupType = 1;
                    sliteInfo.Hits = 0;
                    // Rich text from the three editors is HTML-encoded before saving; Page_Load
                    // decodes Message, Proof and Intro again so the editors get their markup back.
                    sliteInfo.Message = base.Server.HtmlEncode(this.messagetb.Value);
                    sliteInfo.Remarks = 0;
                    sliteInfo.ShopId = storeIdByStoreUrl;
                    sliteInfo.StartTime = DateTime.Parse(this.starttimetb.Text.Trim());
                    // The status list is inverted: index 1 stores StatusId 0, and any other index,
                    // including none selected (-1), stores 1. For example, picking the first
                    // option gives StatusId 1.
                    sliteInfo.StatusId = (byte) ((this.statusIdcb.SelectedIndex == 1) ? 0 : 1);
                    sliteInfo.AddShippingPrice = 0M;
                    sliteInfo.AddWeight = 0;
                    sliteInfo.AreaId = 0;
                    // The category value is the id text that GroupCateLoad put in the list; an
                    // empty or non-numeric value becomes 0.
                    sliteInfo.CategoryId = (short) Utils.StrToInt(this.groupcatedpl.SelectedValue, 0);
                    sliteInfo.IsFreight = this.isshippingcb.Checked;
                    sliteInfo.IsTimeLimited = (byte) (this.isLimitedcb.Checked ? 1 : 0);
                    sliteInfo.IsVirtual = 0;
                    sliteInfo.Proof = base.Server.HtmlEncode(this.prooftb.Value);
                    sliteInfo.Publisher = (byte) Utils.StrToInt(this.publishertb.Value, 0);
                    sliteInfo.ShippingPrice = decimal.Parse(this.shipPricetb.Text.Trim());
                    sliteInfo.SortId = Utils.StrToInt(this.sortidtb.Text.Trim(), 0);
                    sliteInfo.Totals = 0M;
                    sliteInfo.TypeId = 1;
                    sliteInfo.Weight = 0;
                    sliteInfo.Intro = base.Server.HtmlEncode(this.introtb.Value);
                    // AllGoods is true only when the first radio item is selected. Page_Load
                    // selects item 0 or item 1 from the saved flag, so the list needs both items
                    // in that order.
                    sliteInfo.AllGoods = this.allgroupcb.Items[0].Selected;
                    GroupPurchasingCenter center2 = new GroupPurchasingCenter();
                    // A positive groupid updates the existing record, otherwise a new one is
                    // created; the create call's result must be positive to count as success.
                    if (sliteInfo.GroupId > 0)
                    {
                        center2.UpdateSitePurchasingInfo(sliteInfo, "0");
                        this.OperateInfo1.SetInfo("", "团购信息更新成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_storegroup.aspx\">点此直接返回</a>。");
                    }
                    else if (center2.CreateSitePurchasingInfo(sliteInfo, "0") > 0)
                    {
                        this.OperateInfo1.SetInfo("", "团购信息添加成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_storegroup.aspx\">点此直接返回</a>。");
                    }
                    else
                    {
                        this.OperateInfo1.SetInfo("", "团购信息添加失败，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_storegroup.aspx\">点此直接返回</a>。");
                    }
                }
                else
                {
                    this.OperateInfo1.SetInfo("", "商铺信息提交失败，您的团购申请未能正确提交，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_storegroup.aspx\">点此直接返回</a>。");
                }
                // Switches to the second view, where OperateInfo1 shows the message, and the
                // written script moves the browser to the list page after 2000 ms.
                this.MultiView1.ActiveViewIndex = 1;
                base.Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_storegroup.aspx'\",2000);</script>");
            }
        }

        protected void backbtn_Click(object sender, EventArgs e)
        {
            base.Response.Redirect("admin_storegroup.aspx");
        }

        /// <summary>
        /// Rebuilds the category drop-down from GetGroupCategoryInfo, with the name as text and the
        /// id as value, and leaves nothing selected. Page_Load calls it before picking the saved
        /// category, because that match searches these items.
        /// </summary>
        private void GroupCateLoad()
        {
            System.Collections.Generic.IList<GroupCategoryInfo> groupCategoryInfo = GroupPurchasingCenter.GetGroupCategoryInfo();
            this.groupcatedpl.Items.Clear();
            foreach (GroupCategoryInfo infoCategory in groupCategoryInfo)
            {
                this.groupcatedpl.Items.Add(new ListItem(infoCategory.CategoryName, infoCategory.CategoryId.ToString()));
            }
            this.groupcatedpl.ClearSelection();
        }

        /// <summary>
        /// Fills the form only on the first request; postbacks keep the control state instead. An
        /// id that finds no record sends the browser back to the list.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                this.GroupCateLoad();
                if (this.groupid > 0)
                {
                    SitePurchasingInfo info = GroupPurchasingCenter.GetSitePurchasingByGroupId(this.groupid);
                    if (info != null)
                    {
                        // Store fields are filled only when the store is found; the group fields
                        // below are filled either way.
                        StoreGroupInfo info2 = GroupStoreCenter.GetStoreById(info.ShopId);
                        if (info2 != null)
                        {
                            this.storeNametb.Text = info2.StoreName;
                            this.storeLogotb.Text = info2.StoreLogo;
                            this.storeUrltb.Text = info2.StoreUrl;
                            this.favRatetb.Text = info2.FavRate.ToString();
                            this.goodsPercenttb.Text = info2.GoodsPercent.ToString();
                            this.rateUrltb.Text = info2.RateUrl;
                            this.salertb.Text = info2.Saler;
                            this.saleratedpl.ClearSelection();
                            // Selects the rating item whose value equals SalerRate as text; with
                            // no match the list stays unselected after ClearSelection.
                            foreach (ListItem item in this.saleratedpl.Items)
                            {
                                if (item.Value == info2.SalerRate.ToString())
                                {
                                    item.Selected = true;
                                    break;
                                }
                            }
                            this.servicePercenttb.Text = info2.ServicePercent.ToString();
                            this.shippingPercenttb.Text = info2.ShippingPercent.ToString();
                            this.siteNametb.Text = info2.SiteName;
                            this.siteUrltb.Text = info2.SiteUrl;
                        }
                        this.groupcatedpl.ClearSelection();
                        foreach (ListItem item2 in this.groupcatedpl.Items)
                        {
                            if (item2.Value == info.CategoryId.ToString())
                            {
                                item2.Selected = true;
                                break;
                            }
                        }
                        this.groupnametb.Text = info.GroupName;
                        this.isLimitedcb.Checked = info.IsTimeLimited == 1;
                        this.elitetb.Text = info.Elite.ToString();
                        this.endtimetb.Text = info.EndTime.ToString();
                        this.groupImagetb.Text = info.GroupImage;
                        this.messagetb.Value = base.Server.HtmlDecode(info.Message);
                        this.starttimetb.Text = info.StartTime.ToString();
                        if (this.statusIdcb.SelectedIndex == 0)
                        {
                            this.starttimeTR.Visible = false;
                        }
                        else
                        {
                            this.starttimeTR.Visible = true;
                        }
                        // Once the saved start time is earlier than now, the name, image, status
                        // and both time boxes are disabled, so they cannot be edited on this page.
                        if (info.StartTime < DateTime.Now)
                        {
                            this.groupnametb.Enabled = false;
                            this.groupImagetb.Enabled = false;
                            this.statusIdcb.Enabled = false;
                            this.starttimetb.Enabled = false;
                            this.endtimetb.Enabled = false;
                        }
                        this.shipPricetb.Text = info.ShippingPrice.ToString();
                        this.isshippingcb.Checked = info.IsFreight;
                        this.prooftb.Value = base.Server.HtmlDecode(info.Proof);
                        this.sortidtb.Text = info.SortId.ToString();
                        this.introtb.Value = base.Server.HtmlDecode(info.Intro);
                        this.allgroupcb.ClearSelection();
                        if (info.AllGoods)
                        {
                            this.allgroupcb.Items[0].Selected = true;
                        }
                        else
                        {
                            this.allgroupcb.Items[1].Selected = true;
                        }
                        // In edit mode the button caption switches to the update label; the
                        // handler itself decides by groupid, not by this text.
                        this.addbtn.Text = "更新";
                    }
                    else
                    {
                        base.Response.Redirect("admin_storegroup.aspx");
                    }
                }
                else
                {
                    // New entry: the start defaults to now and the end to ten days later, both in
                    // the yyyy-MM-dd HH:mm:ss form that DateTime.Parse in addbtn_Click reads back.
                    this.starttimetb.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    this.endtimetb.Text = DateTime.Now.AddDays(10.0).ToString("yyyy-MM-dd HH:mm:ss");
                }
            }
        }

        /// <summary>
        /// Choosing the first status stamps the start time with now and locks the box, and
        /// addbtn_Click saves that choice as StatusId 1. Any other choice unlocks the box and keeps
        /// its text.
        /// </summary>
        protected void statusIdcb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.statusIdcb.SelectedIndex == 0)
            {
                this.starttimetb.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                this.starttimetb.Enabled = false;
            }
            else
            {
                this.starttimetb.Enabled = true;
            }
        }
    }
}
