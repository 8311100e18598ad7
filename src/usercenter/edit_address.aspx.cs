/*
 * Adds or edits one shipping address of the current user. On first load it stores the referring
 * page and fills the country list. When the query "id" names an address owned by the user, it
 * fills the form and rebuilds the province and city lists; a missing or foreign address redirects
 * back. Changing the country or province reloads the lists below it from AreaCenter.GetAreaByPid.
 * Saving builds a ShippingAddressInfo from the form, uploads up to three images, blanks ID or
 * company data whose checkbox is off, then updates or inserts and redirects. ViewState keeps the
 * return URL ("retu"), the view ("v") and the address type ("type") across postbacks.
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
using Symevik;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;


namespace Symevik.WebSite.usercenter
{
    public partial class edit_address : UserPage
    {
        /// <summary>
        /// A value of 0 means a new address. Save decides between update and insert by re-reading
        /// this same query value.
        /// </summary>
        int id = SYMEVIKRequest.GetInt("id", 0);
        /// <summary>
        /// Replaced by the stored address's TypeId when editing. It is saved in ViewState["type"]
        /// and read from there on save.
        /// </summary>
        protected int typeId = SYMEVIKRequest.GetInt("type", 0);
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Captured only on first load. A postback's referrer would be this page itself.
                if (Request.UrlReferrer != null)
                {
                    ViewState["retu"] = Request.UrlReferrer.ToString();
                }
                
                if (ViewState["v"] == null)
                    ViewState["v"] = MultiView1.ActiveViewIndex = 0;
                else
                    MultiView1.ActiveViewIndex =Utils.StrToInt(ViewState["v"],0);

                // The country list must exist before the stored country can be selected in it.
                CountryLoad();
                
                if (id > 0)
                {
                    ShippingAddressInfo si=Symevik.Core.ShippingAddress.GetShippingAddressById(SYMEVIKRequest.GetInt("id", 0));
                    if (si == null)
                    {
                        // Response.Redirect ends the response, so the form-filling code below
                        // never runs.
                        BackAction();
                    }
                    else
                    {
                        // Assigned before the ownership check, so even a redirect back uses the
                        // stored type.
                        typeId = si.TypeId;
                        if (si.UserId != userid)
                        {
                            BackAction();
                        }
                        else
                        {
                            addressNametb.Text = si.AddressName;
                            shiptotb.Text = si.ShipTo;
                            // Selects the item whose value matches the stored country. If none
                            // matches, nothing is selected.
                            foreach (ListItem li in countrydpl.Items)
                            {
                                if (li.Value == si.Country.ToString())
                                {
                                    li.Selected = true;
                                    break;
                                }

                            }

                            // The province list is rebuilt only for a stored province above 0. It
                            // holds a "0" placeholder first, then the children of the stored
                            // country.
                            if (si.Province > 0)
                            {
                                provincedpl.Items.Clear();
                                provincedpl.Items.Add(new ListItem("请选择", "0"));
                                IList<AreaInfo> areaa = AreaCenter.GetAreaByPid(si.Country);
                                foreach (AreaInfo a in areaa)
                                {
                                    provincedpl.Items.Add(new ListItem(a.Name, a.Id.ToString()));
                                }
                                provincedpl.ClearSelection();
                                foreach (ListItem li in provincedpl.Items)
                                {
                                    if (li.Value == si.Province.ToString())
                                    {
                                        li.Selected = true;
                                        break;
                                    }
                                }
                            }
                            // Same as the province list, but the cities are loaded as children of
                            // the stored province.
                            if (si.City > 0)
                            {
                                
                                citydpl.Items.Clear();
                                citydpl.Items.Add(new ListItem("请选择", "0"));
                                IList<AreaInfo> areaa2 = AreaCenter.GetAreaByPid(si.Province);
                                foreach (AreaInfo a in areaa2)
                                {
                                    citydpl.Items.Add(new ListItem(a.Name, a.Id.ToString()));
                                }
                                citydpl.ClearSelection();
                                foreach (ListItem li in citydpl.Items)
                                {
                                    if (li.Value == si.City.ToString())
                                    {
                                        li.Selected = true;
                                        break;
                                    }
                                }
                            }

                            mobiletb.Text = si.Mobile;
                            remarktb.Text = si.SignBuilding;
                            addresstb.Text = si.Address;
                            zipcodetb.Text = si.Zipcode;
                            teltb.Text = si.Tel;

                            // The ID section is prefilled only when a front image path is stored.
                            // The image controls keep the existing paths, and save later passes
                            // them to UpLoadImage as the old files.
                            if (si.IdPositive != string.Empty)
                            {
                                upcardcb.Checked = true;
                                idnotb.Text = si.IdNo;
                                idImage.ImageUrl = si.IdPositive;
                                idImage.Visible = true;
                                idoImg.ImageUrl = si.IdObverse;
                                idoImg.Visible = true;
                            }

                            // Company details and the license image show only when IsCompany is 1.
                            if (si.IsCompany == 1)
                            {
                                isCompanycb.Checked = true;
                                companytb.Text = si.CompanyName;
                                licenseImg.ImageUrl = si.License;
                                licenseImg.Visible = true;
                            }

                            // Relabels the submit button as an update.
                            addbtn.Text = "更新地址";
                        }
                    }
                }

                // Type 1 addresses hide the ID-card upload row.
                if (typeId == 1)
                {
                    upcardTr.Visible = false;
                }

                ViewState["type"] = typeId;

            }

            this.Title = "收货地址-" + pagetitle;

        }

        /// <summary>
        /// Loads the top-level areas, those with parent 0, after a "0" placeholder. The selection
        /// is cleared so the placeholder shows.
        /// </summary>
        private void CountryLoad()
        {
            countrydpl.Items.Clear();
            countrydpl.Items.Add(new ListItem("请选择", "0"));
            IList<AreaInfo> areaa = AreaCenter.GetAreaByPid(0);
            foreach (AreaInfo a in areaa)
            {
                countrydpl.Items.Add(new ListItem(a.Name, a.Id.ToString()));
            }

            countrydpl.ClearSelection();
        }

        /// <summary>
        /// Region ids are narrowed to short and region names are taken from the selected items. All
        /// three image uploads run while the object is built, before the checkbox rules below
        /// apply.
        /// </summary>
        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                typeId=Utils.StrToInt(ViewState["type"], 0);
                ShippingAddress pm = new ShippingAddress();
                ShippingAddressInfo si = new ShippingAddressInfo()
                {
                    Address = addresstb.Text.Trim(),
                    AddressName = addressNametb.Text.Trim(),
                    ShipTo = shiptotb.Text.Trim(),
                    ShippingId = SYMEVIKRequest.GetInt("id", 0),
                    BestTime = string.Empty,
                    SignBuilding = remarktb.Text.Trim(),
                    City =(short)Utils.StrToInt(citydpl.SelectedValue,0),
                    Email = string.Empty,
                    Country = (short)Utils.StrToInt(countrydpl.SelectedValue, 0),
                    IsDefault = true,
                    Mobile = mobiletb.Text.Trim(),
                    Province = (short)Utils.StrToInt(provincedpl.SelectedValue, 0),
                    Tel = teltb.Text.Trim(),
                    UserId = userid,
                    Zipcode = zipcodetb.Text.Trim(),
                    CityName =citydpl.SelectedItem.Text.Trim(),
                    IdNo=idnotb.Text.Trim(),
                    IdPositive=UpLoadImage(idPositiveUp,idImage.ImageUrl,"p"),
                    IdObverse=UpLoadImage(idObverseUp,idoImg.ImageUrl,"o"),
                    StatusId=99,
                    AddressEn="",
                    CountryName=countrydpl.SelectedItem.Text.Trim(),
                    ProvinceName=provincedpl.SelectedItem.Text.Trim(),
                    ShipToEn="",
                    TypeId=(byte)typeId,
                    IsCompany=isCompanycb.Checked?(byte)1:(byte)0,
                    CompanyName=companytb.Text.Trim(),
                    License=UpLoadImage(licenseUp,licenseImg.ImageUrl,"l")
                };

                // With the ID box unchecked, the number is cleared and any kept or newly uploaded
                // ID image files are deleted, then their paths are blanked.
                if (!upcardcb.Checked)
                {
                    si.IdNo = "";
                    if (si.IdPositive != string.Empty)
                    {
                        ShopUtils.Delete_File(si.IdPositive);
                        si.IdPositive = "";
                    }
                    if (si.IdObverse != string.Empty)
                    {
                        ShopUtils.Delete_File(si.IdObverse);
                        si.IdObverse = "";
                    }
                }

                // With the company box unchecked, the company name and license path are blanked in
                // the record.
                if (!isCompanycb.Checked)
                {
                    si.CompanyName = "";
                    si.License = "";
                }

                // A positive id from the query updates that address; 0 inserts a new one.
                if (si.ShippingId > 0)
                {
                    pm.UpdateShippingAddress(si);
                    OperateControl1.SetInfo("", "收货地址更新成功！");
                }
                else
                {
                    pm.AddUserShippingAddress(si);
                    OperateControl1.SetInfo("", "收货地址添加成功！");
                }
                MultiView1.ActiveViewIndex = 1;
                // The script would send the browser back after 2 seconds, to the same target
                // BackAction uses.
                Page.ClientScript.RegisterStartupScript(GetType(), "success", "<script language=\"javascript\">setTimeout(\"location.href='" + Backstring() + "'\",2000);</script>");
                // Redirects immediately to the stored referrer or to the address list.
                BackAction();
            }
        }

        /// <summary>
        /// Returns to the page that opened this form. Without one, it returns to the address list
        /// for the current typeId.
        /// </summary>
        private void BackAction()
        {
            if (ViewState["retu"] != null)
            {
                Response.Redirect(ViewState["retu"].ToString());
            }
            else
            {
                Response.Redirect("myAddress.aspx?type=" + typeId);
            }
        }

        /// <summary>
        /// Gives the same target as BackAction, as a string for the client script.
        /// </summary>
        private string Backstring()
        {
            if (ViewState["retu"] != null)
            {
                return ViewState["retu"].ToString();
            }
            else
            {
               return "myAddress.aspx?type=" + typeId;
            }
        }

        /// <summary>
        /// A real country (index above 0) reloads its provinces and resets the city list to the
        /// placeholder. The placeholder resets both lists.
        /// </summary>
        protected void countrydpl_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (countrydpl.SelectedIndex > 0)
            {
                provincedpl.Items.Clear();
                provincedpl.Items.Add(new ListItem("请选择", "0"));
                IList<AreaInfo> areaa = AreaCenter.GetAreaByPid(Utils.StrToInt(countrydpl.SelectedValue, 0));
                foreach (AreaInfo a in areaa)
                {
                    provincedpl.Items.Add(new ListItem(a.Name, a.Id.ToString()));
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
        /// A real province reloads its cities. The placeholder resets the city list.
        /// </summary>
        protected void provincedpl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (provincedpl.SelectedIndex > 0)
            {
                citydpl.Items.Clear();
                citydpl.Items.Add(new ListItem("请选择", "0"));
                IList<AreaInfo> areaa = AreaCenter.GetAreaByPid(Utils.StrToInt(provincedpl.SelectedValue, 0));
                foreach (AreaInfo a in areaa)
                {
                    citydpl.Items.Add(new ListItem(a.Name, a.Id.ToString()));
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
        /// Returns the path to store for one image. With no file chosen or a non-image name, the
        /// old path is kept. Otherwise the new name is the ID-number text, the sign letter, a
        /// 32-hex-digit GUID and the extension; for example "A12", "p" and ".jpg" give "A12p" plus
        /// 32 hex digits plus ".jpg".
        /// </summary>
        private string UpLoadImage(FileUpload fileupload,string oldefile,string sign)
        {
            string filename = System.IO.Path.GetFileName(fileupload.FileName);
            if (filename != string.Empty)
            {
                if (Utils.IsImgFilename(filename))
                {
                    string extname = System.IO.Path.GetExtension(filename);
                    string newfilename = (idnotb.Text.Trim()+sign + Guid.NewGuid().ToString("N") + extname);
                    // The ID-number text is part of the name. If it brings in characters not
                    // allowed in file names, the upload is skipped and the old path is kept.
                    if (newfilename.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0)
                    {
                        return oldefile;
                    }

                    // The old file is deleted before the new one is saved.
                    if (oldefile != string.Empty)
                    {
                        ShopUtils.Delete_File(oldefile);
                    }

                    string upPath = Server.MapPath("~/upfiles/images/");
                    if (!System.IO.Directory.Exists(upPath))
                        System.IO.Directory.CreateDirectory(upPath);

                    fileupload.SaveAs(upPath + newfilename);
                    // Returns a site-relative path, the form that the image controls and
                    // ShopUtils.Delete_File receive elsewhere.
                    return ("/upfiles/images/" + newfilename);
                }
                else { return oldefile; }
            }
            else { return oldefile; }
        }
    }
}
