/*
 * Creates or edits a category record in the "majhelp" module, which this page treats as a help
 * entry. On the first GET it fills the parent dropdown. When the query string carries a positive
 * id, it loads that record into the form, or redirects to admin_help.aspx if the record is not
 * found. Saving builds a complete CategoryInfo from the form plus fixed defaults and creates or
 * updates it depending on the id. It then refreshes the cached category.xml, switches the
 * MultiView to the result view showing an OperateInfo message, and writes a script that returns to
 * admin_help.aspx.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.WebSite.manager.inc;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Common;
using Symevik.Cache;
using Symevik.Config;

namespace Symevik.WebSite.manager.help
{
    public class edit_help : AdminPage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected MultiView MultiView1;
        protected View View1;
        protected DropDownList catelistdpl;
        protected Symevik.Control.TextBox categoryNametb;
        protected Symevik.Control.TextBox desctb;
        protected Symevik.Control.TextBox Linkurltb;
        protected CheckBoxList displaycb;
        protected FredCK.FCKeditorV2.FCKeditor messagetb;
        protected Symevik.Control.Button addbtn;
        protected Symevik.Control.Button backbtn;
        protected View View2;
        protected OperateInfo OperateInfo1;

        private BaseConfigInfo bconfig = Symevik.Config.BaseConfigs.GetBaseConfig();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Loading runs only on the first request; on postback the controls keep the user's
            // edits from ViewState, and reloading would overwrite them.
            if (!IsPostBack)
            {
                // The dropdown must be filled before the selection loop below, because that loop
                // matches existing items by value.
                ParentIdbind();
                if (SYMEVIKRequest.GetInt("id", 0) > 0)
                {
                    // A missing or non-positive id means a new entry, so the form stays empty.
                    CategoryInfo model = Category.GetCategoryById(SYMEVIKRequest.GetInt("id", 0), "majhelp");

                    if (model == null)
                    {
                        Response.Redirect("admin_help.aspx");
                        return;
                    }

                    // Clears any default selection so that at most one item is selected. If no
                    // item's value equals the stored ParentId, none is marked and the list shows
                    // its first item.
                    catelistdpl.ClearSelection();
                    foreach (ListItem li in catelistdpl.Items)
                    {
                        if (li.Value == model.ParentId.ToString())
                        {
                            li.Selected = true;
                            break;
                        }
                    }
                    this.categoryNametb.Text = model.CategoryName;
                    this.Linkurltb.Text = model.LinkUrl;
                    this.displaycb.ClearSelection();
                    // The checkbox items are mapped by position: 0 side, 1 bottom, 2 parent, 3 new
                    // window. addbtn_Click reads the same indexes, so the markup must keep at
                    // least four items in this order.
                    this.displaycb.Items[0].Selected = model.DisplayInSide;
                    this.displaycb.Items[1].Selected = model.DisplayInBottom;
                    this.displaycb.Items[2].Selected = model.DisplayInParent;
                    this.displaycb.Items[3].Selected = model.NewWin;
                    // Message is stored HTML-encoded by addbtn_Click, so it is decoded here before
                    // going back into the editor.
                    this.messagetb.Value = Server.HtmlDecode(model.Message);
                    this.desctb.Text = model.Description;
                }
                // Evaluates the page's data-binding expressions once the controls hold their
                // values.
                this.Page.DataBind();
            }
        }

        /// <summary>
        /// Replaces the dropdown items with the module's entries from GetBaseClass(0, 0,
        /// "majhelp"), using ItemName as text and ItemValue as value. Clearing first stops repeated
        /// calls from duplicating items.
        /// </summary>
        private void ParentIdbind()
        {
            IList<BaseClass> slist = Category.GetBaseClass(0, 0, "majhelp");
            catelistdpl.Items.Clear();
            foreach (BaseClass st in slist)
            {
                catelistdpl.Items.Add(new ListItem(st.ItemName, st.ItemValue));
            }
        }

        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_help.aspx");
        }

        /// <summary>
        /// Does nothing when any validator on the page fails.
        /// </summary>
        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (this.Page.IsValid)
            {
                // CategoryId is 0 when the query string has no id, which marks a new record.
                // ParentId and ParentPath both come from the selected dropdown value, which falls
                // back to 0 if it is not numeric. Message is HTML-encoded to match the decode on
                // load. Most other fields are fixed defaults.
                CategoryInfo model = new CategoryInfo
                {
                    CategoryId = SYMEVIKRequest.GetInt("id", 0),
                    CategoryName = this.categoryNametb.Text.Trim(),
                    ShortName = "",
                    Title = "",
                    LinkUrl = this.Linkurltb.Text.Trim(),
                    CType = 0,
                    ModelId = 0,
                    NewWin = this.displaycb.Items[3].Selected,
                    PicList = string.Empty,
                    Domain = string.Empty,
                    ParentId = Utils.StrToInt(this.catelistdpl.SelectedValue, 0),
                    ParentPath = Category.GetParentPath(Utils.StrToInt(this.catelistdpl.SelectedValue, 0), "majhelp"),
                    ParentDir = string.Empty,
                    StaticPath = "",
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
                    Description = this.desctb.Text.Trim(),
                    MetaKey = "",
                    MetaDesc = "",
                    PageSize = 12,
                    DisplayInTop = true,
                    DisplayInSide = this.displaycb.Items[0].Selected,
                    DisplayInBottom = this.displaycb.Items[1].Selected,
                    DisplayInParent = this.displaycb.Items[2].Selected,
                    DiscplayInNav = true,
                    CntNewWin = false,
                    RelateType = 0,
                    RelationIds = string.Empty,
                    Disabled = false,
                    AllowPost = true,
                    ChannelLogo = "",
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
                    Message = Server.HtmlEncode(this.messagetb.Value),
                    DisplayInRelate = false,
                    GoodsType = 0,
                    Module = "majhelp"
                };

                Category obj = new Category();
                if (model.CategoryId == 0)
                {
                    // CreateCategory returns the new id. If that id is not positive, no message is
                    // set, but the view still switches and the redirect script still runs.
                    model.CategoryId = obj.CreateCategory(model);
                    if (model.CategoryId > 0)
                    {
                        this.OperateInfo1.SetInfo("", "帮助内容<b>" + model.CategoryName + "</b>已成功添加，现在将返回帮助内容管理页面！<br/>如果长时间没有响应，请<a href=\"admin_category.aspx\">点此直接返回</a>。");
                    }
                }
                else
                {
                    obj.UpdateCategory(model);
                    this.OperateInfo1.SetInfo("", "帮助内容<b>" + model.CategoryName + "</b>已成功更新，现在将返回帮助内容管理页面！<br/>如果长时间没有响应，请<a href=\"admin_category.aspx\">点此直接返回</a>。");
                }

                // Refreshes the cached category.xml so readers of the cache see the added or
                // changed entry.
                SymevikXmlCache.RefreshCache("category.xml");

                // Index 1 selects View2, which holds the result message; the same index is also
                // kept in ViewState under "v".
                this.ViewState["v"] = MultiView1.ActiveViewIndex = 1;
                // The redirect happens client-side after 2000 ms so the message stays visible
                // first; a server-side Redirect would skip rendering it.
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_help.aspx'\",2000);</script>");
            }
        }
    }
}
