/*
 * Shows and saves one warehouse record in an admin form. The request's id decides the mode. Above
 * 0, the form loads that warehouse and the save button updates it. Otherwise the form starts blank
 * and saving creates a new record. On first load the area and currency lists are filled before the
 * stored values are matched against them, so the right items can be selected. Saving parses the
 * fields into a WarehouseInfo, stores it, swaps the form for a result view and schedules a browser
 * redirect back to the warehouse list.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Common;

namespace Symevik.WebSite.manager.storage
{
    public partial class edit_warehouse : AdminPage
    {
        /// <summary>
        /// A new page instance is built for each request, so this initializer runs again on every
        /// postback and addbtn_Click sees the same id as the first load. Whether saving updates or
        /// creates depends only on this value being above 0.
        /// </summary>
        private int id = SYMEVIKRequest.GetInt("id", 0);

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Both lists must be filled before the matching loops below; otherwise no item's
                // Value could equal the stored AreaId or CurrencyId.
                AreaLoad();
                CurrencyLoad();
                if (id > 0)
                {
                    // In edit mode the save button gets the update caption instead of its markup
                    // text.
                    addbtn.Text = "更新";
                    WarehouseInfo wi = WarehouseCenter.GetWarehouseById(id);
                    if (wi != null)
                    {
                        housenametb.Text = wi.HouseName;
                        titletb.Text = wi.Title;
                        storagetb.Text = wi.Storage.ToString();
                        warehousingtb.Text = wi.Warehousing.ToString();
                        rollovertb.Text = wi.Rollover.ToString();
                        operatetb.Text = wi.Operate.ToString();
                        addresstb.Text = wi.Address;
                        citytb.Text = wi.City;
                        provincetb.Text = wi.Province;
                        zipcodetb.Text = wi.ZipCode;
                        teltb.Text = wi.Tel;
                        notetb.Text = wi.Note;
                        sortidtb.Text = wi.SortId.ToString();
                        isDefaultcb.Checked = wi.IsDefault;
                        hosecodetb.Text = wi.HouseCode;
                        fixedtb.Text = wi.Fixed.ToString();
                        stretchtb.Text = wi.Stretch.ToString();
                        // Selects the first area item whose value equals the stored AreaId and
                        // stops there. When none matches, nothing is selected and the list shows
                        // its first item, the value-"0" placeholder, because AreaLoad cleared any
                        // selection.
                        foreach (ListItem li in areadpl.Items)
                        {
                            if (li.Value == wi.AreaId.ToString())
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                        // Same matching for the currency. An unknown CurrencyId leaves the "0"
                        // placeholder showing.
                        foreach (ListItem li in currencydpl.Items)
                        {
                            if (li.Value == wi.CurrencyId.ToString())
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                        warehousingfreetb.Text = wi.WarehousingFree.ToString();
                        distorydaystb.Text = wi.DistoryDays.ToString();
                        weightUnittb.Text = wi.WeightUnit;
                        sizeUnittb.Text = wi.SizeUnit;
                        volumeUnittb.Text = wi.VolumeUnit;
                    }
                    else
                    {
                        // An id that finds no warehouse sends the user back to the list instead of
                        // showing an empty edit form.
                        Response.Redirect("admin_Warehouse.aspx");
                    }
                }

            }
            // Outside the IsPostBack check, so it runs on every request, postbacks included.
            Page.DataBind();
        }
        /// <summary>
        /// Rebuilds the currency list from scratch. It adds a placeholder with value "0", then one
        /// item per currency in ascending CId order, shown as name plus symbol in brackets with CId
        /// as value. For example, name Dollar and symbol $ give the text "Dollar($)".
        /// </summary>
        private void CurrencyLoad()
        {
            currencydpl.Items.Clear();
            currencydpl.Items.Add(new ListItem("请选择", "0"));
            IList<CurrencyInfo> cl = Currency.GetCurrency(0, String.Empty, "ORDER BY [CId] ASC");
            foreach (CurrencyInfo ci in cl)
            {
                currencydpl.Items.Add(new ListItem(ci.Name + "(" + ci.Symbol + ")", ci.CId.ToString()));
            }
            currencydpl.ClearSelection();
        }
        /// <summary>
        /// Rebuilds the area list with a value-"0" placeholder followed by the areas returned for
        /// pid 0. Each item shows the area Name and carries its Id as the value.
        /// </summary>
        private void AreaLoad()
        {
            IList<AreaInfo> areaList = AreaCenter.GetAreaByPid(0);
            areadpl.Items.Clear();
            areadpl.Items.Add(new ListItem("请选择", "0"));
            foreach (AreaInfo ai in areaList)
            {
                areadpl.Items.Add(new ListItem(ai.Name, ai.Id.ToString()));
            }
            areadpl.ClearSelection();
        }
        protected void addbtn_Click(object sender, EventArgs e)
        {
            // Nothing is parsed or saved unless every validator on the page passed.
            if (Page.IsValid == true)
            {
                // decimal.Parse throws on empty or non-numeric text, so these six fee fields must
                // hold numbers by this point. The other numeric fields go through Utils.StrToInt
                // instead.
                decimal operate = decimal.Parse(operatetb.Text.Trim());
                decimal rollover = decimal.Parse(rollovertb.Text.Trim());
                decimal storage = decimal.Parse(storagetb.Text.Trim());
                decimal warehousing = decimal.Parse(warehousingtb.Text.Trim());
                decimal fixed1 = decimal.Parse(fixedtb.Text.Trim());
                decimal stretch = decimal.Parse(stretchtb.Text.Trim());
                // HouseId carries the request id, so one object serves both update and create.
                // AreaName is the selected item's text, so with the placeholder selected it holds
                // the placeholder text and AreaId is built from "0". The BM fields are always 0,
                // and FirstName and LastName are the literal brace tokens.
                WarehouseInfo wi = new WarehouseInfo()
                {
                    HouseId = this.id,
                    HouseName = housenametb.Text.Trim(),
                    Title = titletb.Text.Trim(),
                    FirstName = "{firstname}",
                    LastName = "{lastname}",
                    Address = addresstb.Text.Trim(),
                    City = citytb.Text.Trim(),
                    Province = provincetb.Text.Trim(),
                    ZipCode = zipcodetb.Text.Trim(),
                    Tel = teltb.Text.Trim(),
                    Note = notetb.Text.Trim(),
                    SortId = Utils.StrToInt(sortidtb.Text.Trim(), 0),
                    IsDefault = isDefaultcb.Checked,
                    HouseCode = hosecodetb.Text.Trim(),
                    AreaId = Utils.StrToInt(areadpl.SelectedValue, 0),
                    AreaName = areadpl.SelectedItem.Text,
                    Operate = operate,
                    OperateBM = 0,
                    Rollover = rollover,
                    RolloverBM = 0,
                    Storage = storage,
                    StorageBM = 0,
                    Warehousing = warehousing,
                    WarehousingBM = 0,
                    CurrencyId = Utils.StrToInt(currencydpl.SelectedValue, 0),
                    CurrencyCode = "",
                    Fixed = fixed1,
                    Stretch = stretch,
                    FixedBM = 0,
                    DistoryDays = Utils.StrToInt(distorydaystb.Text.Trim(), 0),
                    WarehousingFree = Utils.StrToInt(warehousingfreetb.Text.Trim(), 0),
                    WeightUnit = weightUnittb.Text.Trim(),
                    SizeUnit = sizeUnittb.Text.Trim(),
                    VolumeUnit = volumeUnittb.Text.Trim()
                };
                // Set after the initializer because it needs CurrencyId. It replaces the empty
                // CurrencyCode with whatever Currency.GetSymbolById returns for the chosen
                // currency.
                wi.CurrencyCode = Currency.GetSymbolById(wi.CurrencyId);
                WarehouseCenter wc = new WarehouseCenter();
                // The update branch shows its success message without checking a result. The
                // create branch counts only a return above 0 as success.
                if (wi.HouseId > 0)
                {
                    wc.UpdateWarehouse(wi);
                    OperateInfo1.SetInfo("", "仓库更新成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_warehouse.aspx\">点此直接返回</a>。");
                }
                else
                {
                    if (wc.CreateWarehouse(wi) > 0)
                    {
                        OperateInfo1.SetInfo("", "仓库添加成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_warehouse.aspx\">点此直接返回</a>。");
                    }
                    else
                    {
                        OperateInfo1.SetInfo("", "仓库添加失败，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_warehouse.aspx\">点此直接返回</a>。");
                    }
                }
                // Switches the MultiView away from the form at index 0 to the view at index 1,
                // where the message just set is shown.
                MultiView1.ActiveViewIndex = 1;
                // Client-side redirect to the list after 2000 ms, leaving the message readable for
                // two seconds. The link inside the message covers the case where the script does
                // not run.
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_warehouse.aspx'\",2000);</script>");
            }
        }
        /// <summary>
        /// Leaves for the list without validating or saving anything.
        /// </summary>
        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_warehouse.aspx");
        }
    }
}
