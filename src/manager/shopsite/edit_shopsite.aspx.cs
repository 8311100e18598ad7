/*
 * Adds or edits a shopping site, in edit mode when the query string id is positive. On first load
 * it fills the class list and, when editing, copies the stored record into the controls, returning
 * to the list if the record is missing. Saving builds a ShopSiteInfo from the controls and stores
 * an optional logo upload. It takes the parent path from the chosen class, then updates or creates
 * the site, shows the result view and returns to the list after two seconds.
 */
namespace Symevik.WebSite.manager.shopsite
{
    using Symevik.Common;
    using Symevik.Control;
    using Symevik.Core;
    using Symevik.Entity;
    using Symevik.WebSite.manager.inc;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class edit_shopsite : AdminPage
    {
        protected Symevik.Control.Button addbtn;
        protected Symevik.Control.Button backbtn;
        protected HtmlHead Head1;
        protected HtmlForm form1;
        /// <summary>
        /// The same id decides edit mode on load and becomes SiteId on save, so 0 means create.
        /// </summary>
        private int id = SYMEVIKRequest.GetInt("id", 0);
        protected Symevik.Control.TextBox descriptiontb;
        protected System.Web.UI.WebControls.DropDownList classdpl;
        protected System.Web.UI.WebControls.Image logoImg;
        protected FileUpload logoUp;
        protected Symevik.Control.TextBox siteurltb;
        protected Symevik.Control.TextBox sitenametb;
        protected Symevik.Control.TextBox sortidtb;
        protected OperateInfo OperateInfo1;

        protected MultiView MultiView1;

        protected View View1;

        protected View View2;

        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                ShopSiteInfo model = new ShopSiteInfo
                {
                    SiteId = id,
                    ClassId = Utils.StrToInt(classdpl.SelectedValue, 0),
                    ParenPath = "",
                    SiteName = sitenametb.Text.Trim(),
                    Logo = UpLoadImage(logoUp, logoImg.ImageUrl),
                    SiteUrl = siteurltb.Text.Trim(),
                    SortId = Utils.StrToInt(sortidtb.Text.Trim(), 0),
                    Description = descriptiontb.Text.Trim()
                };
                // ParenPath stays empty when no class is selected (ClassId 0).
                if (model.ClassId > 0)
                {
                    model.ParenPath = ClassCenter.GetParentPath(model.ClassId, "shopsite");
                }
                ShopSiteCenter center = new ShopSiteCenter();
                // The update's outcome is not checked, so the success message is always shown for
                // edits.
                if (model.SiteId > 0)
                {
                    center.UpdateShopSite(model);
                    OperateInfo1.SetInfo("", "购物站点更新成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_shopsite.aspx\">点此直接返回</a>。");
                }
                else if (center.CreateShopSite(model) > 0)
                {
                    OperateInfo1.SetInfo("", "购物站点添加成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_shopsite.aspx\">点此直接返回</a>。");
                }
                else
                {
                    OperateInfo1.SetInfo("", "购物站点添加失败，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_shopsite.aspx\">点此直接返回</a>。");
                }
                MultiView1.ActiveViewIndex = 1;
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_shopsite.aspx'\",2000);</script>");
            }
        }

        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_shopsite.aspx");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The class list must be filled before the selection loop below can match an
                // entry.
                ShopSiteCategoryLoad();
                if (id > 0)
                {
                    addbtn.Text = "更新";
                    ShopSiteInfo shopSiteById = ShopSiteCenter.GetShopSiteById(id);
                    if (shopSiteById != null)
                    {
                        sitenametb.Text = shopSiteById.SiteName;
                        if (shopSiteById.Logo != string.Empty)
                        {
                            logoImg.ImageUrl = shopSiteById.Logo;
                            logoImg.Visible = true;
                        }
                        else
                        {
                            logoImg.Visible = false;
                        }
                        // Selects the first entry whose value equals the stored ClassId; if none
                        // matches, nothing stays selected.
                        for (int i = 0;i<classdpl.Items.Count; i++)
                          
                        {
                            ListItem item = classdpl.Items[i];
                            if (item.Value == shopSiteById.ClassId.ToString())
                            {
                                item.Selected = true;
                                break;
                            }
                        }
                        siteurltb.Text = shopSiteById.SiteUrl;
                        sortidtb.Text = shopSiteById.SortId.ToString();
                        descriptiontb.Text = shopSiteById.Description;
                    }
                    else
                    {
                        // An id that finds no record sends the browser back to the list.
                        Response.Redirect("admin_ShopSite.aspx");
                    }
                }
            }
            // Runs on every request, postbacks included.
            Page.DataBind();
        }

        private void ShopSiteCategoryLoad()
        {
            IList<ClassInfo> classify = ClassCenter.GetClass(0, "shopsite");
            classdpl.Items.Clear();
            foreach (ClassInfo info in classify)
            {
                classdpl.Items.Add(new ListItem(info.ClassName, info.ClassId.ToString()));
            }
            classdpl.ClearSelection();
        }

        private string UpLoadImage(FileUpload fileupload, string oldefile)
        {
            string fileName = Path.GetFileName(fileupload.FileName);
            // Only non-empty names accepted by Utils.IsImgFilename are saved.
            if ((fileName != string.Empty) && Utils.IsImgFilename(fileName))
            {
                string extension = Path.GetExtension(fileName);
                // The file name is "logo!" plus the time to the second plus the original
                // extension, and the method returns it as a site-root-relative URL.
                string str3 = "logo!" + DateTime.Now.ToString("yyyyMMddHHmmss") + extension;
                string path = base.Server.MapPath("~/upfiles/images/");
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                fileupload.SaveAs(path + str3);
                return ("/upfiles/images/" + str3);
            }
            // With no acceptable upload, the caller's previous URL comes back unchanged.
            return oldefile;
        }
    }
}
