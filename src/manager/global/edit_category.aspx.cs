/*
 * Adds and edits a category in the "majcms" set, along with the per-role admin privileges tied to
 * it. On the first request, Page_Load fills the parent and model lists and, when the query string
 * carries a positive id, copies that category into the form. addbtn_Click checks the static path,
 * the parent and the ancestry, and builds a CategoryInfo from the controls. It then creates or
 * updates the category and writes seven kinds of role privilege from comma-separated hidden
 * fields. Last, it refreshes the cached category XML, shows the result view and sends the browser
 * back to the list after 2000 ms. categoryTypeiddpl_SelectedIndexChanged keeps the posting and
 * model controls in step with the chosen category type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.Linq;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Config;
using Symevik.Common;
using Symevik.Cache;
using Symevik.Control;

namespace Symevik.WebSite.manager.global
{
    public partial class edit_category : Symevik.Core.AdminPage
    {
        /// <summary>
        /// 奇偶行选项卡标识，如值0为奇数行，1为偶数行
        /// </summary>
        protected int Hang = 0;
        /// <summary>
        /// 奇偶行选项卡标识，如值0为奇数行，1为偶数行
        /// </summary>
        protected int AHang = 0;

        /// <summary>
        /// Base site configuration, read once when each page instance is created.
        /// </summary>
        private BaseConfigInfo bconfig = BaseConfigs.GetBaseConfig();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first GET; on postback the controls keep their posted and
            // view-state values, and refilling them here would overwrite what the user entered.
            if (!IsPostBack)
            {
                // Both lists must be filled before the loops below select items by value;
                // otherwise the parent and model would find nothing to match.
                ParentIdbind();
                InitalModel();
                // The id comes from the query string and defaults to 0, so a missing or
                // non-numeric id opens the form in add mode.
                if (SYMEVIKRequest.GetInt("id", 0) > 0)
                {
                    if (SYMEVIKRequest.GetInt("id", 0) == 1)
                    {
                        // Category 1 gets an optional static path. The type check below does the
                        // same for type index 2.
                        staticpathtb.CanBeNull = "可为空";
                    }
                    CategoryInfo categoryinfo = Category.GetCategoryById(SYMEVIKRequest.GetInt("id", 0), "majcms");
                    if (categoryinfo == null)
                    {
                        // An unknown id sends the user back to the category list instead of
                        // showing an empty edit form.
                        Response.Redirect("admin_category.aspx");
                    }
                    else
                    {
                        // Matches the stored ParentId against list values. A ParentId of 0 picks
                        // the "top level" entry added first by ParentIdbind.
                        catelistdpl.ClearSelection();
                        foreach (ListItem item in catelistdpl.Items)
                        {
                            if (item.Value == categoryinfo.ParentId.ToString())
                            {
                                item.Selected = true;
                                break;
                            }
                        }
                        this.categoryNametb.Text = categoryinfo.CategoryName;
                        this.shortNametb.Text = categoryinfo.ShortName;
                        this.titletb.Text = categoryinfo.Title;
                        this.Linkurltb.Text = categoryinfo.LinkUrl;
                        this.categoryTypeiddpl.ClearSelection();
                        // CType is used directly as the radio item index, so stored types must
                        // stay within the item count of categoryTypeiddpl. addbtn_Click saves
                        // SelectedIndex back into CType, which keeps the two sides in step.
                        this.categoryTypeiddpl.Items[categoryinfo.CType].Selected = true;
                        if (categoryinfo.CType == 2)
                        {
                            staticpathtb.CanBeNull = "可为空";
                        }
                        this.cntModeldpl.ClearSelection();
                        foreach (ListItem item in cntModeldpl.Items)
                        {
                            if (item.Value == categoryinfo.ModelId.ToString())
                            {
                                item.Selected = true;
                                break;
                            }
                        }
                        this.displaycb.ClearSelection();
                        // The checkbox items are positional: 0 top, 1 side, 2 bottom, 3 parent, 4
                        // nav, 5 relate, 6 new window. addbtn_Click reads the same indexes, so
                        // reordering items in the markup would swap these flags.
                        this.displaycb.Items[0].Selected = categoryinfo.DisplayInTop;
                        this.displaycb.Items[1].Selected = categoryinfo.DisplayInSide;
                        this.displaycb.Items[2].Selected = categoryinfo.DisplayInBottom;
                        this.displaycb.Items[3].Selected = categoryinfo.DisplayInParent;
                        this.displaycb.Items[4].Selected = categoryinfo.DiscplayInNav;
                        this.displaycb.Items[5].Selected = categoryinfo.DisplayInRelate;
                        this.displaycb.Items[6].Selected = categoryinfo.NewWin;
                        this.staticpathtb.Text = categoryinfo.StaticPath;
                        this.descriptiontb.Text = categoryinfo.Description;
                        this.metakeytb.Text = categoryinfo.MetaKey;
                        this.metadesctb.Text = categoryinfo.MetaDesc;
                        this.pagesizetb.Text = categoryinfo.PageSize.ToString();
                        this.cntnewwincb.Checked = categoryinfo.CntNewWin;
                        this.Enablecb.Checked = !categoryinfo.Disabled;
                        this.allowPostcb.ClearSelection();
                        // Item 0 of allowPostcb means posting is allowed and item 1 means it is
                        // not. The save side reads only item 0 to decide.
                        if (categoryinfo.AllowPost)
                        {
                            this.allowPostcb.Items[0].Selected = true;
                        }
                        else
                        {
                            this.allowPostcb.Items[1].Selected = true;
                        }
                        this.channellogotb.Text = categoryinfo.ChannelLogo;
                        // The ad and message HTML is stored HTML-encoded by addbtn_Click, so it is
                        // decoded here before it goes back into the editors.
                        sideadtb.Value = Server.HtmlDecode(categoryinfo.SideAd);
                        topadtb.Value = Server.HtmlDecode(categoryinfo.TopAd);
                        bottomadtb.Value = Server.HtmlDecode(categoryinfo.BottomAd);
                        beforeadtb.Value = Server.HtmlDecode(categoryinfo.BeforeAd);
                        afteradtb.Value = Server.HtmlDecode(categoryinfo.AfterAd);
                        CntTopAdtb.Value = Server.HtmlDecode(categoryinfo.CntTopAd);
                        CntBottomAdtb.Value = Server.HtmlDecode(categoryinfo.CntBottomAd);
                        CntSideAdtb.Value = Server.HtmlDecode(categoryinfo.CntSideAd);
                        CntBeforeAdtb.Value = Server.HtmlDecode(categoryinfo.CntBeforeAd);
                        CntAfterAdtb.Value = Server.HtmlDecode(categoryinfo.CntAfterAd);
                        CntAdtb.Value = Server.HtmlDecode(categoryinfo.CntAd);

                        liststyedpl.ClearSelection();
                        // Like CType, ListStyle is an item index and is saved back from
                        // SelectedIndex.
                        liststyedpl.Items[categoryinfo.ListStyle].Selected = true;
                        messagetb.Value = Server.HtmlDecode(categoryinfo.Message);
                    }
                }
                // Evaluates the data-binding expressions in the page markup once the controls hold
                // their values.
                this.Page.DataBind();
            }

        }

        /// <summary>
        /// 加载分类列表
        /// </summary>
        private void ParentIdbind()
        {
            // Builds the parent choices from the flat category list. Item text and value come from
            // each BaseClass entry.
            IList<BaseClass> catelist = Category.GetAllCategoryForList("majcms");
            catelistdpl.Items.Clear();
            // Value "0" stands for no parent. addbtn_Click looks up a parent only when the
            // selected value is above 0.
            catelistdpl.Items.Add(new ListItem("作为一级分类", "0"));
            foreach (BaseClass b in catelist)
            {
                catelistdpl.Items.Add(new ListItem(b.ItemName, b.ItemValue));
            }
        }

        /// <summary>
        /// 初始化模型列表
        /// </summary>
        private void InitalModel()
        {
            // The values 0, 1 and 2 are compared as strings against ModelId when an existing
            // category is loaded.
            cntModeldpl.Items.Clear();
            cntModeldpl.Items.Add(new ListItem("站点频道", "0"));
            cntModeldpl.Items.Add(new ListItem("新闻", "1"));
            cntModeldpl.Items.Add(new ListItem("产品", "2"));
        }

        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_category.aspx");
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            // Runs nothing unless every validator on the page passed.
            if (Page.IsValid)
            {
                // Each failed check writes its own alert script and clears this flag, so several
                // alerts can be written in one response and nothing is saved.
                bool check = true;
                // The static path must be unique only when adding (id 0) and when the type is not
                // index 2. It is trimmed and lower-cased exactly as it is stored below, so "News "
                // and "news" count as the same path.
                if ((SYMEVIKRequest.GetInt("id", 0) == 0) && (categoryTypeiddpl.SelectedIndex != 2) && (Category.GetCategoryId(this.staticpathtb.Text.Trim().ToLower(), "majcms") > 0))
                {
                    check = false;
                    this.Response.Write("<script language=\"javascript\">alert('指定的静态目录已存在，请输入其它名称后重试。');history.go(-1);</script>");
                }
                // A parent is looked up only when one was chosen; the "top level" value 0 skips
                // this block.
                if (Utils.StrToInt(catelistdpl.SelectedValue, 0) > 0)
                {
                    CategoryInfo ci = Category.GetCategoryById(Utils.StrToInt(catelistdpl.SelectedValue, 0), "majcms");
                    if (ci == null)
                    {
                        this.Response.Write("<script language=\"javascript\">alert('指定的父级分类不存在，请确认指定的分类是否已被删除，或刷新后重试。');history.go(-1);</script>");
                        check = false;
                    }
                    else
                    {
                        // ParentPath is a comma-separated list of ancestor ids. Example: the
                        // chosen parent has ParentPath "0,3,7" while category 3 is being edited,
                        // so "3" is found and the move is rejected because 3 would become its own
                        // descendant. In add mode the id defaults to -1, which such a path does
                        // not normally contain.
                        string[] lidlist = ci.ParentPath.Split(',');
                        if (lidlist.Contains(SYMEVIKRequest.GetInt("id", -1).ToString()))
                        {
                            this.Response.Write("<script language=\"javascript\">alert('对不起，分类不可以设置为自身子类的子类！');history.go(-1);</script>");
                            check = false;
                        }
                    }
                }
                // Catches a category picked as its own direct parent. That case is not covered
                // above, because a category's own ParentPath need not list itself.
                if ((Utils.StrToInt(catelistdpl.SelectedValue, 0) == SYMEVIKRequest.GetInt("id", 0)) && (Utils.StrToInt(catelistdpl.SelectedValue, 0) > 0))
                {
                    this.Response.Write("<script language=\"javascript\">alert('对不起，分类不可以设置为自身的子类！');history.go(-1);</script>");
                    check = false;
                }
                if (check)
                {
                    // Only fields backed by form controls come from the page. Templates, domain,
                    // pictures, credits, counters and sort order are set to empty or zero on both
                    // add and edit.
                    CategoryInfo cinfo = new CategoryInfo();
                    cinfo.CategoryId = SYMEVIKRequest.GetInt("id", 0);
                    cinfo.CategoryName = this.categoryNametb.Text.Trim();
                    cinfo.ShortName = this.shortNametb.Text.Trim();
                    cinfo.Title = this.titletb.Text.Trim();
                    cinfo.LinkUrl = this.Linkurltb.Text.Trim();
                    // CType and ListStyle are stored as the selected item index, matching how
                    // Page_Load restores them.
                    cinfo.CType = categoryTypeiddpl.SelectedIndex;
                    cinfo.ModelId = Utils.StrToInt(cntModeldpl.SelectedValue, 0);
                    cinfo.NewWin = this.displaycb.Items[6].Selected;
                    cinfo.PicList = string.Empty;
                    cinfo.Domain = string.Empty;
                    cinfo.ParentId = Utils.StrToInt(catelistdpl.SelectedValue, 0);
                    cinfo.ParentPath = "";
                    cinfo.ParentDir = string.Empty;
                    // Stored in the same trimmed, lower-cased form that the uniqueness check uses.
                    cinfo.StaticPath = this.staticpathtb.Text.Trim().ToLower();
                    cinfo.RootType = 0;
                    cinfo.SubCount = 0;
                    cinfo.Children = "";
                    cinfo.Depth = 0;
                    cinfo.MultiSite = false;
                    cinfo.ChannelTemplate = string.Empty;
                    cinfo.ListTemplate = string.Empty;
                    cinfo.CntTemplate = string.Empty;
                    cinfo.ArticleRegular = string.Empty;
                    cinfo.ListRegular = string.Empty;
                    cinfo.LastIs = true;
                    cinfo.Sign = "";
                    cinfo.Description = this.descriptiontb.Text.Trim();
                    cinfo.MetaKey = this.metakeytb.Text.Trim();
                    cinfo.MetaDesc = this.metadesctb.Text.Trim();
                    // A blank or non-numeric page size becomes 0.
                    cinfo.PageSize = Utils.StrToInt(this.pagesizetb.Text.Trim(), 0);
                    cinfo.DisplayInTop = this.displaycb.Items[0].Selected;
                    cinfo.DisplayInSide = this.displaycb.Items[1].Selected;
                    cinfo.DisplayInBottom = this.displaycb.Items[2].Selected;
                    cinfo.DisplayInParent = this.displaycb.Items[3].Selected;
                    cinfo.DiscplayInNav = this.displaycb.Items[4].Selected;
                    cinfo.CntNewWin = this.cntnewwincb.Checked;
                    cinfo.RelateType = 0;
                    cinfo.RelationIds = string.Empty;
                    cinfo.Disabled = !this.Enablecb.Checked;
                    cinfo.AllowPost = this.allowPostcb.Items[0].Selected;
                    cinfo.ChannelLogo = this.channellogotb.Text.Trim();
                    cinfo.SortId = 0;
                    // Editor HTML is HTML-encoded before storage, and Page_Load decodes it on the
                    // next edit.
                    cinfo.SideAd = Server.HtmlEncode(sideadtb.Value.Trim());
                    cinfo.TopAd = Server.HtmlEncode(topadtb.Value.Trim());
                    cinfo.BottomAd = Server.HtmlEncode(bottomadtb.Value.Trim());
                    cinfo.BeforeAd = Server.HtmlEncode(beforeadtb.Value.Trim());
                    cinfo.AfterAd = Server.HtmlEncode(afteradtb.Value.Trim());
                    cinfo.CntTopAd = Server.HtmlEncode(CntTopAdtb.Value.Trim());
                    cinfo.CntBottomAd = Server.HtmlEncode(CntBottomAdtb.Value.Trim());
                    cinfo.CntSideAd = Server.HtmlEncode(CntSideAdtb.Value.Trim());
                    cinfo.CntBeforeAd = Server.HtmlEncode(CntBeforeAdtb.Value.Trim());
                    cinfo.CntAfterAd = Server.HtmlEncode(CntAfterAdtb.Value.Trim());
                    cinfo.CntAd = Server.HtmlEncode(CntAdtb.Value.Trim());

                    cinfo.ListStyle = this.liststyedpl.SelectedIndex;
                    cinfo.PostCredits = "";
                    cinfo.ReplyCredits = "";
                    // The permission hidden fields are copied through as raw strings. The form
                    // code here never sets or checks them.
                    cinfo.ViewPerm = this.ViewPermtb.Value;
                    cinfo.PostPerm = this.PostPermtb.Value;
                    cinfo.ReplyPerm = this.ReplyPermtb.Value;
                    cinfo.NeedCheckPerm = this.NeedCheckPermtb.Value;
                    cinfo.EditPerm = this.EditPermtb.Value;
                    cinfo.AutoNeedCheckPerm = this.AutoNeedCheckPermtb.Value;
                    cinfo.ReplyNeedCheck = this.ReplyNeedChecktb.Value;
                    cinfo.Subcount = 0;
                    cinfo.Percents = 0;
                    cinfo.Message = Server.HtmlEncode(messagetb.Value.Trim());
                    cinfo.DisplayInRelate = this.displaycb.Items[5].Selected;
                    CategoryInfo catetmp = cinfo;
                    Category cbll = new Category();
                    // An id of 0 means add mode. Any positive id is an update of an existing row.
                    if (catetmp.CategoryId == 0)
                    {

                        // The id returned by CreateCategory is written back so that the privilege
                        // rows below point at the new category. The success message appears only
                        // when that id is positive.
                        catetmp.CategoryId = cbll.CreateCategory(catetmp);
                        if (catetmp.CategoryId > 0)
                        {
                            OperateInfo1.SetInfo("", "频道<b>" + catetmp.CategoryName + "</b>已成功添加，现在将返回频道管理页面！<br/>如果长时间没有响应，请"
                                                     + "<a href=\"admin_category.aspx\">点此直接返回</a>。");
                        }
                    }
                    else
                    {
                        // Besides the full update, model and type are written by their own calls
                        // with the "majcms" set name.
                        cbll.UpdateCategory(catetmp);
                        cbll.UpdateCategoryMode(catetmp.CategoryId, catetmp.ModelId, "majcms");
                        cbll.UpdateCategoryCType(catetmp.CategoryId, catetmp.CType, "majcms");
                        OperateInfo1.SetInfo("", "频道<b>" + catetmp.CategoryName + "</b>已成功更新，现在将返回频道管理页面！<br/>如果长时间没有响应，请"
                                                 + "<a href=\"admin_category.aspx\">点此直接返回</a>。");
                    }

                    //增加权限管理
                    Admins ad = new Admins();
                    // Each admin*tb field holds comma-separated role ids. Example: "2,5," gives
                    // roles 2 and 5; the trailing empty entry and any "0" are skipped. A
                    // non-numeric entry becomes role 0 through StrToInt.
                    if (this.adminViewtb.Value != string.Empty)
                    {
                        string[] roles = this.adminViewtb.Value.Split(',');
                        foreach (string item in roles)
                        {
                            if ((item != string.Empty) && (item != "0"))
                            {
                                // A privilege row ties a role to one action on one category: Field
                                // "catid" with the category id as Value.
                                AdminRolePriv arpinfo = new AdminRolePriv();
                                arpinfo.RoleId = Utils.StrToInt(item, 0);
                                arpinfo.Priv = "view";
                                arpinfo.Field = "catid";
                                arpinfo.Value = catetmp.CategoryId.ToString();
                                ad.UpdateAdminRolePriv(arpinfo);
                            }
                        }
                    }

                    // Same pattern as the view block, with the privilege name "add".
                    if (this.adminAddtb.Value != string.Empty)
                    {
                        string[] roles = this.adminAddtb.Value.Split(',');
                        foreach (string item in roles)
                        {
                            if ((item != string.Empty) && (item != "0"))
                            {
                                AdminRolePriv arpinfo = new AdminRolePriv();
                                arpinfo.RoleId = Utils.StrToInt(item, 0);
                                arpinfo.Priv = "add";
                                arpinfo.Field = "catid";
                                arpinfo.Value = catetmp.CategoryId.ToString();
                                ad.UpdateAdminRolePriv(arpinfo);
                            }
                        }
                    }

                    // Same pattern, with the privilege name "edit".
                    if (this.adminEdittb.Value != string.Empty)
                    {
                        string[] roles = this.adminEdittb.Value.Split(',');
                        foreach (string item in roles)
                        {
                            if ((item != string.Empty) && (item != "0"))
                            {
                                AdminRolePriv arpinfo = new AdminRolePriv();
                                arpinfo.RoleId = Utils.StrToInt(item, 0);
                                arpinfo.Priv = "edit";
                                arpinfo.Field = "catid";
                                arpinfo.Value = catetmp.CategoryId.ToString();
                                ad.UpdateAdminRolePriv(arpinfo);
                            }
                        }
                    }

                    // Same pattern, with the privilege name "check".
                    if (this.adminChecktb.Value != string.Empty)
                    {
                        string[] roles = this.adminChecktb.Value.Split(',');
                        foreach (string item in roles)
                        {
                            if ((item != string.Empty) && (item != "0"))
                            {
                                AdminRolePriv arpinfo = new AdminRolePriv();
                                arpinfo.RoleId = Utils.StrToInt(item, 0);
                                arpinfo.Priv = "check";
                                arpinfo.Field = "catid";
                                arpinfo.Value = catetmp.CategoryId.ToString();
                                ad.UpdateAdminRolePriv(arpinfo);
                            }
                        }
                    }

                    // Same pattern, with the privilege name "sort".
                    if (this.adminSorttb.Value != string.Empty)
                    {
                        string[] roles = this.adminSorttb.Value.Split(',');
                        foreach (string item in roles)
                        {
                            if ((item != string.Empty) && (item != "0"))
                            {
                                AdminRolePriv arpinfo = new AdminRolePriv();
                                arpinfo.RoleId = Utils.StrToInt(item, 0);
                                arpinfo.Priv = "sort";
                                arpinfo.Field = "catid";
                                arpinfo.Value = catetmp.CategoryId.ToString();
                                ad.UpdateAdminRolePriv(arpinfo);
                            }
                        }
                    }

                    // Same pattern, with the privilege name "delete".
                    if (this.adminDeltb.Value != string.Empty)
                    {
                        string[] roles = this.adminDeltb.Value.Split(',');
                        foreach (string item in roles)
                        {
                            if ((item != string.Empty) && (item != "0"))
                            {
                                AdminRolePriv arpinfo = new AdminRolePriv();
                                arpinfo.RoleId = Utils.StrToInt(item, 0);
                                arpinfo.Priv = "delete";
                                arpinfo.Field = "catid";
                                arpinfo.Value = catetmp.CategoryId.ToString();
                                ad.UpdateAdminRolePriv(arpinfo);
                            }
                        }
                    }

                    // Same pattern, with the privilege name "manage".
                    if (this.adminManagertb.Value != string.Empty)
                    {
                        string[] roles = this.adminManagertb.Value.Split(',');
                        foreach (string item in roles)
                        {
                            if ((item != string.Empty) && (item != "0"))
                            {
                                AdminRolePriv arpinfo = new AdminRolePriv();
                                arpinfo.RoleId = Utils.StrToInt(item, 0);
                                arpinfo.Priv = "manage";
                                arpinfo.Field = "catid";
                                arpinfo.Value = catetmp.CategoryId.ToString();
                                ad.UpdateAdminRolePriv(arpinfo);
                            }
                        }
                    }
                    //删除指定角色以外的权限

                    ad.DeleteAdminRoleOutRoles(this.adminViewtb.Value, "catid", catetmp.CategoryId.ToString(), "view");
                    // Each call passes the same hidden field and privilege name as its update loop
                    // above. The calls run only after all updates, so roles still listed are
                    // written first.
                    ad.DeleteAdminRoleOutRoles(this.adminAddtb.Value, "catid", catetmp.CategoryId.ToString(), "add");
                    ad.DeleteAdminRoleOutRoles(this.adminEdittb.Value, "catid", catetmp.CategoryId.ToString(), "edit");
                    ad.DeleteAdminRoleOutRoles(this.adminChecktb.Value, "catid", catetmp.CategoryId.ToString(), "check");

                    ad.DeleteAdminRoleOutRoles(this.adminSorttb.Value, "catid", catetmp.CategoryId.ToString(), "sort");
                    ad.DeleteAdminRoleOutRoles(this.adminDeltb.Value, "catid", catetmp.CategoryId.ToString(), "delete");
                    ad.DeleteAdminRoleOutRoles(this.adminManagertb.Value, "catid", catetmp.CategoryId.ToString(), "manage");

                    // Reloads the cached category XML so that other pages read the saved data.
                    SymevikXmlCache.RefreshCache("category.xml");
                    // Switches to the second view, which holds the OperateInfo1 message, and keeps
                    // that index in ViewState under "v".
                    ViewState["v"] = MultiView1.ActiveViewIndex = 1;
                    // The client script waits 2000 ms before going back to the list, leaving time
                    // to read the message.
                    Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_category.aspx'\",2000);</script>");
                }
            }
        }

        /// <summary>
        /// Turns a picture-list XML string into lines of "name|value". Example:
        /// "&lt;Pic&gt;&lt;a&gt;x.jpg&lt;/a&gt;&lt;/Pic&gt;" gives "a|x.jpg\r\n".
        /// </summary>
        private string LoadPicList(string piclist)
        {
            string innerHTML = string.Empty;
            // Bad XML, or a root that is not "Pic", raises an exception that is swallowed here.
            // The method then returns whatever text was built before the failure, often an empty
            // string.
            try
            {
                if (piclist != string.Empty)
                {
                    XDocument xdoc = XDocument.Parse(piclist);
                    foreach (var item in xdoc.Element("Pic").Elements())
                    {
                        innerHTML += item.Name + "|" + item.Value + "\r\n";
                    }
                }
            }
            catch (Exception)
            {
            }
            return innerHTML;
        }

        protected void categoryTypeiddpl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // In edit mode, a non-zero type is refused when the category already has content
            // pages, and the selection is forced back to index 0. A new category (id 0) can pick
            // any type.
            if ((this.categoryTypeiddpl.SelectedIndex > 0) && (SYMEVIKRequest.GetInt("id", 0) > 0))
            {
                int subcount = Contents.CurrentCategoryPageCount(SYMEVIKRequest.GetInt("id", 0));
                if (subcount > 0)
                {
                    this.categoryTypeiddpl.ClearSelection();
                    this.categoryTypeiddpl.SelectedIndex = 0;
                }
            }
            // Index 0 enables posting and the model list; index 1 turns posting off but leaves it
            // editable. Indexes 2 and 3 clear and disable the model and lock posting off. Any
            // other index acts like 1. Index 1 leaves the model list as it was.
            switch (this.categoryTypeiddpl.SelectedIndex)
            {
                case 0:
                    this.allowPostcb.Enabled = this.cntModeldpl.Enabled = true;
                    this.allowPostcb.SelectedIndex = 0;
                    break;
                case 1:
                    this.allowPostcb.SelectedIndex = 1;
                    this.allowPostcb.Enabled = true;
                    break;
                case 2:
                case 3:
                    this.cntModeldpl.ClearSelection();
                    this.cntModeldpl.Enabled = false;
                    this.allowPostcb.SelectedIndex = 1;
                    this.allowPostcb.Enabled = false;
                    break;
                default:
                    this.allowPostcb.SelectedIndex = 1;
                    this.allowPostcb.Enabled = true;
                    break;
            }
            // Static path is optional only for type index 2, which matches the uniqueness check in
            // addbtn_Click. Every other type marks it required.
            if (this.categoryTypeiddpl.SelectedIndex == 2)
            {
                this.staticpathtb.CanBeNull = "可为空";
            }
            else
            {
                this.staticpathtb.CanBeNull = "必填";
            }
        }
    }
}
