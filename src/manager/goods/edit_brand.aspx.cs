/*
 * Edits or creates a goods brand, telling the two apart by the query-string id. On first load it
 * fills the type checklist, then for a positive id copies the stored brand into the form and
 * checks its linked types; a missing brand sends the user back to the brand list. On submit the
 * form becomes a BrandInfo plus a comma-joined type id list, which is passed to Brand for update
 * or create before a message is shown.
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
using Symevik.Entity;
using Symevik.Core;
using Symevik.Common;

namespace Symevik.WebSite.manager.goods
{
    public class edit_brand : AdminPage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected MultiView MultiView1;
        protected View View1;
        protected Symevik.Control.TextBox brandNametb;
        protected CheckBoxList typecb;
        protected Symevik.Control.TextBox brandurltb;
        protected Symevik.Control.TextBox brandlogotb;
        protected FredCK.FCKeditorV2.FCKeditor desctb;
        protected Symevik.Control.Button addbtn;
        protected Symevik.Control.Button backbtn;
        protected View View2;
        protected Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The checklist must be filled before stored type ids can be matched against it;
                // postbacks skip this, so view state keeps the items and the user's choices.
                TypeLoad();
                if (SYMEVIKRequest.GetInt("id", 0) > 0)
                {
                    BrandInfo _props = Brand.GetBrandById(Symevik.Common.SYMEVIKRequest.GetInt("id", 0));
                    if (_props == null)
                    {
                        Response.Redirect("admin_brand.aspx");
                        return;
                    }
                    else
                    {
                        brandurltb.Text = _props.BrandUrl;
                        brandNametb.Text = _props.BrandName;
                        brandlogotb.Text = _props.BrandLogo;
                        // addbtn_Click stores the description HTML-encoded, so it is decoded here
                        // before going back into the editor.
                        desctb.Value = Server.HtmlDecode(_props.BrandDesc);
                    }
                    // The linked types come back as one string such as "3,7", which is split and
                    // matched by value so items 3 and 7 are checked; an empty string leaves every
                    // box clear.
                    string typeids = Brand.GetBrandType(_props.BrandId);
                    if (typeids != string.Empty)
                    {
                        string[] _ids = typeids.Split(',');
                        foreach (ListItem li in typecb.Items)
                        {
                            if (_ids.Contains(li.Value))
                            {
                                li.Selected = true;
                            }
                        }
                    }
                }
            }
        }

        private void TypeLoad()
        {
            // Each item shows the type name and carries its id as the value that is saved and
            // matched.
            typecb.Items.Clear();
            IList<GoodsTypeInfo> _list = GoodsModel.GetGoodsType();
            foreach (GoodsTypeInfo _props in _list)
            {
                typecb.Items.Add(new ListItem(_props.TypeName, _props.TypeId.ToString()));
            }
            typecb.ClearSelection();
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                // An id of 0 means a new brand; fields not on the form get fixed values.
                BrandInfo _props = new BrandInfo
                {
                    BrandDesc = Server.HtmlEncode(desctb.Value),
                    BrandId = Symevik.Common.SYMEVIKRequest.GetInt("id", 0),
                    BrandLogo = brandlogotb.Text.Trim(),
                    BrandName = brandNametb.Text.Trim(),
                    BrandUrl = brandurltb.Text.Trim(),
                    Disabled = false,
                    Keywords = string.Empty,
                    SortId = 0,
                    SupplierBrandId = 0,
                    SupplierId = 0
                };
                // Builds the format Page_Load parses: selecting 3 and 7 gives "3,7," and TrimEnd
                // leaves "3,7"; no selection gives an empty string.
                string typeids = string.Empty;
                foreach (ListItem li in typecb.Items)
                {
                    if (li.Selected)
                    {
                        typeids = typeids + li.Value + ",";
                    }
                }
                typeids = typeids.TrimEnd(',');
                Brand _component = new Brand();
                // For a positive id the update message follows UpdateBrand; for a new brand only a
                // positive CreateBrand result counts as success.
                if (_props.BrandId > 0)
                {
                    _component.UpdateBrand(_props, typeids);
                    OperateInfo1.SetInfo("", "品牌信息已成功更新，现在将返回用户管理页面！<br/>如果长时间没有响应，请<a href=\"admin_brand.aspx\">点此直接返回</a>。");
                }
                else if (_component.CreateBrand(_props, typeids) > 0)
                {
                    OperateInfo1.SetInfo("", "品牌信息已成功添加，现在将返回用户管理页面！<br/>如果长时间没有响应，请<a href=\"admin_brand.aspx\">点此直接返回</a>。");
                }
                else
                {
                    OperateInfo1.SetInfo("", "品牌信息添加失败，现在将返回用户管理页面！<br/>如果长时间没有响应，请<a href=\"admin_brand.aspx\">点此直接返回</a>。");
                }
                // Shows the second view, which holds the message set above, and the script returns
                // the browser to the brand list after 2000 ms.
                MultiView1.ActiveViewIndex = 1;
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_brand.aspx'\",2000);</script>");
            }
        }

        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_brand.aspx");
        }
    }
}
