/*
 * Edits or creates a goods category, keyed by the id in the query string. On first load it fills
 * the parent dropdown with a top-level entry plus the categories from GoodsCategory, then for a
 * positive id copies the stored category into the form and selects its parent; an unknown id
 * redirects to the category list. On submit the form fields and fixed defaults form a
 * GoodsCategoryInfo that goes to UpdateCategory or CreateCategory, and the outcome is shown in a
 * message view before a script returns to the list.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Symevik.Entity;
using Symevik.Core;
using Symevik.Common;

namespace Symevik.WebSite.manager.goods
{
    public class edit_gcategory : AdminPage
    {
        protected HtmlForm form1;
        protected MultiView MultiView1;
        protected View View1;
        protected Symevik.Control.DropDownList catedpl;
        protected Symevik.Control.TextBox categorynametb;
        protected Symevik.Control.TextBox keytb;
        protected Symevik.Control.TextBox desctb;
        protected Symevik.Control.TextBox linkurltb;
        protected CheckBoxList positioncb;
        protected Symevik.Control.Button addbtn;
        protected Symevik.Control.Button backbtn;
        protected View View2;
        protected Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The dropdown must be filled before the stored parent can be selected in it;
                // postbacks skip this, so the user's choice survives in view state.
                LoadCategory();
                if (SYMEVIKRequest.GetInt("id", 0) > 0)
                {
                    // The id is cast to short here and again on save, so only ids that fit in a
                    // short round-trip unchanged.
                    GoodsCategoryInfo cre = GoodsCategory.GetCategoryById((short)SYMEVIKRequest.GetInt("id", 0));
                    if (cre != null)
                    {
                        // Only the first entry whose value equals the loaded category's parent id
                        // is selected.
                        foreach (ListItem li in catedpl.Items)
                        {
                            if (li.Value == cre.ParentId.ToString())
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                        categorynametb.Text = cre.CategoryName;
                        keytb.Text = cre.MetaKey;
                        desctb.Text = cre.MetaDesc;
                        linkurltb.Text = cre.LinkUrl;
                        // The position checklist is read by index: item 0 holds the top flag and
                        // item 1 the side flag, the same mapping addbtn_Click uses when saving.
                        positioncb.Items[0].Selected = cre.ShowInTop;
                        positioncb.Items[1].Selected = cre.ShowInSide;
                        return;
                    }
                    Response.Redirect("admin_gcategory.aspx");
                    return;
                }
                else
                {
                    return;
                }
            }
            else
            {
                return;
            }
        }

        private void LoadCategory()
        {
            IList<BaseClass> _list = GoodsCategory.GetCategoryForList();
            catedpl.Items.Clear();
            // Value "0" is the top-level choice, so a category saved with it gets ParentId 0; it
            // also stays the shown choice when no stored parent matches an item, since the
            // selection is cleared.
            catedpl.Items.Add(new ListItem("作为顶级分类", "0"));
            foreach (BaseClass li in _list)
            {
                // Each entry shows ItemName and carries ItemValue, which is compared as a string
                // with the stored parent id on load and parsed back into ParentId on save.
                catedpl.Items.Add(new ListItem(li.ItemName, li.ItemValue));
            }
            catedpl.ClearSelection();
            return;
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid == true)
            {
                GoodsCategory _component = new GoodsCategory();
                // Only the name, link, meta keywords and description, parent and the two position
                // flags come from the form; every other field gets a fixed value.
                GoodsCategoryInfo _props = new GoodsCategoryInfo
                {
                    CategoryId = (short)Symevik.Common.SYMEVIKRequest.GetInt("id", 0),
                    CategoryName = categorynametb.Text.Trim(),
                    Children = string.Empty,
                    CntAd = string.Empty,
                    CntAfterAd = string.Empty,
                    CntBeforeAd = string.Empty,
                    CntBottomAd = string.Empty,
                    CntSideAd = string.Empty,
                    CntTopAd = string.Empty,
                    CntWin = true,
                    SubCount = 0,
                    AfterAd = string.Empty,
                    BeforeAd = string.Empty,
                    BottomAd = string.Empty,
                    Depth = 0,
                    FilterAttribute = string.Empty,
                    Grade = 1,
                    LastIs = true,
                    LinkUrl = linkurltb.Text.Trim(),
                    MetaDesc = desctb.Text.Trim(),
                    MetaKey = keytb.Text.Trim(),
                    Logo = string.Empty,
                    NewWin = true,
                    ParentId = (short)Symevik.Common.Utils.StrToInt(catedpl.SelectedValue, 0),
                    ParentPath = string.Empty,
                    Rewrite = string.Empty,
                    ShowInSide = positioncb.Items[1].Selected,
                    ShowInTop = positioncb.Items[0].Selected,
                    SideAd = string.Empty,
                    Sign = string.Empty,
                    SortId = 0,
                    StatusId = 99,
                    Style = string.Empty,
                    Template = string.Empty,
                    TopAd = string.Empty,
                    TypeId = 0,
                    Unit = 0,
                    ShopId=0
                };
                // A positive id updates that category, no id creates one; a result of 0 or less from
                // the component counts as failure.
                if (_props.CategoryId > 0 && _component.UpdateCategory(_props) > 0)
                {
                    OperateInfo1.SetInfo("", "商品分类信息已成功更新，现在将返回商品分类页面！<br/>如果长时间没有响应，请<a href=\"admin_gcategory.aspx\">点此直接返回</a>。");
                }
                else if (_props.CategoryId <= 0 && _component.CreateCategory(_props) > 0)
                {
                    OperateInfo1.SetInfo("", "商品分类信息已成功添加，现在将返回商品分类页面！<br/>如果长时间没有响应，请<a href=\"admin_gcategory.aspx\">点此直接返回</a>。");
                }
                else
                {
                    // Reached when the chosen call returns 0 or less; for example id 5 with
                    // UpdateCategory returning 0 fails the first test and, being positive, the
                    // second too, so this message is shown.
                    OperateInfo1.SetInfo("", "商品分类信息添加失败，现在将返回商品分类页面！<br/>如果长时间没有响应，请<a href=\"admin_gcategory.aspx\">点此直接返回</a>。");
                }
                // Shows the second view with the message set above; the script then sends the
                // browser to the category list after 2000 ms.
                this.ViewState["v"] = MultiView1.ActiveViewIndex = 1;
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_gcategory.aspx'\",2000);</script>");
                return;
            }
        }

        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_gcategory.aspx");
        }
    }
}
