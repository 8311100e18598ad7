/*
 * Admin form that creates or edits a group-buy deal together with the store that sells it. The
 * query-string id picks the mode: when it is positive, the first request fills the store and deal
 * fields from stored records and relabels the submit button; otherwise the start and end times get
 * defaults. On submit, addbtn_Click first finds the store by its URL and updates or creates it,
 * and only with a positive store id does it build the deal record and update or create it. Either
 * outcome is reported in the second view, followed by a script that returns to the list page after
 * two seconds.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Entity;
using Symevik.Core;
using System.Collections.Generic;
using Symevik.Common;

namespace Symevik.WebSite.manager.groupbuy
{
    public partial class edit_goodsgroup : AdminPage
    {
        /// <summary>
        /// Read from the "id" query value on every request, because the page object is created per
        /// request. It is 0 when absent, which marks a new deal both here and in addbtn_Click
        /// through GroupId.
        /// </summary>
        short groupid = (short)Symevik.Common.SYMEVIKRequest.GetInt("id", 0);
        protected void Page_Load(object sender, EventArgs e)
        {
            // Fields are filled only on the first request. On a postback the controls already
            // carry the admin's input, and refilling them would discard those edits.
            if (!IsPostBack)
            {
                // Categories must be loaded before the stored category is selected further down,
                // since that loop searches the list's items.
                GroupCateLoad();
                if (groupid > 0)
                {
                    FullSiteGoodsGroupInfo groupInfo = GroupPurchasingCenter.GetSiteGoodsGroupById(groupid);
                    if (groupInfo != null)
                    {
                        // The store lookup uses the deal's ShopId. If it returns null, the store
                        // fields stay empty while the deal fields are still filled.
                        StoreGroupInfo store = GroupStoreCenter.GetStoreById(groupInfo.ShopId);
                        if (store != null)
                        {
                            storeNametb.Text = store.StoreName;
                            storeLogotb.Text = store.StoreLogo;
                            storeUrltb.Text = store.StoreUrl;
                            favRatetb.Text = store.FavRate.ToString();
                            goodsPercenttb.Text = store.GoodsPercent.ToString();
                            rateUrltb.Text = store.RateUrl;
                            salertb.Text = store.Saler;

                            // ClearSelection comes first because a DropDownList throws when
                            // rendered with more than one selected item. The loop then matches
                            // SalerRate as a string against item values; with no match nothing is
                            // marked and the browser shows the first item.
                            saleratedpl.ClearSelection();
                            foreach (ListItem li in saleratedpl.Items)
                            {
                                if (li.Value == store.SalerRate.ToString())
                                {
                                    li.Selected = true;
                                    break;
                                }
                            }

                            servicePercenttb.Text = store.ServicePercent.ToString();
                            shippingPercenttb.Text = store.ShippingPercent.ToString();
                            siteNametb.Text = store.SiteName;
                            siteUrltb.Text = store.SiteUrl;
                        }
                        // The category uses the same pattern: the stored CategoryId is compared as
                        // text against the values GroupCateLoad wrote.
                        groupcatedpl.ClearSelection();
                        foreach (ListItem li in groupcatedpl.Items)
                        {
                            if (li.Value == groupInfo.CategoryId.ToString())
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                        groupnametb.Text = groupInfo.GroupName;
                        isLimitedcb.Checked = groupInfo.IsTimeLimited == 1;
                        specialPricetb.Text = groupInfo.SpecialPrice.ToString();
                        oldpricetb.Text = groupInfo.ShopPrice.ToString();
                        elitetb.Text = groupInfo.Elite.ToString();
                        endtimetb.Text = groupInfo.EndTime.ToString();
                        groupImagetb.Text =groupInfo.GroupImage;
                        maxperusertb.Text = groupInfo.MaxPerUser.ToString();
                        // The rich-text fields are HTML-encoded when saved in addbtn_Click, so
                        // they are decoded here to give the editor its markup back.
                        messagetb.Value = Server.HtmlDecode(groupInfo.Message);
                        minquantitytb.Text = groupInfo.MinQuantity.ToString();
                        starttimetb.Text = groupInfo.StartTime.ToString();
                        // Visibility of the start-time row follows the radio list's selection as
                        // rendered on this request, with index 0 hiding it.
                        if (statusIdcb.SelectedIndex == 0)
                        {
                            starttimeTR.Visible = false;
                        }
                        else
                        {
                            starttimeTR.Visible = true;
                        }
                        // Once the deal has started, the fields that define it (name, image,
                        // status, times, goods name, prices and quantities) are locked, while
                        // store, link, shipping and text fields stay editable.
                        if (groupInfo.StartTime < DateTime.Now)
                        {
                            groupnametb.Enabled = false;
                            groupImagetb.Enabled = false;
                            statusIdcb.Enabled = false;
                            starttimetb.Enabled = false;
                            endtimetb.Enabled = false;
                            goodsNametb.Enabled = false;
                            oldpricetb.Enabled = false;
                            specialPricetb.Enabled = false;
                            minquantitytb.Enabled = false;
                            maxperusertb.Enabled = false;
                        }
                        goodsNametb.Text = groupInfo.GoodsName;
                        goodsLinktb.Text = groupInfo.GoodsLink;
                        shipPricetb.Text = groupInfo.ShippingPrice.ToString();
                        isshippingcb.Checked = groupInfo.IsFreight;
                        prooftb.Value = Server.HtmlDecode(groupInfo.Proof);
                        sortidtb.Text = groupInfo.SortId.ToString();

                        introtb.Value = Server.HtmlDecode(groupInfo.Intro);
                        addbtn.Text = "更新";
                    }
                    else
                    {
                        Response.Redirect("admin_goodsgroup.aspx");
                    }
                }
                else
                {
                    // A new deal defaults to starting now and ending ten days later, in the same
                    // yyyy-MM-dd HH:mm:ss form that DateTime.Parse reads back at save time.
                    starttimetb.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    endtimetb.Text = DateTime.Now.AddDays(10).ToString("yyyy-MM-dd HH:mm:ss");
                }
            }
        }

        /// <summary>
        /// Rebuilds the category list from GroupPurchasingCenter with the name as text and the id
        /// as value, leaving nothing selected so Page_Load can pick the stored category.
        /// </summary>
        private void GroupCateLoad()
        {
            IList<GroupCategoryInfo> groupCates = GroupPurchasingCenter.GetGroupCategoryInfo();
            groupcatedpl.Items.Clear();
            foreach (GroupCategoryInfo ginfo in groupCates)
            {
                groupcatedpl.Items.Add(new ListItem(ginfo.CategoryName, ginfo.CategoryId.ToString()));
            }
            groupcatedpl.ClearSelection();
        }
        /// <summary>
        /// Runs only when page validation passes. The store is saved first because the deal refers
        /// to it through ShopId.
        /// </summary>
        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                GroupStoreCenter storeCenter = new GroupStoreCenter();

                // The store is matched by its trimmed URL, not by the deal's previous ShopId, so
                // changing the URL on the form links the deal to a different or a new store.
                int storeid = GroupStoreCenter.GetStoreIdByStoreUrl(storeUrltb.Text.Trim());
                StoreGroupInfo store = null;
                // For an existing store, every editable field is overwritten from the form except
                // StoreName, which keeps its stored value along with the counters and Intro. The
                // decimal boxes must hold text decimal.Parse accepts, or a FormatException ends
                // the request.
                if (storeid > 0)
                {
                    store = GroupStoreCenter.GetStoreById(storeid);
                    store.FavRate = decimal.Parse(favRatetb.Text.Trim());
                    store.GoodsPercent = decimal.Parse(goodsPercenttb.Text.Trim());
                    store.RateUrl = rateUrltb.Text.Trim();
                    store.Saler = salertb.Text.Trim();
                    store.SalerRate = saleratedpl.SelectedValue;
                    store.ServicePercent = decimal.Parse(servicePercenttb.Text.Trim());
                    store.ShippingPercent = decimal.Parse(shippingPercenttb.Text.Trim());
                    store.SiteName = siteNametb.Text.Trim();
                    store.SiteUrl = siteUrltb.Text.Trim();
                    store.StoreLogo = storeLogotb.Text.Trim();
                    store.StoreUrl = storeUrltb.Text.Trim();
                    storeCenter.UpdateStore(store);
                }
                else
                {
                    // A new store starts with zero counters, sort id 0 and an empty Intro.
                    // CreateStore's returned id replaces storeid and decides the check below.
                    store = new StoreGroupInfo()
                    {
                        StoreId = 0,
                        Bad = 0,
                        Best = 0,
                        Elite = 0,
                        FavRate = decimal.Parse(favRatetb.Text.Trim()),
                        Good = 0,
                        GoodsPercent = decimal.Parse(goodsPercenttb.Text.Trim()),
                        Groups = 0,
                        Hits = 0,
                        Intro = string.Empty,
                        RateUrl = rateUrltb.Text.Trim(),
                        Saler = salertb.Text.Trim(),
                        SalerRate = saleratedpl.SelectedValue,
                        ServicePercent = decimal.Parse(servicePercenttb.Text.Trim()),
                        ShippingPercent = decimal.Parse(shippingPercenttb.Text.Trim()),
                        SiteName = siteNametb.Text.Trim(),
                        SiteUrl = siteUrltb.Text.Trim(),
                        SortId = 0,
                        StoreLogo = storeLogotb.Text.Trim(),
                        StoreName = storeNametb.Text.Trim(),
                        StoreUrl = storeUrltb.Text.Trim()
                    };
                    storeid = storeCenter.CreateStore(store);
                }
                // A non-positive id means neither the lookup nor creation produced a store, so no
                // deal is saved and only the failure message is shown.
                if (storeid > 0)
                {

                    // The deal is built entirely from the form with its counters at zero, and
                    // GroupId comes from the query string, so it selects update or create below.
                    // Discount is the special price over the shop price, e.g. 80 / 100 = 0.8.
                    // StatusId inverts the radio index: index 0 gives 1 and index 1 gives 0.
                    // Publisher is read from a hidden field, falling back to 0.
                    FullSiteGoodsGroupInfo groupInfo = new FullSiteGoodsGroupInfo()
                    {
                        GroupId = groupid,
                        GroupName = groupnametb.Text.Trim(),
                        AddTime = DateTime.Now,
                        AddUser = userid,
                        AllGoods = false,
                        Attentions = 0,
                        Discount = decimal.Parse(specialPricetb.Text.Trim()) / decimal.Parse(oldpricetb.Text.Trim()),
                        Elite = (byte)Utils.StrToInt(elitetb.Text.Trim(), 0),
                        EndTime = DateTime.Parse(endtimetb.Text.Trim()),
                        GroupImage = groupImagetb.Text.Trim(),
                        Groups = 0,
                        GroupType = 0,
                        Hits = 0,
                        CategoryId = (short)Utils.StrToInt(groupcatedpl.SelectedValue,0),
                        MaxPerUser = Utils.StrToInt(maxperusertb.Text.Trim(), 0),
                        Message = Server.HtmlEncode(messagetb.Value),
                        MinQuantity = Utils.StrToInt(minquantitytb.Text.Trim(), 0),
                        Remarks = 0,
                        ShopId = storeid,
                        ShopPrice = decimal.Parse(oldpricetb.Text.Trim()),
                        SpecialPrice = decimal.Parse(specialPricetb.Text.Trim()),
                        StartTime = DateTime.Parse(starttimetb.Text.Trim()),
                        StatusId = (byte)(statusIdcb.SelectedIndex == 1 ? 0 : 1),
                        AddShippingPrice = 0,
                        AddWeight = 0,
                        AreaId = 0,
                        GoodsId = 0,
                        GoodsLink = goodsLinktb.Text.Trim(),
                        GoodsName = goodsNametb.Text.Trim(),
                        IsFreight = isshippingcb.Checked,
                        IsTimeLimited = (byte)(isLimitedcb.Checked ? 1 : 0),
                        IsVirtual = 0,
                        Proof = Server.HtmlEncode(prooftb.Value),
                        Publisher = (byte)Utils.StrToInt(publishertb.Value,0),
                        ShippingPrice = decimal.Parse(shipPricetb.Text.Trim()),
                        SortId = Utils.StrToInt(sortidtb.Text.Trim(), 0),
                        Totals = 0,
                        TypeId = 1,
                        Weight = 0,
                        Intro = Server.HtmlEncode(introtb.Value)
                    };
                    GroupPurchasingCenter center = new GroupPurchasingCenter();
                    // The update path shows the success text right after the call, while the
                    // create path requires a positive id from CreateSiteGoodsGroup before
                    // reporting success.
                    if (groupInfo.GroupId > 0)
                    {
                        center.UpdateGoodsGroup(groupInfo, "0");
                        OperateInfo1.SetInfo("", "团购信息更新成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_goodsgroup.aspx\">点此直接返回</a>。");
                    }
                    else
                    {
                        if (center.CreateSiteGoodsGroup(groupInfo,"0") > 0)
                        {
                            OperateInfo1.SetInfo("", "团购信息添加成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_goodsgroup.aspx\">点此直接返回</a>。");
                        }
                        else
                        {
                            OperateInfo1.SetInfo("", "团购信息添加失败，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_goodsgroup.aspx\">点此直接返回</a>。");
                        }
                    }
                }
                else
                {
                    OperateInfo1.SetInfo("", "商铺信息提交失败，您的团购申请未能正确提交，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_goodsgroup.aspx\">点此直接返回</a>。");
                }

                // Shows the second view holding OperateInfo1's message and writes a script that
                // moves to the list page after 2000 ms. The message's link serves when the script
                // does not run.
                this.MultiView1.ActiveViewIndex = 1;
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_goodsgroup.aspx'\",2000);</script>");
            }
        }
        /// <summary>
        /// Leaves for the list without saving anything entered.
        /// </summary>
        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_goodsgroup.aspx");
        }
        /// <summary>
        /// Handles a change of the status radio list. Index 0 stamps the current time into the
        /// start box and locks it, so the deal starts at that moment; index 1 unlocks the box for a
        /// chosen time. The row's visibility is not changed here.
        /// </summary>
        protected void statusIdcb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (statusIdcb.SelectedIndex == 0)
            {
                starttimetb.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                starttimetb.Enabled = false;
            }
            else
            {
                starttimetb.Enabled = true;
            }
        }
    }
}
