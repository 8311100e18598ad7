/*
 * Handles the admin form that creates or edits one link record. On the first request it fills the
 * category dropdown and, when the id request value is positive, loads that link and copies its
 * fields into the controls. If the link is not found, it redirects to the link list. Submitting
 * builds a LinkInfo from the controls, then updates when the id is positive and creates otherwise.
 * It shows the outcome in the second view and writes a script that returns to the list after two
 * seconds. The link-type radio list controls which form rows are visible through SetColumn, which
 * runs on first load and on every change of that list.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;


namespace Symevik.WebSite.manager.advert
{
    public class edit_link : AdminPage
    {
        #region 内部控件
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.WebControls.MultiView MultiView1;
        protected System.Web.UI.WebControls.View View1;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected Symevik.Control.DropDownList typedpl;
        protected System.Web.UI.WebControls.RadioButtonList linktypecb;
        protected System.Web.UI.HtmlControls.HtmlTableRow txtTR;
        protected Symevik.Control.TextBox linknametb;
        protected System.Web.UI.HtmlControls.HtmlTableRow logoTR;
        protected System.Web.UI.WebControls.Image logoImg;
        protected System.Web.UI.WebControls.FileUpload logoUp;
        protected Symevik.Control.TextBox linkurltb;
        protected Symevik.Control.TextBox desctb;
        protected Symevik.Control.TextBox nametb;
        protected Symevik.Control.TextBox qqtb;
        protected Symevik.Control.TextBox connectstb;
        protected Symevik.Control.TextBox sortidtb;
        protected System.Web.UI.WebControls.RadioButtonList indefaulttb;
        protected System.Web.UI.WebControls.RadioButtonList passedrb;
        protected Symevik.Control.Button addbtn;
        protected Symevik.Control.Button backbtn;
        protected System.Web.UI.WebControls.View View2;
        protected Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            // Controls are filled only on the first request, because on postbacks they keep their
            // posted values and refilling them would discard the user's edits.
            if (!IsPostBack)
            {
                // This must run before the record is loaded, because the category lookup with
                // FindByValue further down searches the items added here.
                LoadType();
                //编辑
                if (SYMEVIKRequest.GetInt("id", 0) > 0)
                {
                    LinkInfo fp = AdvertLinks.GetLinkById(SYMEVIKRequest.GetInt("id", 0));
                    if (fp == null)
                    {
                        Response.Redirect("admin_link.aspx");
                        return;
                    }
                    linktypecb.ClearSelection();
                    // The numeric link type is used directly as an item index. The radio items
                    // must therefore stay in the same order as the type numbers; for example, type
                    // 2 selects the third item. A type beyond the item count throws
                    // ArgumentOutOfRangeException.
                    linktypecb.Items[(int)fp.LinkType].Selected = true;
                    linknametb.Text = fp.LinkName;
                    linkurltb.Text = fp.LinkUrl;
                    desctb.Text = fp.Remark;
                    // An empty Logo hides the preview and leaves ImageUrl as it is. Image keeps
                    // ImageUrl across postbacks, and addbtn_Click passes it to UpLoadImage as the
                    // value to keep when no new file is chosen.
                    if (fp.Logo == string.Empty)
                    {
                        logoImg.Visible = false;
                    }
                    else
                    {
                        logoImg.Visible = true;
                        logoImg.ImageUrl = fp.Logo;
                    }
                    indefaulttb.ClearSelection();
                    // Item 0 stands for true and item 1 for false. addbtn_Click reads the flag
                    // back through Items[0].Selected, so this order must match the markup.
                    if (fp.InDefault)
                    {
                        indefaulttb.Items[0].Selected = true;
                    }
                    else
                    {
                        indefaulttb.Items[1].Selected = true;
                    }
                    passedrb.ClearSelection();
                    // Only Passed == 1 selects item 0, and saving writes back 1 or 0. A stored 2,
                    // for example, shows as item 1 and is saved as 0.
                    if (fp.Passed == 1)
                    {
                        passedrb.Items[0].Selected = true;
                    }
                    else
                    {
                        passedrb.Items[1].Selected = true;
                    }
                    qqtb.Text = fp.QQ;
                    nametb.Text = fp.Name;
                    sortidtb.Text = fp.SortId.ToString();
                    // When no item carries the stored TypeId, nothing is cleared, so the dropdown
                    // stays on its first entry, value "0", and saving writes TypeId 0.
                    ListItem typeItem = typedpl.Items.FindByValue(fp.TypeId.ToString());
                    if (typeItem != null)
                    {
                        typedpl.ClearSelection();
                        typeItem.Selected = true;
                    }
                    connectstb.Text = fp.Connects;
                    // The button caption switches to the update text only in edit mode; in create
                    // mode it keeps its markup caption.
                    addbtn.Text = "更新";
                }
                // Runs for new and existing links alike, so that row visibility matches whichever
                // type is currently selected.
                SetColumn();
            }
        }

        private void LoadType()
        {
            IList<LinkType> typeinfos = AdvertLinks.GetLinkType();
            typedpl.Items.Clear();
            // The value-"0" entry comes first, so it is the default selection and the value saved
            // when no category is chosen.
            typedpl.Items.Add(new ListItem("无分类", "0"));
            foreach (LinkType fti in typeinfos)
            {
                typedpl.Items.Add(new ListItem(fti.TypeName, fti.TypeId.ToString()));
            }
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            //服务器端验证
            if (Page.IsValid)
            {
                // LinkId comes from the request id, so 0 means a new link. LinkType takes the
                // selected index, which is -1 when nothing is selected. Logo is either the newly
                // uploaded file or the current preview URL.
                LinkInfo fpinfo = new LinkInfo
                {
                    AddUser = this.userid,
                    AddTime = DateTime.Now,
                    Connects = connectstb.Text.Trim(),
                    Hits = 0,
                    InDefault = indefaulttb.Items[0].Selected,
                    LinkId = SYMEVIKRequest.GetInt("id", 0),
                    LinkName = linknametb.Text.Trim(),
                    LinkType = linktypecb.SelectedIndex,
                    Logo = UpLoadImage(logoUp, logoImg.ImageUrl),
                    LinkUrl = linkurltb.Text.Trim(),
                    Name = nametb.Text.Trim(),
                    Passed = passedrb.Items[0].Selected ? 1 : 0,
                    QQ = qqtb.Text.Trim(),
                    Remark = desctb.Text.Trim(),
                    SortId = Utils.StrToInt(sortidtb.Text.Trim(), 0),
                    Style = string.Empty,
                    TypeId = Utils.StrToInt(typedpl.SelectedValue, 0),
                    AreaId = 0
                };
                AdvertLinks acc = new AdvertLinks();
                // The branch follows the same id that was put into LinkId. The result of
                // UpdateLink is not checked, so this path shows only the success message.
                if (fpinfo.LinkId > 0)
                {
                    acc.UpdateLink(fpinfo);
                    OperateInfo1.SetInfo(string.Empty, string.Format("链接信息已成功更新，现在将返回模型管理页面！<br/>如果长时间没有响应，请<a href=\"admin_link.aspx\">点此直接返回</a>。"));
                }
                else if (acc.CreateLink(fpinfo) > 0)
                {
                    OperateInfo1.SetInfo(string.Empty, "链接信息已成功添加，现在将返回模型管理页面！<br/>如果长时间没有响应，请<a href=\"admin_link.aspx\">点此直接返回</a>。");
                }
                else
                {
                    OperateInfo1.SetInfo(string.Empty, "链接信息添加失败，现在将返回模型管理页面！<br/>如果长时间没有响应，请<a href=\"admin_link.aspx\">点此直接返回</a>。");
                }
                // The chained assignment switches to View2, the message view, and stores that same
                // index 1 under the "v" view-state key.
                ViewState["v"] = MultiView1.ActiveViewIndex = 1;
                // Response.Write emits the script ahead of the page markup. The browser then
                // navigates back to the list after 2000 ms.
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_link.aspx'\",2000);</script>");
            }
        }

        /// <summary>
        /// 上传新图片，未上传时保留原图
        /// </summary>
        /// <param name="fileupload"></param>
        /// <param name="oldefile"></param>
        /// <returns></returns>
        private string UpLoadImage(FileUpload fileupload, string oldefile)
        {
            // GetFileName strips any client-side folder from the posted name. The result is empty
            // when no file was chosen.
            string filename= System.IO.Path.GetFileName(fileupload.FileName);
            // A file is saved only when a name is present and Utils.IsImgFilename accepts it.
            // Every other case returns the old URL unchanged.
            if (filename != string.Empty && Utils.IsImgFilename(filename))
            {
                string extension = System.IO.Path.GetExtension(filename);
                Random rnd = new Random();
                // Builds a new name from a formatted timestamp, "!", a random number from 0 to
                // 999999998, and the original extension. For example, an upload named a.png keeps
                // ".png".
                string newFilename = DateTime.Now.ToString("yyyyMMddhhss") + "!" + rnd.Next(999999999) + extension;
                string serverpath = Server.MapPath("~/upfiles/images/");
                // Creates the physical upload folder when it is missing, because SaveAs throws if
                // the target directory does not exist.
                if (!System.IO.Directory.Exists(serverpath))
                {
                    System.IO.Directory.CreateDirectory(serverpath);
                }

                fileupload.SaveAs(serverpath + newFilename);
                // Returns a site-relative URL, which is stored as Logo and later used as the
                // preview ImageUrl.
                return "/upfiles/images/" + newFilename;
            }
            else
            {
                return oldefile;
            }
        }

        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_link.aspx");
        }
        protected void linktypecb_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reapplies row visibility for the newly chosen link type.
            SetColumn();
        }

        /// <summary>
        /// 根据链接分类的不同，分配不同的分类字段
        /// </summary>
        private void SetColumn()
        {
            // Index 1 hides the logo row. Index 2 and every other index, including 0 and -1, show
            // both rows. All three branches set the same CanBeNull value on the name box.
            if (linktypecb.SelectedIndex == 1)
            {
                logoTR.Visible = false;
                txtTR.Visible = true;
                linknametb.CanBeNull = "必填";
            }
            else if (linktypecb.SelectedIndex == 2)
            {
                txtTR.Visible = true;
                logoTR.Visible = true;
                linknametb.CanBeNull = "必填";
            }
            else
            {
                txtTR.Visible = logoTR.Visible = true;
                linknametb.CanBeNull = "必填";
            }
        }



    }
}
