/*
 * Adds or edits one category of a module's category tree, with an optional logo image. The id and
 * module come from the query string when the page object is created; an empty module falls back to
 * "majshop". On first load the parent list is filled, and for an existing id the saved category
 * fills the form. On submit the form becomes a ClassInfo that is updated when id is positive and
 * created otherwise. The result then shows in the second view, and a script sends the browser back
 * to the list after two seconds.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Entity;
using Symevik.Common;
using Symevik.Core;
namespace Symevik.WebSite.manager.global
{
    public partial class edit_class : Symevik.Core.AdminPage
    {
        /// <summary>
        /// A new page object is created for each request, so this reads the current query string; a
        /// missing or non-numeric id gives 0, which means "create".
        /// </summary>
        private int id = SYMEVIKRequest.GetInt("id",0);
        private string module = SYMEVIKRequest.GetString("module");
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included, so the click handlers also see the
            // default module.
            if (module == string.Empty)
            {
                module = "majshop";
            }
            if (!Page.IsPostBack)
            {
                // The parent list is filled before the saved parent is looked for in it, so this
                // call must come first.
                ParentIdbind();
                if (SYMEVIKRequest.GetInt("id", 0) > 0)
                {
                    ClassInfo info = ClassCenter.GetClassById(id,module);
                    // An unknown id for this module sends the user back to the category list for
                    // the same module.
                    if (info == null)
                    {
                        Response.Redirect("admin_class.aspx?module="+module);
                        return;
                    }
                    // Only the first matching entry is selected; if the saved parent is not in the
                    // list, the entry selection left by ParentIdbind stays in place.
                    foreach(ListItem li in classdpl.Items)
                    {
                        if(li.Value==info.ParentId.ToString())
                        {
                            li.Selected=true;
                            break;
                        }
                    }
                    classnametb.Text = info.ClassName;
                    // The logo image stays hidden unless a logo URL is stored, and its ImageUrl is
                    // what UpLoadImage falls back to on save.
                    if (info.Logo != string.Empty)
                    {
                        logo.ImageUrl = info.Logo;
                        logo.Visible = true;
                    }
                    // Relabels the submit button to "update" so an edit can be told apart from an
                    // add.
                    addbtn.Text = "更新";
                }
            }
        }

        /// <summary>
        /// 分类树
        /// </summary>
        private void ParentIdbind()
        {
            // Rebuilds the parent list for the current module from scratch, so calling it again
            // does not duplicate entries.
            IList<BaseClass> list=ClassCenter.GetAllClassForList(module);
            classdpl.Items.Clear();
            // Value "0" stands for a top-level category; Utils.StrToInt turns it into ParentId 0
            // on save.
            classdpl.Items.Add(new ListItem("作为一级分类","0"));
            foreach (BaseClass entity in list)
            {
                classdpl.Items.Add(new ListItem(entity.ItemName,entity.ItemValue));
            }
            classdpl.ClearSelection();
        }
        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                ClassInfo info = new ClassInfo();
                info.Children = string.Empty;
                info.ClassName = classnametb.Text.Trim();
                info.ParentId = Utils.StrToInt(classdpl.SelectedValue,0);
                // The parent path is looked up from the chosen parent id, with 0 passed for a
                // top-level category.
                info.ParentPath = ClassCenter.GetParentPath(Utils.StrToInt(classdpl.SelectedValue,0),module);
                // Keeps the current logo URL unless a new image file was uploaded.
                info.Logo = UpLoadImage(logoUp,logo.ImageUrl);
                // Depth, LastIs, Sign, SortId, SubCount and Message are always sent as fixed
                // values from this form.
                info.Depth = 0;
                info.LastIs = true;
                info.Module = module;
                info.Sign = "";
                info.SortId = 0;
                info.SubCount = 0;
                info.ClassId = id;
                info.Message = "";
                ClassCenter CC = new ClassCenter();
                // HttpUtility.UrlEncode leaves apostrophes as they are, so they become %27 here.
                // Otherwise a module value inside the single-quoted JavaScript string below could
                // end that string.
                string encodedModule = HttpUtility.UrlEncode(module).Replace("'", "%27");
                // id is positive only when the page was opened for an existing category.
                if (info.ClassId > 0)
                {
                    
                    CC.UpdateClass(info);
                    OperateInfo1.SetInfo("", "分类信息已成功更新，现在将返回用户管理页面！<br/>如果长时间没有响应，请<a href=\"admin_class.aspx?module=" + encodedModule + "\">点此直接返回</a>。");
                }
                else
                {
                    // Only a positive return from CreateClass counts as a successful add.
                    if (CC.CreateClass(info) > 0)
                        OperateInfo1.SetInfo("", "分类信息已添加，现在将返回页面！<br/>如果长时间没有响应，请<a href=\"admin_class.aspx?module=" + encodedModule + "\">点此直接返回</a>。");
                    else
                        OperateInfo1.SetInfo("", "分类信息添加失败，现在将返回页面！<br/>如果长时间没有响应，请<a href=\"admin_class.aspx?module=" + encodedModule + "\">点此直接返回</a>。");
                }
                // Switches to the second view, which shows the message set in OperateInfo1.
                MultiView1.ActiveViewIndex = 1;
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_class.aspx?module=" + encodedModule + "'\",2000);</script>");
            }
        }

        /// <summary>
        /// Returns the site-relative URL of a newly saved image, or oldefile when no file was
        /// posted or the name does not pass Utils.IsImgFilename.
        /// </summary>
        private string UpLoadImage(FileUpload fileupload, string oldefile)
        {
            // GetFileName drops any client-side folder from the posted name; it is empty when no
            // file was chosen.
            string filename=System.IO.Path.GetFileName(fileupload.FileName);
            if (filename != string.Empty)
            {
                if (Utils.IsImgFilename(filename))
                {
                    string extension = System.IO.Path.GetExtension(filename);
                    // The stored name is built from the current time, down to the second, plus the
                    // original extension, so the client's file name is not kept.
                    string newfilename = (System.DateTime.Now.ToString("yyyyyMMddHHmmss")) + extension;
                    string path=Server.MapPath("~/upfiles/images/");
                    // Creates the upload folder the first time it is needed.
                    if (!System.IO.Directory.Exists(path))
                    {
                        System.IO.Directory.CreateDirectory(path);
                    }
                    fileupload.SaveAs(path+newfilename);
                    return "/upfiles/images/" + newfilename;
                }
                else
                {
                    return oldefile;
                }
            }
            else
            {
                return oldefile;
            }
        }
        protected void backbtn_Click(object sender, EventArgs e)
        {
            // Goes back to the list for the same module without saving anything.
            Response.Redirect("admin_class.aspx?module="+module);
        }
    }
}
