/*
 * Adds or edits one focus ad. With a positive id in the query string, the form is filled from the
 * stored ad; otherwise it starts blank. On save, an uploaded JPEG is stored in a per-user folder
 * together with a thumbnail. The image path travels in the OldImg hidden field, so an edit without
 * a new upload keeps the old image. The ad is then updated or created, the result is shown in the
 * second view, and a script sends the browser back to admin_focus.aspx after two seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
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
using System.IO;

namespace Symevik.WebSite.manager.advert
{
    public partial class edit_focus : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The lists are filled before the ad is read so that its category and city can be
                // selected in them.
                CityLoad();
                CategoryLoad();
                if (SYMEVIKRequest.GetInt("id", 0) > 0)
                {
                    FocusAd fd = Core.FocusAds.GetFocusAd(SYMEVIKRequest.GetInt("id", 0));
                    if (fd == null)
                    {
                        // An unknown id goes back to the list page instead of showing an empty
                        // form.
                        Response.Redirect("admin_focus.aspx");
                        return;
                    }
                    // Keeps the current image path so that saving without a new file reuses it.
                    OldImg.Value = fd.ImgUrl;
                    // Turning off the required-file validator lets an edit pass validation without
                    // a new upload.
                    NeedImg.Enabled = false;
                    HitInfo.Text = "当前焦点图为：<img src=\"" + Symevik.Core.ShopUtils.GetRealImageUrl(fd.ImgUrl) + "\" width=\"140px\" height=\"86px\" alt=\"\"/>如果不更改，请不要选择浏览来选择新图片文件...";
                    linkurltb.Text = fd.LinkUrl;
                    sortidtb.Text = fd.SortId.ToString();

                    categorydpl.ClearSelection();
                    foreach (ListItem li in categorydpl.Items)
                    {
                        // Only the first item with a matching value is selected. If none matches,
                        // the list has no selection.
                        if (li.Value == fd.CategoryId.ToString())
                        {
                            li.Selected = true;
                            break;
                        }
                    }

                    citydpl.ClearSelection();
                    foreach (ListItem li in citydpl.Items)
                    {
                        if (li.Value == fd.CityId.ToString())
                        {
                            li.Selected = true;
                            break;
                        }
                    }
                    titletb.Text = fd.Title;
                    desctb.Text = fd.Description;
                    thumbtb.Value = fd.Thumb;
                }

            }

        }
        private void CityLoad()
        {
            citydpl.Items.Clear();
            // 不限 with value 0 is the no-city choice and is saved as CityId 0.
            citydpl.Items.Add(new ListItem("不限", "0"));
            IList<BaseClass> list = AreaCenter.GetAreasForList();
            foreach (BaseClass area in list)
            {
                citydpl.Items.Add(new ListItem(area.ItemName, area.ItemValue));
            }

        }
        private void CategoryLoad()
        {
            categorydpl.Items.Clear();
            categorydpl.Items.Add(new ListItem("不限", "0"));
            IList<BaseClass> list = Category.GetAllCategoryForList("majcms");
            foreach (BaseClass cat in list)
            {
                categorydpl.Items.Add(new ListItem(cat.ItemName, cat.ItemValue));
            }
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                // Runs the upload first because it may replace OldImg and thumbtb before they are
                // copied into the ad.
                SaveFile();

                // Saves only if OldImg holds a path containing .jpg or .jpeg, in any case, after
                // the upload step. Otherwise the handler ends with no save and no message, so a
                // new ad needs an accepted upload.
                if (OldImg.Value != string.Empty && (OldImg.Value.ToLower().Contains(".jpg") || OldImg.Value.ToLower().Contains(".jpeg")))
                {
                    FocusAd ad = new FocusAd();
                    // The id from the query string chooses the path: above 0 updates that ad,
                    // while 0 or a missing id creates a new one.
                    ad.FocusId = SYMEVIKRequest.GetInt("id", 0);
                    ad.LinkUrl = linkurltb.Text.Trim();
                    ad.ImgUrl = OldImg.Value.Trim();
                    ad.SortId = Utils.StrToInt(sortidtb.Text.Trim(), 0);
                    ad.Description = desctb.Text.Trim();
                    ad.CategoryId = Utils.StrToInt(categorydpl.SelectedValue, 0);
                    ad.CityId = Utils.StrToInt(citydpl.SelectedValue, 0);
                    ad.Thumb = thumbtb.Value;
                    ad.Title = titletb.Text.Trim();

                    FocusAds fds = new FocusAds();
                    if (ad.FocusId > 0)
                    {
                        fds.UpdateFocusAd(ad);
                        OperateInfo1.SetInfo(string.Empty, "焦点图更新成功，现在将返回用户管理页面！<br/>如果长时间没有响应，请<a href=\"admin_focus.aspx\">点此直接返回</a>。");
                    }
                    else
                    {

                        // A result above 0 from CreateFocusAd counts as success.
                        if (fds.CreateFocusAd(ad) > 0)
                            OperateInfo1.SetInfo(string.Empty, "焦点图已添加成功，现在将返回用户管理页面！<br/>如果长时间没有响应，请<a href=\"admin_focus.aspx\">点此直接返回</a>。");
                        else
                            OperateInfo1.SetInfo(string.Empty, "焦点图添加失败，现在将返回用户管理页面！<br/>如果长时间没有响应，请<a href=\"admin_focus.aspx\">点此直接返回</a>。");
                    }
                    // Switches to the result view and also records index 1 in ViewState under v.
                    ViewState["v"] = MultiView1.ActiveViewIndex = 1;
                    // The redirect happens in the browser after 2000 ms so the message can be read
                    // first.
                    Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_focus.aspx'\",2000);</script>");
                }
            }

        }
        //上传图片
        private void SaveFile()
        {
            // Stores the posted file only if its extension is jpg or jpeg and its size passes the
            // limit. The extension is the text after the last dot, lowercased. A wrong type or
            // size writes an alert script that goes back in history. With no file chosen, nothing
            // happens and OldImg keeps its value.
            string filename = string.Empty;
            string fileExtension = string.Empty;

            string[] arrySuffix = new string[] { "jpg", "jpeg" };//允许上传扩展名的数组

            if (FileUpload1.PostedFile.FileName != "")
            {
                filename = FileUpload1.PostedFile.FileName;//路径
                fileExtension = filename.Substring(filename.LastIndexOf('.') + 1).ToString().ToLower();//扩展名

                if (arrySuffix.Contains(fileExtension))
                {
                    // Uses integer division: 1,049,599 bytes gives 1024 and passes, while
                    // 1,049,600 bytes gives 1025 and is refused.
                    if (FileUpload1.FileContent.Length / 1024 > 1024)
                    {
                        Response.Write("<script language='javascript'>alert('您上传的文件大小超出了1M限制！');history.back();</script>");
                        return;
                    }
                    try
                    {
                        // Files go into a folder named by username under ~/upfiles/focus/, created
                        // on first use.
                        string filePath = Server.MapPath("~/upfiles/focus/" + username);//文件上传到服务器上面的路径
                        if (!Directory.Exists(filePath))
                        {
                            Directory.CreateDirectory(filePath);
                        }
                        // The timestamp and !focus prefix separate uploads that have the same
                        // name. Path.GetFileName drops any folder part of the client's file name.
                        string newfilename = DateTime.Now.ToString("yyyyMMddhhmmss") + "!focus" + Path.GetFileName(filename);//文件保存到服务器上面的名字     
                        FileUpload1.PostedFile.SaveAs(filePath + "/" + newfilename);
                        // OldImg and thumbtb now hold site-relative URLs of the new files, which
                        // addbtn_Click stores on the ad.
                        OldImg.Value = "/upfiles/focus/" + username + "/" + newfilename;
                        // The thumbnail is saved beside the original with a thumb! prefix, using
                        // the fixed arguments 627, 356 and Cut.
                        ShopUtils.MakeThumbPhoto(filePath + "/" + newfilename, filePath + "/thumb!" + newfilename, 627, 356, "Cut");
                        thumbtb.Value = "/upfiles/focus/" + username + "/thumb!" + newfilename;

                    }
                    catch (Exception ex)
                    {
                        Response.Write(ex.ToString());
                    }
                }
                else
                {
                    Response.Write("<script language='javascript'>alert('文件类型不符，请选择JPG,JPEG文件上传！');history.back();</script>");
                }
            }
        }

        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_focus.aspx");
        }
    }
}
