/*
 * Admin form for a single group-buy store. A positive query id fills the form from the stored
 * store on the first request or, if no store has that id, goes back to the store list. On submit,
 * addbtn_Click builds a store record from the form and either updates the existing store, carrying
 * over its counters, or creates a new one. It then reports the outcome in the second view before a
 * script returns to the list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Entity;
using Symevik.Core;
using Symevik.Common;
namespace Symevik.WebSite.manager.groupbuy
{
    public partial class edit_shop : AdminPage
    {
        /// <summary>
        /// Read per request. A value of 0 marks a new store and is copied into StoreId, which
        /// decides update or create on submit.
        /// </summary>
        int storeId = SYMEVIKRequest.GetInt("id", 0);
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (storeId > 0)
                {
                    StoreGroupInfo store =GroupStoreCenter.GetStoreById(storeId);
                    if(store!=null)
                    {
                        storeNametb.Text = store.StoreName;
                        storeLogotb.Text = store.StoreLogo;
                        storeUrltb.Text = store.StoreUrl;
                        favRatetb.Text = store.FavRate.ToString();
                        goodsPercenttb.Text = store.GoodsPercent.ToString();
                        // Intro is HTML-encoded on save, so it is decoded here for the rich-text
                        // editor.
                        introtb.Value = Server.HtmlDecode(store.Intro);
                        rateUrltb.Text = store.RateUrl;
                        salertb.Text = store.Saler;
                        
                        // ClearSelection prevents a second selected item, which a DropDownList
                        // rejects at render. SalerRate is matched as text against item values, and
                        // with no match no item is marked.
                        saleratedpl.ClearSelection();
                        foreach (ListItem li  in saleratedpl.Items)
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
                        sortIdtb.Text = store.SortId.ToString();
                        addbtn.Text = "更新";
                    }
                    else
                    {
                        Response.Redirect("admin_shop.aspx");
                    }
                }
            }
        }
        protected void addbtn_Click(object sender, EventArgs e)
        {
            // Work happens only when the validators pass. Every decimal box must hold text
            // decimal.Parse accepts, or the request ends with a FormatException; the sort id
            // instead falls back to 0.
            if (Page.IsValid)
            {
                // The record is built fresh from the form, so Bad, Best, Good, Elite, Groups and
                // Hits start at 0; an update carries over the stored values.
                StoreGroupInfo store = new StoreGroupInfo()
                {
                    StoreId = storeId,
                    Bad = 0,
                    Best = 0,
                    Elite = 0,
                    FavRate = decimal.Parse(favRatetb.Text.Trim()),
                    Good = 0,
                    GoodsPercent = decimal.Parse(goodsPercenttb.Text.Trim()),
                    Groups = 0,
                    Hits = 0,
                    Intro = Server.HtmlEncode(introtb.Value),
                    RateUrl = rateUrltb.Text.Trim(),
                    Saler = salertb.Text.Trim(),
                    SalerRate = saleratedpl.SelectedValue,
                    ServicePercent = decimal.Parse(servicePercenttb.Text.Trim()),
                    ShippingPercent = decimal.Parse(shippingPercenttb.Text.Trim()),
                    SiteName = siteNametb.Text.Trim(),
                    SiteUrl = siteUrltb.Text.Trim(),
                    SortId =Utils.StrToInt(sortIdtb.Text.Trim(),0),
                    StoreLogo = storeLogotb.Text.Trim(),
                    StoreName = storeNametb.Text.Trim(),
                    StoreUrl = storeUrltb.Text.Trim()
                };
                GroupStoreCenter storeCenter = new GroupStoreCenter();
                if (store.StoreId > 0)
                {
                    // The stored record is reread only to copy its counters. If it is gone, the
                    // counters remain 0 and UpdateStore still runs with the form data.
                    StoreGroupInfo oldStore = GroupStoreCenter.GetStoreById(store.StoreId);
                    if (oldStore != null)
                    {
                        store.Bad = oldStore.Bad;
                        store.Best = oldStore.Best;
                        store.Good = oldStore.Good;
                        store.Elite = oldStore.Elite;
                        store.Groups = oldStore.Groups;
                        store.Hits = oldStore.Hits;
                    }
                    // The update path reports success right after the call, whereas creation needs
                    // a positive id from CreateStore.
                    storeCenter.UpdateStore(store);
                    OperateInfo1.SetInfo("", "团购商铺已成功更新，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_shop.aspx\">点此直接返回</a>。");
                }
                else if (storeCenter.CreateStore(store) > 0)
                {
                    OperateInfo1.SetInfo("", "团购商铺已成功添加，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_shop.aspx\">点此直接返回</a>。");
                }
                else
                {
                    OperateInfo1.SetInfo("", "团购商铺添加失败，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_shop.aspx\">点此直接返回</a>。");
                }
                // Switches to the message view and records index 1 in view state under "v"; the
                // script then sends the browser to the list after 2000 ms.
                ViewState["v"] = MultiView1.ActiveViewIndex = 1;
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_shop.aspx'\",2000);</script>");
            }
        }
        /// <summary>
        /// Returns to the list without saving.
        /// </summary>
        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_shop.aspx");
        }
    }
}
