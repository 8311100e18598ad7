/*
 * Adds or edits a goods category in the "majshop" module. On first load it fills the parent and
 * goods-type lists, and when the query string carries an id above 0 it copies that category into
 * the form, or redirects to the category list if the category is missing. On save, addbtn_Click
 * checks that the static path is not taken and that the chosen parent is neither the category
 * itself nor one of its descendants. It then creates or updates the record, refreshes the cached
 * category XML and switches to a result view that redirects after two seconds. The query-string id
 * is the shared state: 0 or absent means add, above 0 means edit.
 */
using System;
using System.Xml.Linq;
using System.Linq;
using Symevik.Cache;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Config;

namespace Symevik.WebSite.manager.goods
{
    /// <summary>
    /// 编辑商品分类
    /// </summary>
    public partial class edit_goodsCategory : AdminPage
    {
        private readonly BaseConfigInfo bconfig = BaseConfigs.GetBaseConfig();

        /// <summary>
        /// Work is done only on the first request, so on a post back the submitted form values are
        /// not overwritten with stored data before addbtn_Click reads them.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // The parent list must be filled before the stored ParentId can be selected in it
                // further down.
                ParentIdbind();
                goodsTypedpl.Items.Clear();
                var goodsTypes = GoodsModel.GetGoodsType();
                foreach (GoodsTypeInfo p in goodsTypes)
                {
                    goodsTypedpl.Items.Add(new System.Web.UI.WebControls.ListItem(p.TypeName, p.TypeId.ToString()));
                }
                // No goods type is preselected for a new category; in edit mode the loop at the
                // end of the edit branch picks the stored GoodsType.
                goodsTypedpl.ClearSelection();
                if (SYMEVIKRequest.GetInt("id", 0) > 0)
                {
                    // Category id 1 gets the same CanBeNull setting on the static path box as any
                    // category whose CType is 2.
                    if (SYMEVIKRequest.GetInt("id", 0) == 1)
                    {
                        staticpathtb.CanBeNull = "可为空";
                    }
                    // Every lookup and save on this page passes the module key "majshop".
                    CategoryInfo categoryInfo = Category.GetCategoryById(SYMEVIKRequest.GetInt("id", 0), "majshop");
                    if (categoryInfo == null)
                    {
                        Response.Redirect("admin_goodsCategory.aspx");
                    }
                    else
                    {
                        // The match is a string compare against ParentId; if no item matches, the
                        // drop-down renders with its first entry, the top-level "0" item,
                        // selected.
                        catelistdpl.ClearSelection();
                        foreach (System.Web.UI.WebControls.ListItem li in catelistdpl.Items)
                        {
                            if (li.Value == categoryInfo.ParentId.ToString())
                            {
                                li.Selected = true;
                                break;//匹配到则退出遍历
                            }
                        }
                        categoryNametb.Text = categoryInfo.CategoryName;
                        shortNametb.Text = categoryInfo.ShortName;
                        titletb.Text = categoryInfo.Title;
                        Linkurltb.Text = categoryInfo.LinkUrl;
                        if (categoryInfo.CType == 2)
                        {
                            staticpathtb.CanBeNull = "可为空";
                        }
                        displaycb.ClearSelection();
                        // The seven checkbox positions map to fixed flags, and addbtn_Click reads
                        // back the same indices, so the list needs at least seven items in this
                        // order.
                        displaycb.Items[0].Selected = categoryInfo.DisplayInTop;
                        displaycb.Items[1].Selected = categoryInfo.DisplayInSide;
                        displaycb.Items[2].Selected = categoryInfo.DisplayInBottom;
                        displaycb.Items[3].Selected = categoryInfo.DisplayInParent;
                        displaycb.Items[4].Selected = categoryInfo.DiscplayInNav;
                        displaycb.Items[5].Selected = categoryInfo.DisplayInRelate;
                        displaycb.Items[6].Selected = categoryInfo.NewWin;
                        staticpathtb.Text = categoryInfo.StaticPath;
                        descriptiontb.Text = categoryInfo.Description;
                        metakeytb.Text = categoryInfo.MetaKey;
                        metadesctb.Text = categoryInfo.MetaDesc;
                        // PageSize is shown as a number; on save, text that does not parse becomes
                        // 0 through StrToInt.
                        pagesizetb.Text = categoryInfo.PageSize.ToString();
                        cntnewwincb.Checked = categoryInfo.CntNewWin;
                        channellogotb.Text = categoryInfo.ChannelLogo;
                        foreach (System.Web.UI.WebControls.ListItem li in goodsTypedpl.Items)
                        {
                            if (li.Value == categoryInfo.GoodsType.ToString())
                            {
                                li.Selected = true;
                                break;//匹配到则退出遍历
                            }
                        }
                    }
                }
                // Runs after the controls are filled, so binding expressions in the page see the
                // loaded values.
                Page.DataBind();
            }

        }

        /// <summary>
        /// 绑定下拉框。
        /// </summary>
        private void ParentIdbind()
        {
            System.Collections.Generic.IList<BaseClass> categoryList = Category.GetAllCategoryForList("majshop");
            catelistdpl.Items.Clear();
            // Value "0" stands for no parent; addbtn_Click treats a parent value of 0 as top level
            // and skips the parent checks.
            catelistdpl.Items.Add(new System.Web.UI.WebControls.ListItem("作为一级分类", "0"));
            foreach (BaseClass bc in categoryList)
            {
                // Each category becomes an item with ItemName as text and ItemValue as value,
                // which addbtn_Click parses as the parent id.
                catelistdpl.Items.Add(new System.Web.UI.WebControls.ListItem(bc.ItemName, bc.ItemValue));
            }

        }
        /// <summary>
        /// 返回按钮
        /// </summary>
        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_goodsCategory.aspx");
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            // When any validator on the page fails, nothing below runs and nothing is saved.
            if (Page.IsValid)
            {
                // bol gathers the check results; each failed check writes its own alert script
                // that steps the browser back, so one post back can write several alerts.
                bool bol = true;
                // The static path must be unique: a new category may take no used path, an edited
                // one none used by another category.
                if (SYMEVIKRequest.GetInt("id", 0) == 0 || Category.GetCategoryId(staticpathtb.Text.Trim().ToLower(), "majshop") != SYMEVIKRequest.GetInt("id", 0))
                {
                    // Example: when editing id 5, a path stored under id 5 skips this check; a
                    // path stored under id 7 is refused; a path no category uses returns 0 and
                    // passes.
                    if (Category.GetCategoryId(staticpathtb.Text.Trim().ToLower(), "majshop") > 0)
                    {
                        bol = false;
                        Response.Write("<script language=\"javascript\">alert('指定的静态目录已存在，请输入其它名称后重试。');history.go(-1);</script>");
                    }
                }
                // Only a real parent, a value above 0, is looked up and checked.
                if (Utils.StrToInt(catelistdpl.SelectedValue, 0) > 0)
                {
                    CategoryInfo parentCategory = Category.GetCategoryById(Utils.StrToInt(catelistdpl.SelectedValue, 0), "majshop");
                    if (parentCategory == null)
                    {
                        Response.Write("<script language=\"javascript\">alert('指定的父级分类不存在，请确认指定的分类是否已被删除，或刷新后重试。');history.go(-1);</script>");
                        bol = false;
                    }
                    else
                    {
                        // Example: if the chosen parent's ParentPath is "0,3,8" and the category
                        // being edited has id 3, the parent lies under it and the save is refused.
                        string[] rql = parentCategory.ParentPath.Split(',');
                        // With no id in the query string the default -1 is searched for, so a new
                        // category passes this check unless the path contains -1.
                        if (rql.Contains(SYMEVIKRequest.GetInt("id", -1).ToString()))
                        {
                            Response.Write("<script language=\"javascript\">alert('对不起，分类不可以设置为自身子类的子类！');history.go(-1);</script>");
                            bol = false;
                        }
                    }
                }
                // Catches picking the category itself as parent, e.g. editing id 5 with parent 5,
                // which the ParentPath check above does not test.
                if (Utils.StrToInt(catelistdpl.SelectedValue, 0) == SYMEVIKRequest.GetInt("id", 0) && Utils.StrToInt(catelistdpl.SelectedValue, 0) > 0)
                {
                    Response.Write("<script language=\"javascript\">alert('对不起，分类不可以设置为自身的子类！');history.go(-1);</script>");
                    bol = false;
                }
                // If any check failed, nothing is saved and the form view stays active.
                if (bol)
                {
                    // Only the form fields are taken from input. Structural fields such as
                    // ParentPath, Depth, Children and SubCount are passed empty or zero, and CType
                    // and ModelId are fixed at 0. On update, the stored CType and ModelId are taken
                    // back before the UpdateCategoryMode and UpdateCategoryCType calls below.
                    CategoryInfo categoryInfo = new CategoryInfo
                                                    {
                                                        CategoryId = SYMEVIKRequest.GetInt("id", 0),
                                                        CategoryName = categoryNametb.Text.Trim(),
                                                        ShortName = shortNametb.Text.Trim(),
                                                        Title = titletb.Text.Trim(),
                                                        LinkUrl = Linkurltb.Text.Trim(),
                                                        CType = 0,
                                                        ModelId = 0,
                                                        NewWin = displaycb.Items[6].Selected,
                                                        PicList = string.Empty,
                                                        Domain = string.Empty,
                                                        ParentId = Utils.StrToInt(catelistdpl.SelectedValue, 0),
                                                        ParentPath = "",
                                                        ParentDir = string.Empty,
                                                        StaticPath = staticpathtb.Text.Trim().ToLower(),
                                                        RootType = 0,
                                                        SubCount = 0,
                                                        Children = "",
                                                        Depth = 0,
                                                        MultiSite = false,
                                                        ChannelTemplate = string.Empty,
                                                        ListTemplate = string.Empty,
                                                        CntTemplate = string.Empty,
                                                        ArticleRegular = string.Empty,
                                                        ListRegular = string.Empty,
                                                        LastIs = true,
                                                        Sign = "",
                                                        Description = descriptiontb.Text.Trim(),
                                                        MetaKey = metakeytb.Text.Trim(),
                                                        MetaDesc = metadesctb.Text.Trim(),
                                                        PageSize = Utils.StrToInt(pagesizetb.Text.Trim(), 0),
                                                        DisplayInTop = displaycb.Items[0].Selected,
                                                        DisplayInSide = displaycb.Items[1].Selected,
                                                        DisplayInBottom = displaycb.Items[2].Selected,
                                                        DisplayInParent = displaycb.Items[3].Selected,
                                                        DiscplayInNav = displaycb.Items[4].Selected,
                                                        CntNewWin = cntnewwincb.Checked,
                                                        RelateType = 0,
                                                        RelationIds = string.Empty,
                                                        Disabled = false,
                                                        AllowPost = true,
                                                        ChannelLogo = channellogotb.Text.Trim(),
                                                        SortId = 0,
                                                        SideAd = "",
                                                        TopAd = "",
                                                        BottomAd = "",
                                                        BeforeAd = "",
                                                        AfterAd = "",
                                                        CntTopAd = "",
                                                        CntBottomAd = "",
                                                        CntSideAd = "",
                                                        CntBeforeAd = "",
                                                        CntAfterAd = "",
                                                        CntAd = "",
                                                        ListStyle = 0,
                                                        PostCredits = "",
                                                        ReplyCredits = "",
                                                        ViewPerm = "",
                                                        PostPerm = "",
                                                        ReplyPerm = "",
                                                        NeedCheckPerm = "",
                                                        EditPerm = "",
                                                        AutoNeedCheckPerm = "",
                                                        ReplyNeedCheck = "",
                                                        Subcount = 0,
                                                        Percents = 0,
                                                        Message = "",
                                                        DisplayInRelate = displaycb.Items[5].Selected,
                                                        GoodsType = (short)Utils.StrToInt((goodsTypedpl.SelectedValue), 0),
                                                        Module = "majshop"
                                                    };
                    var nc = new Category();
                    // CategoryId 0, meaning no id in the query string, selects the add branch.
                    if (categoryInfo.CategoryId == 0)
                    {
                        // CreateCategory's return becomes the id; only a value above 0 sets the
                        // success message, but the cache refresh, view switch and redirect below
                        // run either way.
                        categoryInfo.CategoryId = nc.CreateCategory(categoryInfo);
                        if (categoryInfo.CategoryId > 0)
                        {
                            OperateInfo1.SetInfo("", "分类<b>" + categoryInfo.CategoryName + "</b>已成功添加，现在将返回分类管理页面！<br/>如果长时间没有响应，请<a href=\"admin_goodsCategory.aspx\">点此直接返回</a>。");
                        }
                    }
                    else
                    {
                        // If the category can no longer be found, the fallback is the new object
                        // itself, so CType and ModelId stay 0.
                        CategoryInfo stored = Category.GetCategoryById(categoryInfo.CategoryId, "majshop") ?? categoryInfo;
                        categoryInfo.CType = stored.CType;
                        categoryInfo.ModelId = stored.ModelId;
                        nc.UpdateCategory(categoryInfo);
                        // After UpdateCategory, these two calls write the ModelId and CType that
                        // were taken back from the stored record.
                        nc.UpdateCategoryMode(categoryInfo.CategoryId, categoryInfo.ModelId, "majshop");
                        nc.UpdateCategoryCType(categoryInfo.CategoryId, categoryInfo.CType, "majshop");
                        OperateInfo1.SetInfo(
                            "",
                            "分类<b>" + categoryInfo.CategoryName + "</b>已成功更新，现在将返回分类管理页面！<br/>如果长时间没有响应，请<a href=\"admin_goodsCategory.aspx\">点此直接返回</a>。");
                    }
                    // Refreshes the cached "category.xml" after either save so later reads see the
                    // change.
                    SymevikXmlCache.RefreshCache("category.xml");
                    // Switches to the second view, which holds OperateInfo1's message, and keeps
                    // the index 1 in view state.
                    ViewState["v"] = MultiView1.ActiveViewIndex = 1;
                    // A client-side timer sends the browser back to the category list after 2000
                    // ms.
                    Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_goodsCategory.aspx'\",2000);</script>");
                }
            }
        }

        /// <summary>
        /// Turns picture XML into text lines of "name|value", one per child of the Pic root.
        /// Example: "&lt;Pic&gt;&lt;a&gt;x.jpg&lt;/a&gt;&lt;/Pic&gt;" gives "a|x.jpg\r\n". Empty
        /// input, XML that fails to parse or a root other than Pic leads to an empty string,
        /// because any exception is caught and strout is returned as built so far.
        /// </summary>
        private String LoadPicList(String piclist)
        {
            string strout = string.Empty;
            try
            {
                if (piclist != string.Empty)
                {
                    XDocument xd = XDocument.Parse(piclist);
                    foreach (XElement xe in xd.Element("Pic").Elements())
                    {
                        strout += xe.Name + "|" + xe.Value + "\r\n";
                    }
                }
            }
            catch (Exception)
            {
            }
            return strout;
        }
    }
}
