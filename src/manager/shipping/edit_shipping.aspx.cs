/*
 * Provides the admin form that creates or edits a shipping route. On first load it fills the
 * weight, currency, area and print-template lists, then, when the query string carries a positive
 * id, copies the stored shipping record and its first short config row into the controls. On
 * submit, addbtn_Click reads every field back into a ShippingInfo and a ShortShippingConfigInfo,
 * updates or creates the record depending on the id, and writes the config only when both an
 * origin and a destination are chosen. The list loaders must run before the record is copied in,
 * because selection works by matching item values already present in each list. After saving, the
 * page switches to its second view and a startup script sends the browser to admin_shipping.aspx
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
    public class edit_shipping : AdminPage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected MultiView MultiView1;
        protected View View1;
        protected Symevik.Control.TextBox shippingnametb;
        protected CheckBox supportCODcb;
        protected DropDownList printTemplatedpl;
        protected Symevik.Control.TextBox shippingcodetb;
        protected DropDownList origindpl;
        protected DropDownList destinationdpl;
        protected DropDownList weightdpl;
        protected DropDownList currencydpl;
        protected Symevik.Control.TextBox weighttb;
        protected Symevik.Control.TextBox addweighttb;
        protected Symevik.Control.TextBox heavyVolumetb;
        protected Symevik.Control.TextBox volumePricetb;
        protected Symevik.Control.TextBox minWeighttb;
        protected Symevik.Control.TextBox minPricetb;
        protected Symevik.Control.TextBox maxweighttb;
        protected Symevik.Control.TextBox freeWeighttb;
        protected Symevik.Control.TextBox pricetb;
        protected Symevik.Control.TextBox addpricetb;
        protected Symevik.Control.TextBox discounttb;
        protected RangeValidator RangeValidator1;
        protected RadioButtonList addoptionrb;
        protected Symevik.Control.TextBox otherpricetb;
        protected FredCK.FCKeditorV2.FCKeditor descriptiontb;
        protected CheckBox mustAgreecb;
        protected CheckBox useRegpointscb;
        protected FredCK.FCKeditorV2.FCKeditor agreementtb;
        protected Symevik.Control.TextBox sortidtb;
        protected Symevik.Control.Button addbtn;
        protected Symevik.Control.Button backbtn;
        protected View View2;
        protected Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;

        /// <summary>
        /// Read from the id query parameter on each request, defaulting to 0, and narrowed to short
        /// by the cast. A value of 0 means a new route is being added; any positive value names the
        /// record to load and later update.
        /// </summary>
        private short id = (short)SYMEVIKRequest.GetInt("id", 0);
        protected void Page_Load(object sender, EventArgs e)
        {
            // Lists are filled and the record is copied only on the first request, so view state
            // keeps the user's edits across postbacks; repeating this on a postback would
            // overwrite what was typed.
            if (!IsPostBack)
            {
                // Each loader clears and rebuilds its list and then clears the selection, so all
                // four must run before the matching loops below select stored values.
                WeightLoad();
                CurrencyLoad();
                AreaLoad();
                PrintTemplateLoad();
                if (id > 0)
                {
                    ShippingInfo shipping = ShippingCenter.GetShippingInfoById(id);
                    // If no record exists for the id, the page leaves for the list page instead of
                    // showing an empty edit form.
                    if (shipping != null)
                    {
                        shippingnametb.Text = shipping.ShippingName;
                        weighttb.Text = shipping.Weight.ToString();
                        addweighttb.Text = shipping.AddWeight.ToString();
                        heavyVolumetb.Text = shipping.HeavyVolume.ToString();
                        freeWeighttb.Text = shipping.FreeWeight.ToString();
                        pricetb.Text = shipping.Price.ToString();
                        addpricetb.Text = shipping.AddPrice.ToString();
                        volumePricetb.Text = shipping.VolumePrice.ToString();
                        sortidtb.Text = shipping.SortId.ToString();
                        // The description is stored HTML-encoded (addbtn_Click encodes it), so it
                        // is decoded before being handed to the editor.
                        descriptiontb.Value = Server.HtmlDecode(shipping.ShippingDesc);
                        // SupportCOD is a byte flag in which 1 means checked and any other value
                        // means unchecked.
                        supportCODcb.Checked = shipping.SupportCOD == 1 ? true : false;
                        shippingcodetb.Text = shipping.ShippingCode;
                        // The radio list is used by index: 0 stands for RegPrice, 1 for DecPrice
                        // and 2 for neither, and addbtn_Click and OptionsLoad use the same
                        // mapping. DecPrice is tested first, so if both are positive, for example
                        // DecPrice 5 and RegPrice 3, option 1 is selected and the box shows 5.
                        addoptionrb.ClearSelection();
                        if (shipping.DecPrice > 0)
                        {
                            addoptionrb.Items[1].Selected = true;
                            otherpricetb.Text = shipping.DecPrice.ToString();
                        }
                        else if (shipping.RegPrice > 0)
                        {
                            addoptionrb.Items[0].Selected = true;
                            otherpricetb.Text = shipping.RegPrice.ToString();
                        }
                        else
                        {
                            addoptionrb.Items[2].Selected = true;
                        }
                        // Items are matched on the string form of the stored id. When nothing
                        // matches, no item is selected and the list falls back to its leading
                        // placeholder.
                        foreach (ListItem li in weightdpl.Items)
                        {
                            if (li.Value == shipping.WeightId.ToString())
                            {
                                li.Selected = true;
                                break;
                            }
                        }

                        foreach (ListItem li in currencydpl.Items)
                        {
                            if (li.Value == shipping.CurrencyId.ToString())
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                        // This runs after the radio selection is set, so otherpricetb is shown for
                        // option 0 or 1 and hidden for option 2.
                        OptionsLoad();
                        discounttb.Text = shipping.Discount.ToString();
                        minWeighttb.Text = shipping.MinWeight.ToString();
                        minPricetb.Text = shipping.MinPrice.ToString();
                        maxweighttb.Text = shipping.MaxWeight.ToString();
                        // Fetches config rows filtered by this route's ShippingId. Only the first
                        // row sets origin, destination, template, the two flags and the agreement;
                        // when there are no rows these controls keep the defaults set by the
                        // loaders.
                        IList<ShortShippingConfigInfo> configList = ShippingCenter.GetShortShippingConfig(0, "[ShippingId] = " + id, string.Empty);
                        if (configList.Count > 0)
                        {
                            foreach (ListItem li in origindpl.Items)
                            {
                                if (li.Value == configList[0].Origin.ToString())
                                {
                                    li.Selected = true;
                                    break;
                                }
                            }

                            foreach (ListItem li in destinationdpl.Items)
                            {
                                if (li.Value == configList[0].Destination.ToString())
                                {
                                    li.Selected = true;
                                    break;
                                }
                            }
                            foreach (ListItem li in printTemplatedpl.Items)
                            {
                                // The template is matched on the full file name string, which is
                                // the item value PrintTemplateLoad assigns.
                                if (li.Value == configList[0].PrintTemplate)
                                {
                                    li.Selected = true;
                                    break;
                                }
                            }
                            mustAgreecb.Checked = configList[0].MustAgree == 1 ? true : false;
                            useRegpointscb.Checked = configList[0].UseRegPoints == 1 ? true : false;
                            // The agreement is stored HTML-encoded, like the description, and is
                            // decoded for the editor.
                            agreementtb.Value = Server.HtmlDecode(configList[0].Agreement);
                        }
                        // The button caption changes to its edit-mode label only when a record was
                        // found and loaded.
                        addbtn.Text = "更新";
                    }
                    else
                    {
                        Response.Redirect("admin_shipping.aspx");
                    }
                }
            }
        }
        #region Load
        private void PrintTemplateLoad()
        {
            // Each template file becomes an item that shows the name up to its first dot and
            // carries the full file name as its value; for example, "invoice.htm" is shown as
            // "invoice". The leading placeholder has an empty value, which is saved as the print
            // template when nothing is chosen.
            IList<TemplateFile> list = Templates.GetTemplateFiles(Templates.GetDefFolder(), TemplateType.PrintTemplate);
            printTemplatedpl.Items.Clear();
            printTemplatedpl.Items.Add(new ListItem("请选择", ""));
            foreach (TemplateFile file in list)
            {
                printTemplatedpl.Items.Add(new ListItem(file.FileName.Split('.')[0], file.FileName));
            }
            printTemplatedpl.ClearSelection();
        }
        private void AreaLoad()
        {
            // The origin and destination lists get the same items, built from the areas returned
            // by GetAreaByPid(0) and keyed by area Id. Each list starts with a placeholder whose
            // value is "0", which addbtn_Click treats as no choice because its index is 0.
            IList<AreaInfo> arealist = AreaCenter.GetAreaByPid(0);
            origindpl.Items.Clear();
            destinationdpl.Items.Clear();
            origindpl.Items.Add(new ListItem("请选择", "0"));
            destinationdpl.Items.Add(new ListItem("请选择", "0"));
            foreach (AreaInfo model in arealist)
            {
                origindpl.Items.Add(new ListItem(model.Name, model.Id.ToString()));
                destinationdpl.Items.Add(new ListItem(model.Name, model.Id.ToString()));
            }
            origindpl.ClearSelection();
            destinationdpl.ClearSelection();
        }
        private void WeightLoad()
        {
            weightdpl.Items.Clear();
            weightdpl.Items.Add(new ListItem("请选择", "0"));
            // Items come from enum group 3. Each one shows its name followed by its value in
            // parentheses and carries EnumId as its value, which is stored as WeightId and later
            // turned back into the unit text.
            IList<EnumInfo> enumlist = EnumCollection.GetEnumByGroupId(3, 0);
            foreach (EnumInfo model in enumlist)
            {
                weightdpl.Items.Add(new ListItem(model.ItemName + "(" + model.ItemValue + ")", model.EnumId.ToString()));
            }
            weightdpl.ClearSelection();
        }
        private void CurrencyLoad()
        {
            currencydpl.Items.Clear();
            currencydpl.Items.Add(new ListItem("请选择", "0"));
            // Currencies are listed in ascending CId order. Each item shows Name(Symbol) and
            // carries CId as its value.
            IList<CurrencyInfo> currlist = Currency.GetCurrency(0, string.Empty, "ORDER BY [CId] ASC");
            foreach (CurrencyInfo model in currlist)
            {
                currencydpl.Items.Add(new ListItem(model.Name + "(" + model.Symbol + ")", model.CId.ToString()));
            }
            currencydpl.ClearSelection();
        }
        #endregion
        protected void addbtn_Click(object sender, EventArgs e)
        {
            // The decimal.Parse and float.Parse calls below throw on text they cannot parse, so
            // they rely on the page validators having accepted the numeric boxes.
            if (IsValid)
            {
                ShippingInfo shipping = new ShippingInfo();
                shipping.ShippingId = id;
                shipping.ShippingName = shippingnametb.Text.Trim();
                shipping.AddPrice = decimal.Parse(addpricetb.Text.Trim());
                shipping.Price = decimal.Parse(pricetb.Text.Trim());
                shipping.AddWeight = float.Parse(addweighttb.Text.Trim());
                shipping.Weight = float.Parse(weighttb.Text.Trim());
                shipping.ShippingDesc = Server.HtmlEncode(descriptiontb.Value);
                shipping.SortId = (short)Utils.StrToInt(sortidtb.Text.Trim(), 0);
                shipping.StatusId = 1;
                shipping.SupportCOD = (byte)(supportCODcb.Checked ? 1 : 0);
                shipping.ShippingCode = shippingcodetb.Text.Trim();
                shipping.Discount = decimal.Parse(discounttb.Text.Trim());
                shipping.MinWeight = Utils.StrToInt(minWeighttb.Text.Trim(), 0);
                shipping.MaxWeight = Utils.StrToInt(maxweighttb.Text.Trim(), 0);
                shipping.FreeWeight = float.Parse(freeWeighttb.Text.Trim());
                shipping.MinPrice = decimal.Parse(minPricetb.Text.Trim());
                // These empty values are overwritten a few lines below, once the selected ids are
                // known.
                shipping.CurrencyCode = "";
                shipping.CurrencyId = Utils.StrToInt(currencydpl.SelectedValue, 0);
                shipping.DecPrice = 0;
                shipping.RegPrice = 0;
                shipping.WeightId = Utils.StrToInt(weightdpl.SelectedValue, 0);
                shipping.WeightUnit = "";
                shipping.HeavyVolume = Utils.StrToInt(heavyVolumetb.Text.Trim(), 0);
                shipping.VolumePrice = decimal.Parse(volumePricetb.Text.Trim());
                // The currency symbol and the weight unit text are looked up from the selected
                // ids, so the stored CurrencyCode and WeightUnit always follow the dropdowns.
                shipping.CurrencyCode = Currency.GetSymbolById(shipping.CurrencyId);
                shipping.WeightUnit = EnumCollection.GetEnumValueById(shipping.WeightId);
                // This uses the same index mapping as Page_Load. Option 0 saves the amount as
                // RegPrice and option 1 saves it as DecPrice; any other index, including -1 when
                // nothing is selected, sets both to zero. As a result, at most one of the two
                // prices is non-zero.
                switch (addoptionrb.SelectedIndex)
                {
                    case 0:
                        shipping.DecPrice = 0;
                        shipping.RegPrice = decimal.Parse(otherpricetb.Text.Trim());
                        break;
                    case 1:
                        shipping.RegPrice = 0;
                        shipping.DecPrice = decimal.Parse(otherpricetb.Text.Trim());
                        break;
                    default:
                        shipping.RegPrice = shipping.DecPrice = 0;
                        break;
                }
                ShippingCenter center = new ShippingCenter();
                // The config object is always built, but it is saved only when both an origin and
                // a destination are selected.
                ShortShippingConfigInfo config = new ShortShippingConfigInfo();
                config.MustAgree = (byte)(mustAgreecb.Checked ? 1 : 0);
                config.Origin = Utils.StrToInt(origindpl.SelectedValue, 0);
                config.Destination = Utils.StrToInt(destinationdpl.SelectedValue, 0);
                config.Agreement = Server.HtmlEncode(agreementtb.Value);
                config.UseRegPoints = (byte)(useRegpointscb.Checked ? 1 : 0);
                config.PrintTemplate = printTemplatedpl.SelectedValue;
                // A positive ShippingId means the page was opened to edit an existing route.
                if (shipping.ShippingId > 0)
                {
                    center.UpdateShipping(shipping);
                    // An index above 0 means a real area was picked rather than the placeholder.
                    // If either list is left on the placeholder, no config call is made and any
                    // existing config rows stay as they are.
                    if (origindpl.SelectedIndex > 0 && destinationdpl.SelectedIndex > 0)
                    {
                        // The route's config rows are cleared before the new one is set, so saving
                        // replaces the config instead of adding another row.
                        center.ClearShippingConfig(shipping.ShippingId);
                        config.ShippingId = shipping.ShippingId;
                        center.SetShippingConfig(config);
                    }
                    OperateInfo1.SetInfo(string.Empty, "配送线路更新成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_shipping.aspx\">点此直接返回</a>。");

                }
                else
                {
                    // A positive return value is taken as success and used as the new route's id;
                    // it is narrowed to short for the config row.
                    int outvalue = center.CreateShipping(shipping);
                    if (outvalue > 0)
                    {

                        if (origindpl.SelectedIndex > 0 && destinationdpl.SelectedIndex > 0)
                        {
                            center.ClearShippingConfig(shipping.ShippingId);
                            config.ShippingId = (short)outvalue;
                            center.SetShippingConfig(config);
                        }
                        OperateInfo1.SetInfo(string.Empty, "配送线路添加成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_shipping.aspx\">点此直接返回</a>。");
                    }
                    else
                    {
                        OperateInfo1.SetInfo(string.Empty, "配送线路添加失败，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_shipping.aspx\">点此直接返回</a>。");
                    }
                }
                // View index 1 shows the message set on OperateInfo1. The registered script then
                // moves the browser to the list page after 2000 ms.
                MultiView1.ActiveViewIndex = 1;
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "cback", "setTimeout(\"location.href='admin_shipping.aspx'\",2000);", true);
            }
        }
        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_shipping.aspx");
        }

        /// <summary>
        /// Refreshes the visibility of otherpricetb whenever the chosen price option changes.
        /// </summary>
        protected void addoptionrb_SelectedIndexChanged(object sender, EventArgs e)
        {
            OptionsLoad();
        }
        /// <summary>
        /// Options 0 and 1 both need an amount, so the box is shown for them. Option 2, or no
        /// selection, hides it.
        /// </summary>
        private void OptionsLoad()
        {
            switch (addoptionrb.SelectedIndex)
            {
                case 0:
                    otherpricetb.Visible = true;
                    break;
                case 1:
                    otherpricetb.Visible = true;
                    break;
                default:
                    otherpricetb.Visible = false;
                    break;

            }
        }
    }
}
