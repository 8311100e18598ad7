/*
 * Lets a signed-in user add a saved credit card or edit one of their own, chosen by the "id" query
 * value. On first load, Page_Load fills the country list through CountryLoad. For an existing card
 * it refills every field, rebuilds the province and city lists from the stored area ids, and locks
 * the country. For a new card it selects the first country and builds its provinces through
 * GetProvince. The dropdown change handlers reload each lower list from the selected parent area.
 * addbtn_Click1 saves the form, checking ownership again on update, then shows a result view that
 * sends the browser back to creditCard.aspx after two seconds.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;

using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;


namespace Symevik.WebSite.usercenter
{
    public partial class edit_creditCard : UserPage
    {
        /// <summary>
        /// Read once when the page object is created; 0 when the query value is missing or not a
        /// number, which selects the add path both on load and on save.
        /// </summary>
        private int id = SYMEVIKRequest.GetInt("id", 0);

        /// <summary>
        /// The title suffix is applied on every request, but the form is filled only on the first
        /// GET, so values the user posts back are not overwritten.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Title = Title + "-" + pagetitle;
            if (!IsPostBack)
            {
                if (ViewState["v"] == null)
                {
                    ViewState["v"] = MultiView1.ActiveViewIndex = 0;//init
                }
                else
                {
                    MultiView1.ActiveViewIndex = Utils.StrToInt(ViewState["v"], 0);//read
                }
                // Must run before any country selection below, because it clears the list and
                // rebuilds it, with the placeholder at index 0 followed by the top-level areas.
                CountryLoad();
                if (id > 0)
                {
                    CreditCardInfo creditCard = CreditCardCenter.GetCreditCardById(id);
                    // A card owned by another user is not shown, so the form stays empty; id is
                    // still positive, so a later save takes the update path and is checked again
                    // there.
                    if (creditCard != null && creditCard.UserId == userid)
                    {
                        cardtypedpl.ClearSelection();
                        // Selection is by matching the stored value against each item value; if
                        // none matches, the list has no selection after ClearSelection.
                        foreach (ListItem item in cardtypedpl.Items)
                        {
                            if (item.Value == creditCard.CardType)
                            {
                                item.Selected = true;
                                break;
                            }
                        }
                        cardholdertb.Text = creditCard.Cardholder;
                        cardNotb.Text = creditCard.CardNo;
                        cvvtb.Text = creditCard.CVV;
                        expirationDatetb.Text = creditCard.ExpirationDate;
                        // Item values are area ids turned to strings in CountryLoad, so the stored
                        // int id is compared as a string (for example 86 becomes "86").
                        foreach (ListItem item in countrydpl.Items)
                        {
                            if (item.Value == creditCard.Country.ToString())
                            {
                                item.Selected = true;
                                break;
                            }
                        }
                        // The country cannot be changed on this form, so the province and city
                        // lists loaded below always belong to it.
                        countrydpl.Enabled = false;
                        // The province list is rebuilt from the children of the stored country,
                        // because CountryLoad leaves it as whatever the markup holds; a stored 0
                        // means no province was saved, and the list is left untouched.
                        if (creditCard.Province > 0)
                        {
                            provincedpl.Items.Clear();
                            provincedpl.Items.Add(new ListItem("请选择", "0"));
                            IList<AreaInfo> areas = AreaCenter.GetAreaByPid(creditCard.Country);
                            foreach (AreaInfo item in areas)
                            {
                                provincedpl.Items.Add(new ListItem(item.Name, item.Id.ToString()));
                            }

                            provincedpl.ClearSelection();
                            foreach (ListItem item in provincedpl.Items)
                            {
                                if (item.Value == creditCard.Province.ToString())
                                {
                                    item.Selected = true;
                                    break;
                                }
                            }
                        }
                        // Cities are loaded as children of the stored province id, the same
                        // parent-to-child lookup that provincedpl_SelectedIndexChanged does after
                        // a user choice.
                        if (creditCard.City > 0)
                        {
                            citydpl.Items.Clear();
                            citydpl.Items.Add(new ListItem("请选择", "0"));
                            // 城市
                            IList<AreaInfo> city = AreaCenter.GetAreaByPid(creditCard.Province);
                            foreach (AreaInfo item in city)
                            {
                                citydpl.Items.Add(new ListItem(item.Name, item.Id.ToString()));
                            }
                            citydpl.ClearSelection();
                            foreach (ListItem item in citydpl.Items)
                            {
                                if (item.Value == creditCard.City.ToString())
                                {
                                    item.Selected = true;
                                    break;
                                }
                            }
                        }
                        addresstb.Text = creditCard.Address;
                        zipcodetb.Text = creditCard.ZipCode;
                        isdefaultcb.Checked = creditCard.IsDefault;
                        // The button label changes to mark edit mode; the save handler itself
                        // decides between update and create from id, not from this text.
                        addbtn.Text = "编辑";
                        return;
                    }
                }
                else
                {
                    // On this branch the list always holds at least the placeholder, and index 1
                    // is the first area returned by GetAreaByPid(0). A list with only the
                    // placeholder would make index 1 fall outside the list.
                    if (countrydpl.Items.Count > 0)
                    {
                        // country
                        countrydpl.SelectedIndex = 1;
                        countrydpl.Enabled = false;
                        // print province and city
                        GetProvince();
                    }
                }
            }
        }

        /// <summary>
        /// Load Country
        /// </summary>
        private void CountryLoad()
        {
            // Index 0 is a placeholder with value "0", which later converts to area id 0. The
            // other handlers use SelectedIndex > 0 to mean that a real area is chosen.
            countrydpl.Items.Clear();
            countrydpl.Items.Add(new ListItem("请选择", "0"));
            // country
            IList<AreaInfo> areas = AreaCenter.GetAreaByPid(0);
            foreach (AreaInfo item in areas)
            {
                countrydpl.Items.Add(new ListItem(item.Name, item.Id.ToString()));
            }
            countrydpl.ClearSelection();
        }

        protected void countrydpl_SelectedIndexChanged(object sender, EventArgs e)
        {
            GetProvince();
        }

        /// <summary>
        /// Load state/province list and city list
        /// </summary>
        private void GetProvince()
        {
            // With a real country chosen, provinces are loaded for its id and the city list is
            // reset to the placeholder alone, since any earlier cities belonged to a different
            // province. Otherwise both lists drop to the placeholder.
            if (countrydpl.SelectedIndex > 0)
            {
                provincedpl.Items.Clear();
                provincedpl.Items.Add(new ListItem("请选择", "0"));
                // 省份
                IList<AreaInfo> areas = AreaCenter.GetAreaByPid(Utils.StrToInt(countrydpl.SelectedValue, 0));
                foreach (AreaInfo item in areas)
                {
                    provincedpl.Items.Add(new ListItem(item.Name, item.Id.ToString()));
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
        /// Get City
        /// </summary>
        protected void provincedpl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The same parent-to-child lookup one level down: the chosen province id yields its
            // cities, and choosing the placeholder again leaves only the city placeholder.
            if (provincedpl.SelectedIndex > 0)
            {
                citydpl.Items.Clear();
                citydpl.Items.Add(new ListItem("请选择", "0"));
                // 城市
                IList<AreaInfo> areas = AreaCenter.GetAreaByPid(Utils.StrToInt(provincedpl.SelectedValue, 0));
                foreach (AreaInfo item in areas)
                {
                    citydpl.Items.Add(new ListItem(item.Name, item.Id.ToString()));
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
        /// Runs only when the page validators pass. The card is built from the form with the
        /// current user as owner, and a placeholder selection is stored as area id 0.
        /// </summary>
        protected void addbtn_Click1(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                CreditCardInfo creditCard = new CreditCardInfo()
                {
                    UserId = userid,
                    UserName = username,
                    CardType = cardtypedpl.SelectedValue,
                    Cardholder = cardholdertb.Text.Trim(),
                    CardNo = cardNotb.Text.Trim(),
                    ExpirationDate = expirationDatetb.Text.Trim(),
                    CVV = cvvtb.Text.Trim(),
                    Country = Utils.StrToInt(countrydpl.SelectedValue, 0),
                    Province = Utils.StrToInt(provincedpl.SelectedValue, 0),
                    City = Utils.StrToInt(citydpl.SelectedValue, 0),
                    Address = addresstb.Text.Trim(),
                    ZipCode = zipcodetb.Text.Trim(),
                    AddTime = DateTime.Now,
                    IsDefault = isdefaultcb.Checked,
                    CardId = id

                };
                CreditCardCenter center = new CreditCardCenter();
                // Ownership is checked against the stored record and not against the posted form.
                // A missing card or one owned by another user ends the request with a redirect,
                // before any update.
                if (creditCard.CardId > 0)
                {
                    CreditCardInfo existing = CreditCardCenter.GetCreditCardById(creditCard.CardId);
                    if (existing == null || existing.UserId != userid)
                    {
                        Response.Redirect("creditCard.aspx");
                        return;
                    }
                    center.UpdateCreditCard(creditCard);
                    OperateControl1.SetInfo("", "信用卡更新成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"creditCard.aspx\">点此直接返回</a>。");
                }
                else
                {
                    // A result above zero means the card was created; any other result shows the
                    // failure message, and the flow still goes on to the result view.
                    if (center.CreateCreditCard(creditCard) > 0)
                    {
                        OperateControl1.SetInfo("", "信用卡添加成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"creditCard.aspx\">点此直接返回</a>。");
                    }
                    else
                    {
                        OperateControl1.SetInfo("", "信用卡添加失败，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"creditCard.aspx\">点此直接返回</a>。");
                    }
                }
                // View 1 holds the result message. The registered script reloads creditCard.aspx
                // after 2000 ms, and the message also gives a link for that.
                MultiView1.ActiveViewIndex = 1;
                ClientScript.RegisterStartupScript(GetType(), "success", "<script language=\"javascript\">setTimeout(\"location.href='creditCard.aspx'\",2000);</script>");
            }
        }
    }
}
