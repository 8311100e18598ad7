/*
 * Creates or edits a help category in the majhelp module. When the id query value is positive,
 * Page_Load copies that category into the form, and it returns to the list when none is found.
 * addbtn_Click builds a full CategoryInfo from the form plus fixed defaults, then creates it when
 * the id is 0 or updates it otherwise. It then refreshes the cached category XML and switches to
 * the message view before a timed redirect. UpLoadImage supplies the logo path, keeping the
 * earlier one when no image is uploaded.
 */
namespace Symevik.WebSite.manager.help
{
    using FredCK.FCKeditorV2;
    using Symevik.Cache;
    using Symevik.Common;
    using Symevik.Config;
    using Symevik.Core;
    using Symevik.Entity;
    using System;
    using System.IO;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class edit_category : AdminPage
    {
        protected FCKeditor messagetb;
        protected Symevik.Control.Button addbtn;
        protected Symevik.Control.Button backbtn;
        protected CheckBoxList displaycb;
        private BaseConfigInfo bconfig = BaseConfigs.GetBaseConfig();
        protected Symevik.Control.TextBox categoryNametb;
        protected Symevik.Control.TextBox descriptiontb;
        protected FileUpload channelLogoUp;
        protected HtmlForm form1;
        protected Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
        protected HtmlHead Head1;
        /// <summary>
        /// Preview of the saved logo. Its ImageUrl, set in Page_Load, is also the fallback that
        /// UpLoadImage returns when no new image arrives.
        /// </summary>
        protected Image channelLogo;
        protected MultiView MultiView1;
        protected Symevik.Control.TextBox Linkurltb;
        protected Symevik.Control.TextBox titletb;
        protected View View1;
        protected View View2;

        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (base.Page.IsValid)
            {
                CategoryInfo newCategoryInfo = new CategoryInfo();
                // An id of 0 (no id query value) means create; a positive id updates that
                // category.
                newCategoryInfo.CategoryId = SYMEVIKRequest.GetInt("id", 0);
                newCategoryInfo.CategoryName = this.categoryNametb.Text.Trim();
                newCategoryInfo.ShortName = "";
                newCategoryInfo.Title = this.titletb.Text.Trim();
                newCategoryInfo.LinkUrl = this.Linkurltb.Text.Trim();
                newCategoryInfo.CType = 0;
                newCategoryInfo.ModelId = 0;
                // The four display check boxes map by position: 0 side, 1 bottom, 2 parent, 3 new
                // window. Page_Load sets them using the same positions.
                newCategoryInfo.NewWin = this.displaycb.Items[3].Selected;
                newCategoryInfo.PicList = string.Empty;
                newCategoryInfo.Domain = string.Empty;
                // Every category saved here is top level (ParentId 0, Depth 0) with empty
                // templates, ads and permissions; only the form-backed fields carry input.
                newCategoryInfo.ParentId = 0;
                newCategoryInfo.ParentPath = "";
                newCategoryInfo.ParentDir = string.Empty;
                newCategoryInfo.StaticPath = "";
                newCategoryInfo.RootType = 0;
                newCategoryInfo.SubCount = 0;
                newCategoryInfo.Children = "";
                newCategoryInfo.Depth = 0;
                newCategoryInfo.MultiSite = false;
                newCategoryInfo.ChannelTemplate = string.Empty;
                newCategoryInfo.ListTemplate = string.Empty;
                newCategoryInfo.CntTemplate = string.Empty;
                newCategoryInfo.ArticleRegular = string.Empty;
                newCategoryInfo.ListRegular = string.Empty;
                newCategoryInfo.LastIs = true;
                newCategoryInfo.Sign = "";
                newCategoryInfo.Description = this.descriptiontb.Text.Trim();
                newCategoryInfo.MetaKey = "";
                newCategoryInfo.MetaDesc = "";
                newCategoryInfo.PageSize = 12;
                newCategoryInfo.DisplayInTop = true;
                newCategoryInfo.DisplayInSide = this.displaycb.Items[0].Selected;
                newCategoryInfo.DisplayInBottom = this.displaycb.Items[1].Selected;
                newCategoryInfo.DisplayInParent = this.displaycb.Items[2].Selected;
                newCategoryInfo.DiscplayInNav = true;
                newCategoryInfo.CntNewWin = false;
                newCategoryInfo.RelateType = 0;
                newCategoryInfo.RelationIds = string.Empty;
                newCategoryInfo.Disabled = false;
                newCategoryInfo.AllowPost = true;
                // Keeps the current logo URL unless an image file was posted in this request.
                newCategoryInfo.ChannelLogo = this.UpLoadImage(this.channelLogoUp, this.channelLogo.ImageUrl);
                newCategoryInfo.SortId = 0;
                newCategoryInfo.SideAd = "";
                newCategoryInfo.TopAd = "";
                newCategoryInfo.BottomAd = "";
                newCategoryInfo.BeforeAd = "";
                newCategoryInfo.AfterAd = "";
                newCategoryInfo.CntTopAd = "";
                newCategoryInfo.CntBottomAd = "";
                newCategoryInfo.CntSideAd = "";
                newCategoryInfo.CntBeforeAd = "";
                newCategoryInfo.CntAfterAd = "";
                newCategoryInfo.CntAd = "";
                newCategoryInfo.ListStyle = 0;
                newCategoryInfo.PostCredits = "";
                newCategoryInfo.ReplyCredits = "";
                newCategoryInfo.ViewPerm = "";
                newCategoryInfo.PostPerm = "";
                newCategoryInfo.ReplyPerm = "";
                newCategoryInfo.NeedCheckPerm = "";
                newCategoryInfo.EditPerm = "";
                newCategoryInfo.AutoNeedCheckPerm = "";
                newCategoryInfo.ReplyNeedCheck = "";
                newCategoryInfo.Subcount = 0;
                newCategoryInfo.Percents = 0;
                // Message is HTML-encoded for storage and decoded in Page_Load when the editor is
                // refilled.
                newCategoryInfo.Message = base.Server.HtmlEncode(this.messagetb.Value);
                newCategoryInfo.DisplayInRelate = false;
                newCategoryInfo.GoodsType = 0;
                // Module marks the record as help data; the list pages and GetCategoryById look it
                // up by the same majhelp name.
                newCategoryInfo.Module = "majhelp";
                CategoryInfo categroyInfo = newCategoryInfo;
                Category category2 = new Category();
                if (categroyInfo.CategoryId == 0)
                {
                    // The value CreateCategory returns becomes the id, and the success message is
                    // set only when it is positive.
                    categroyInfo.CategoryId = category2.CreateCategory(categroyInfo);
                    if (categroyInfo.CategoryId > 0)
                    {
                        this.OperateInfo1.SetInfo("", "分类<b>" + categroyInfo.CategoryName + "</b>已成功添加，现在将返回分类管理页面！<br/>如果长时间没有响应，请<a href=\"admin_category.aspx\">点此直接返回</a>。");
                    }
                }
                else
                {
                    category2.UpdateCategory(categroyInfo);
                    this.OperateInfo1.SetInfo("", "分类<b>" + categroyInfo.CategoryName + "</b>已成功更新，现在将返回分类管理页面！<br/>如果长时间没有响应，请<a href=\"admin_category.aspx\">点此直接返回</a>。");
                }
                // The cached category.xml is refreshed after either branch so readers of that
                // cache see the change.
                SymevikXmlCache.RefreshCache("category.xml");
                // Sets the MultiView to view index 1 and stores the same value in ViewState under
                // v.
                this.ViewState["v"] = this.MultiView1.ActiveViewIndex = 1;
                base.Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_category.aspx'\",2000);</script>");
            }
        }

