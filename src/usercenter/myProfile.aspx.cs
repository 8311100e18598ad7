/*
 * Shows and edits the signed-in user's profile, using the inherited oluserinfo record as both the
 * source for the form and the target of the update. On the first request Page_Load fills the form
 * from that record and rebuilds the country, province and city dropdowns by looking up child areas
 * with AreaCenter.GetAreaByPid. The two SelectedIndexChanged handlers keep that
 * country-province-city cascade consistent on later postbacks. changebtn_Click checks the old
 * mobile number, then writes the form back through UserCenter and, if the user has no shipping
 * address yet, creates a default one from the same fields.
 */
namespace Symevik.WebSite.usercenter
{
    using System;
    using System.Collections.Generic;
    using FredCK.FCKeditorV2;
    using Symevik.Common;
    using Symevik.Core;
    using Symevik.Entity;

    public partial class myProfile : UserPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included, so the title is always set.
            Page.Title = "修改注册信息-" + pagetitle;
            // Filling the form only on the first request keeps the user's posted edits from being
            // overwritten by the stored profile on postbacks.
            if (!IsPostBack)
            {
                // The country list must exist before the loop below selects the user's country by
                // matching item values.
                CountryLoad();
                // With no stored view index, view 0 (the form) is shown and 0 is recorded;
                // otherwise the stored value is parsed, with 0 as the fallback when it does not
                // parse.
                if (this.ViewState["v"] == null)
                {
                    this.ViewState["v"] = MultiView1.ActiveViewIndex = 0;
                }
                else
                {
                    MultiView1.ActiveViewIndex = Utils.StrToInt(this.ViewState["v"], 0);
                }

                nametb.Text = oluserinfo.FirstName;
                lastnametb.Text = oluserinfo.LastName;
                // An empty storage number falls back to showing the last name.
                if (oluserinfo.StorageNo != string.Empty)
                {
                    storageNoL.Text = oluserinfo.StorageNo;
                }
                else
                {
                    storageNoL.Text = oluserinfo.LastName;
                }

                oldemailtb.Text = oluserinfo.Email;
                // Matches by comparing strings, for example Country 12 against the item value
                // "12". If no item matches, the selection cleared in CountryLoad is left as it is.
                foreach (System.Web.UI.WebControls.ListItem item in countrydpl.Items)
                {
                    if (item.Value == oluserinfo.Country.ToString())
                    {
                        item.Selected = true;
                        break;
                    }
                }

                // Provinces are rebuilt only when the user has one stored, using the stored
                // country id as the parent.
                if (oluserinfo.Province > 0)
                {
                    provincedpl.Items.Clear();
                    provincedpl.Items.Add(new System.Web.UI.WebControls.ListItem("请选择", "0"));
                    IList<AreaInfo> provincelist = AreaCenter.GetAreaByPid(oluserinfo.Country);
                    foreach (AreaInfo info in provincelist)
                    {
                        provincedpl.Items.Add(new System.Web.UI.WebControls.ListItem(info.Name, info.Id.ToString()));
                    }

                    provincedpl.ClearSelection();
                    foreach (System.Web.UI.WebControls.ListItem item2 in provincedpl.Items)
                    {
                        if (item2.Value == oluserinfo.Province.ToString())
                        {
                            item2.Selected = true;
                            break;
                        }
                    }
                }

                // Cities are loaded as the children of the stored province id, then the stored
                // city is selected the same way.
                if (oluserinfo.City > 0)
                {
                    citydpl.Items.Clear();
                    citydpl.Items.Add(new System.Web.UI.WebControls.ListItem("请选择", "0"));
                    IList<AreaInfo> citylist = AreaCenter.GetAreaByPid(oluserinfo.Province);
                    foreach (AreaInfo cinfo in citylist)
                    {
                        citydpl.Items.Add(new System.Web.UI.WebControls.ListItem(cinfo.Name, cinfo.Id.ToString()));
                    }

                    citydpl.ClearSelection();
                    foreach (System.Web.UI.WebControls.ListItem item3 in citydpl.Items)
                    {
                        if (item3.Value == oluserinfo.City.ToString())
                        {
                            item3.Selected = true;
                            break;
                        }
                    }
                }
                idcardtb.Text = oluserinfo.IdCard;
                teltb.Text = oluserinfo.Phone;
                // With a mobile on record, only a masked form is shown and the new-number box is
                // marked CanBeNull. Without one, the old-number check row is hidden and mobiletb2
                // gets the same marking, which matches the bypass in changebtn_Click.
                if (oluserinfo.Mobile != string.Empty)
                {
                    mobileL.Text = UserCenter.GetSecretMobile(oluserinfo.Mobile);
                    mobiletb.CanBeNull = "可为空";
                }
                else
                {
                    mobileHint.Text = "";
                    checkMobile.Visible = false;
                    mobiletb2.CanBeNull = "可为空";
                }
                // The stored question is shown only when both question and answer exist, and the
                // answer box is then marked CanBeNull. A blank answer on submit keeps the old
                // answer, as the check in changebtn_Click shows.
                if ((oluserinfo.Ask != string.Empty) && (oluserinfo.Ansower != string.Empty))
                {
                    asktb.Text = oluserinfo.Ask;
                    ansowertb.CanBeNull = "可为空";
                }
                else
                {
                    ansowerHint.Text = "";
                }
                zipcodetb.Text = oluserinfo.Zipcode;
                addresstb1.Text = oluserinfo.Address1;
                addresstb2.Text = oluserinfo.Address2;
                wwtb.Text = oluserinfo.Icq;
                qqtb.Text = oluserinfo.Qq;
                weixintb.Text = oluserinfo.Weixin;
                alipaytb.Text = oluserinfo.Alipay;
                alipayHoldertb.Text = oluserinfo.AlipayHolder;
                remarktb.Text = oluserinfo.Remark;
            }
        }
    
        /// <summary>
        /// Top-level areas have parent id 0. The placeholder with value "0" sits at index 0, so
        /// SelectedIndex &gt; 0 in the handlers means a real area was picked.
        /// </summary>
        private void CountryLoad()
        {
            countrydpl.Items.Clear();
            countrydpl.Items.Add(new System.Web.UI.WebControls.ListItem("请选择", "0"));
            IList<AreaInfo> provincelist = AreaCenter.GetAreaByPid(0);
            foreach (AreaInfo info in provincelist)
            {
                countrydpl.Items.Add(new System.Web.UI.WebControls.ListItem(info.Name, info.Id.ToString()));
            }

            countrydpl.ClearSelection();
        }

        /// <summary>
        /// Picking a country reloads its provinces and resets cities to the placeholder alone, so
        /// the city list never belongs to a different country. Picking the placeholder reduces both
        /// lists to the placeholder.
        /// </summary>
        protected void countrydpl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (countrydpl.SelectedIndex > 0)
            {
                provincedpl.Items.Clear();
                provincedpl.Items.Add(new System.Web.UI.WebControls.ListItem("请选择", "0"));
                IList<AreaInfo> provincelist = AreaCenter.GetAreaByPid(Utils.StrToInt(countrydpl.SelectedValue, 0));
                foreach (AreaInfo info in provincelist)
                {
                    provincedpl.Items.Add(new System.Web.UI.WebControls.ListItem(info.Name, info.Id.ToString()));
                }

                provincedpl.ClearSelection();
                citydpl.Items.Clear();
                citydpl.Items.Add(new System.Web.UI.WebControls.ListItem("请选择", "0"));
            }
            else
            {
                provincedpl.Items.Clear();
                citydpl.Items.Clear();
                provincedpl.Items.Add(new System.Web.UI.WebControls.ListItem("请选择", "0"));
                citydpl.Items.Add(new System.Web.UI.WebControls.ListItem("请选择", "0"));
            }
        }

        /// <summary>
        /// Same cascade one level down: a real province reloads its cities, and the placeholder
        /// leaves only the city placeholder.
        /// </summary>
        protected void provincedpl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (provincedpl.SelectedIndex > 0)
            {
                citydpl.Items.Clear();
                citydpl.Items.Add(new System.Web.UI.WebControls.ListItem("请选择", "0"));
                IList<AreaInfo> citylist = AreaCenter.GetAreaByPid(Utils.StrToInt(provincedpl.SelectedValue, 0));
                foreach (AreaInfo info in citylist)
                {
                    citydpl.Items.Add(new System.Web.UI.WebControls.ListItem(info.Name, info.Id.ToString()));
                }

                citydpl.ClearSelection();
            }
            else
            {
                citydpl.Items.Clear();
                citydpl.Items.Add(new System.Web.UI.WebControls.ListItem("请选择", "0"));
            }
        }

        /// <summary>
        /// Saves only when the page validators pass.
        /// </summary>
        protected void changebtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                // The typed old number must equal the stored one after trimming both. For example,
                // a stored " abc" and a typed "abc" pass. Users with no stored mobile skip this
                // check.
                if (mobiletb2.Text.Trim() == oluserinfo.Mobile.Trim() || oluserinfo.Mobile == string.Empty)
                {
                    // A selected placeholder, or a value that does not parse, stores 0.
                    oluserinfo.Country = Utils.StrToInt(countrydpl.SelectedValue, 0);
                    oluserinfo.Province = Utils.StrToInt(provincedpl.SelectedValue, 0);
                    oluserinfo.City = Utils.StrToInt(citydpl.SelectedValue, 0);
                    oluserinfo.FirstName = nametb.Text.Trim();
                    oluserinfo.LastName = lastnametb.Text.Trim();
                    // A blank new email keeps the current email. The mobile and the answer below
                    // follow the same rule.
                    if (newemailtb.Text.Trim() != string.Empty)
                    {
                        oluserinfo.Email = newemailtb.Text.Trim();
                    }
                    oluserinfo.IdCard = idcardtb.Text.Trim();
                    oluserinfo.Phone = teltb.Text.Trim();
                    if (mobiletb.Text.Trim() != string.Empty)
                    {
                        oluserinfo.Mobile = mobiletb.Text.Trim();
                    }
                    oluserinfo.Address1 = addresstb1.Text.Trim();
                    oluserinfo.Address2 = addresstb2.Text.Trim();
                    oluserinfo.Zipcode = zipcodetb.Text.Trim();
                    oluserinfo.Icq = wwtb.Text.Trim();
                    oluserinfo.Qq = qqtb.Text.Trim();
                    oluserinfo.Alipay = alipaytb.Text.Trim();
                    oluserinfo.AlipayHolder = alipayHoldertb.Text.Trim();
                    oluserinfo.Weixin = weixintb.Text.Trim();
                    oluserinfo.Remark = remarktb.Text.Trim();
                    // Unlike the answer, the question is always overwritten, even when it is
                    // blank.
                    oluserinfo.Ask = asktb.Text.Trim();
                    if (ansowertb.Text.Trim() != string.Empty)
                    {
                        oluserinfo.Ansower = ansowertb.Text.Trim();
                    }
                    // The short user info is saved first. The question is saved only when a new
                    // answer was typed, and the extended fields are saved last.
                    UserCenter uc = new UserCenter();
                    uc.UpdateShortUserInfo(oluserinfo);
                    if (ansowertb.Text.Trim() != string.Empty)
                    {
                        uc.UpdateQuestion(oluserinfo.UserId, oluserinfo.Ask, oluserinfo.Ansower, false);
                    }
                    uc.UpdateExtUserField(oluserinfo);
                    // A default shipping address is created only when the count filtered by this
                    // user id is 0, so later saves never add another one.
                    if (ShippingAddress.GetShippingAddressCount("[UserId] = " + userid.ToString()) == 0)
                    {
                        ShippingAddress sad = new ShippingAddress();
                        // Address lines, and last name plus first name, are joined with no
                        // separator. The area names come from the selected item texts, so a
                        // placeholder selection stores the placeholder text with id 0.
                        ShippingAddressInfo sainfo = new ShippingAddressInfo {
                            Address = addresstb1.Text.Trim() + addresstb2.Text.Trim(),
                            AddressName = "默认地址",
                            ShipTo = lastnametb.Text.Trim() + nametb.Text.Trim(),
                            ShippingId = 0,
                            BestTime = string.Empty,
                            SignBuilding = remarktb.Text.Trim(),
                            City = (short) Utils.StrToInt(citydpl.SelectedValue, 0),
                            Email = string.Empty,
                            Country = (short) Utils.StrToInt(countrydpl.SelectedValue, 0),
                            IsDefault = true,
                            Mobile = mobiletb.Text.Trim(),
                            Province = (short) Utils.StrToInt(provincedpl.SelectedValue, 0),
                            Tel = teltb.Text.Trim(),
                            UserId = userid,
                            Zipcode = zipcodetb.Text.Trim(),
                            CityName = citydpl.SelectedItem.Text.Trim(),
                            IdNo = idcardtb.Text.Trim(),
                            IdPositive = string.Empty,
                            IdObverse = string.Empty,
                            StatusId = 0x63,
                            AddressEn = "",
                            CountryName = countrydpl.SelectedItem.Text.Trim(),
                            ProvinceName = provincedpl.SelectedItem.Text.Trim(),
                            ShipToEn = "",
                            TypeId = 0,
                            IsCompany = 0,
                            CompanyName = string.Empty,
                            License = string.Empty
                        };

                        sad.AddUserShippingAddress(sainfo);
                    }
                    OperateControl1.SetInfo("", "个人信息已成功更新！");
                }
                else
                {
                    // On a mismatch none of the changes are saved.
                    OperateControl1.SetInfo("", "个人信息未能成功更新，原因：您所输入的原手机号不正确！");
                }
                // In either case view 1 shows the message. The script then reloads myProfile.aspx
                // after 2000 ms as a fresh request, which refills the form from the profile.
                MultiView1.ActiveViewIndex = 1;
                Page.ClientScript.RegisterStartupScript(base.GetType(), "success", "<script language=\"javascript\">setTimeout(\"location.href='myProfile.aspx'\",2000);</script>");
            }
        }
    }
}