        protected void backbtn_Click(object sender, EventArgs e)
        {
            base.Response.Redirect("admin_category.aspx");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                if (SYMEVIKRequest.GetInt("id", 0) > 0)
                {
                    CategoryInfo categoryById = Category.GetCategoryById(SYMEVIKRequest.GetInt("id", 0), "majhelp");
                    if (categoryById == null)
                    {
                        // An id with no matching majhelp category returns the browser to the list.
                        base.Response.Redirect("admin_category.aspx");
                    }
                    else
                    {
                        this.categoryNametb.Text = categoryById.CategoryName;
                        this.titletb.Text = categoryById.Title;
                        this.Linkurltb.Text = categoryById.LinkUrl;
                        this.displaycb.ClearSelection();
                        this.displaycb.Items[0].Selected = categoryById.DisplayInSide;
                        this.displaycb.Items[1].Selected = categoryById.DisplayInBottom;
                        this.displaycb.Items[2].Selected = categoryById.DisplayInParent;
                        this.displaycb.Items[3].Selected = categoryById.NewWin;
                        this.messagetb.Value = base.Server.HtmlDecode(categoryById.Message);
                        this.descriptiontb.Text = categoryById.Description;
                        // A non-empty saved logo is shown, and its URL is kept in the image
                        // control for UpLoadImage to fall back on.
                        if (categoryById.ChannelLogo != string.Empty)
                        {
                            this.channelLogo.ImageUrl = categoryById.ChannelLogo;
                            this.channelLogo.Visible = true;
                        }
                    }
                }
                // Evaluates the page's data-binding expressions in both create and edit mode.
                this.DataBind();
            }
        }

        /// <summary>
        /// Saves a posted image under ~/upfiles/images and returns its site-relative URL. The name
        /// is the current time to the second plus the original extension; for example, photo.jpg
        /// becomes a 14-digit yyyyMMddHHmmss stamp followed by .jpg. With no file, or a name that
        /// IsImgFilename rejects, it returns oldefile unchanged.
        /// </summary>
        private string UpLoadImage(FileUpload fileupload, string oldefile)
        {
            // Path.GetFileName keeps only the last segment of the posted name, dropping any
            // directory parts sent by the client.
            string fileName = Path.GetFileName(fileupload.FileName);
            if ((fileName != string.Empty) && Utils.IsImgFilename(fileName))
            {
                DateTime now = DateTime.Now;
                string str2 = Path.GetExtension(fileName);
                string filename = now.ToString("yyyyMMddHHmmss") + str2;
                string path = base.Server.MapPath("~/upfiles/images/");
                // The folder is created on first use so SaveAs has a target.
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                fileupload.SaveAs(path + filename);
                return ("/upfiles/images/" + filename);
            }
            return oldefile;
        }
    }
}
