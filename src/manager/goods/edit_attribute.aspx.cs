/*
 * Adds or edits one goods attribute. An "id" query value above zero opens the stored attribute;
 * otherwise the form starts empty. The "typeid" query value decides which list page to return to.
 * On first load the type dropdown is filled, then the group dropdown is filled from the chosen
 * type's GroupList, and each radio list is set by using a stored number as an item index. Saving
 * reverses this: it stores each radio list's SelectedIndex and the group dropdown's SelectedIndex,
 * and builds AttrValue from the text box according to the chosen format. After saving, the second
 * view shows a message and a script returns to admin_attribute.aspx after two seconds.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Entity;
using Symevik.Core;
using Symevik.Common;
using System.Text;
using System.Collections.Generic;

namespace Symevik.WebSite.manager.goods
{
    public partial class edit_attribute : AdminPage
    {
        /// <summary>
        /// These are read as fields when the page object is built, so every handler sees the query
        /// values. The short cast wraps values above 32767: for example, 32768 becomes -32768, and
        /// the page then opens in add mode.
        /// </summary>
        short attrid = (short)SYMEVIKRequest.GetInt("id", 0);
        short typeid = (short)SYMEVIKRequest.GetInt("typeid", 0);
        protected void Page_Load(object sender, EventArgs e)
        {
            
            if (!IsPostBack)
            {
                TypeLoad();
                if (attrid > 0)
                {
                    AttributeInfo model = Symevik.Core.GoodsModel.GetAttributeById(attrid);
                    // A missing attribute sends the user back to the list for the query's typeid
                    // instead of showing an empty edit form.
                    if(model!=null)
                    {
                        attrNametb.Text = model.AttrName;
                        // The type must be selected before GroupLoad runs, because GroupLoad reads
                        // typeiddpl.SelectedValue to find the groups.
                        foreach (System.Web.UI.WebControls.ListItem li in typeiddpl.Items)
                        {
                            if (li.Value == model.TypeId.ToString())
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                        GroupLoad();
                        // GroupId is a position in the group dropdown, as saved from
                        // SelectedIndex. A negative or too-large value leaves no group selected.
                        if (model.GroupId >= 0 && groupiddpl.Items.Count > model.GroupId)
                        {
                            groupiddpl.Items[model.GroupId].Selected = true;
                        }
                        InputTypecb.ClearSelection();
                        // InputType is the item index saved from SelectedIndex. valueTR is shown
                        // only when the second input type is chosen.
                        InputTypecb.Items[model.InputType].Selected = true;
                        valueTR.Visible = InputTypecb.Items[1].Selected;
                        AttrValuetb.Text = Symevik.Core.GoodsModel.GetInputFormatValue(model.FormatType, model.AttrValue);
                        SearchIscb.ClearSelection();
                        SearchIscb.Items[model.SearchIs].Selected = true;
                        IsLinkedcb.ClearSelection();
                        // IsLinked 0 maps to the first item and every other value to the second,
                        // matching the selected position that saving stores.
                        if (model.IsLinked == 0)
                            IsLinkedcb.Items[0].Selected = true;
                        else
                            IsLinkedcb.Items[1].Selected = true;
                        AttrTypecb.ClearSelection();
                        AttrTypecb.Items[model.AttrType].Selected = true;
                        sortidtb.Text = model.SortId.ToString();
                        formatTypedpl.ClearSelection();
                        // Format items are matched by value against the stored lowercase
                        // FormatType.
                        foreach (ListItem li in formatTypedpl.Items)
                        {
                            if (li.Value == model.FormatType)
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                        addbtn.Text = "更新";
                    }
                    else Response.Redirect("admin_attribute.aspx?typeid=" + typeid);
                }
                else
                    GroupLoad();
            }
        }

        private void TypeLoad()
        {
            // The "0" placeholder comes first. Until a real type is chosen, GroupLoad finds no
            // type and leaves the groups empty.
            IList<Symevik.Entity.GoodsTypeInfo> list = Symevik.Core.GoodsModel.GetGoodsType();
            typeiddpl.Items.Clear();
            typeiddpl.Items.Add(new ListItem("请选择", "0"));
            foreach (Symevik.Entity.GoodsTypeInfo typeInfo in list)
            {
                typeiddpl.Items.Add(new ListItem(typeInfo.TypeName, typeInfo.TypeId.ToString()));
            }
            typeiddpl.ClearSelection();
        }

        private void GroupLoad()
        {
            groupiddpl.Items.Clear();
            // This local typeid comes from the dropdown and hides the query-string field of the
            // same name.
            int typeid = Utils.StrToInt(typeiddpl.SelectedValue, 0);
            if (typeid > 0)
            {
                Symevik.Entity.GoodsTypeInfo ptypeInfo = Symevik.Core.GoodsModel.GetGoodsTypeById(typeid);
                if (ptypeInfo != null)
                {
                    char[] splitchar = new char[] { '\r', '\n' };
                    // Splitting on both '\r' and '\n' gives an empty entry inside each "\r\n".
                    // Empty entries are skipped, but i still counts them. For example,
                    // "Size\r\nColor" yields item values 0 and 2 at list positions 0 and 1.
                    string[] arrray = ptypeInfo.GroupList.Split(splitchar);
                    for (int i = 0; i < arrray.Length; i++)
                    {
                        if (arrray[i] != string.Empty)
                        {
                            groupiddpl.Items.Add(new ListItem(arrray[i], i.ToString()));
                        }
                    }
                }
            }
            groupiddpl.ClearSelection();
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            // Nothing is saved while any validator on the page fails.
            if (Page.IsValid)
            {
                StringBuilder tempattr = new StringBuilder();
                switch (formatTypedpl.SelectedValue.ToLower())
                {
                    case "nvarchar":
                        // Pipes and commas are removed from plain text values.
                        tempattr.Append(AttrValuetb.Text.Trim().Replace("|", "").Replace(",", ""));
                        break;
                    case "color":
                        tempattr.Append("<Color>");
                        // Lines are split on '\r', and stray '\n' is trimmed from each. A line is
                        // kept only if it is exactly value|label with both parts filled. For
                        // example, "red|Red\r\nx\r\nblue|Blue" gives two item elements inside the
                        // Color element, value "red" with text "Red" and value "blue" with text
                        // "Blue", and the line "x" is dropped.
                        string[] striparr = AttrValuetb.Text.Trim().Split('\r');
                        foreach (string s in striparr)
                        {
                            string temp = s.TrimEnd('\n');
                            string temp1 = temp.TrimStart('\n');
                            if (temp1 != string.Empty)
                            {
                                string[] tp = temp1.Split('|');
                                if (tp.Length == 2 && tp[0] != string.Empty && tp[1] != string.Empty)
                                {
                                    tempattr.Append("<item value=\"" + tp[0] + "\">" + tp[1] + "</item>");
                                }
                            }
                        }
                        tempattr.Append("</Color>");
                        break;
                }
                // For formats other than the two above, the builder stays empty, so AttrValue is
                // saved as an empty string. Radio lists and the group dropdown are stored by
                // SelectedIndex, which Page_Load uses as item indexes when editing.
                AttributeInfo model = new AttributeInfo
                {
                    AttrId = attrid,
                    AttrName = attrNametb.Text.Trim(),
                    AttrType = (byte)AttrTypecb.SelectedIndex,
                    AttrValue = tempattr.ToString(),
                    GroupId = (short)groupiddpl.SelectedIndex,
                    InputType = (byte)InputTypecb.SelectedIndex,
                    IsLinked = (byte)IsLinkedcb.SelectedIndex,
                    SearchIs = (byte)SearchIscb.SelectedIndex,
                    SortId = (short)Utils.StrToInt(sortidtb.Text.Trim(), 0),
                    TypeId = (short)Utils.StrToInt(typeiddpl.SelectedValue, 0),
                    FormatType = formatTypedpl.SelectedValue.ToLower()
                };
                Symevik.Core.GoodsModel gm = new Symevik.Core.GoodsModel();
                // An id from the query means update. Otherwise a CreateAttribute result above zero
                // counts as success.
                if (model.AttrId > 0)
                {
                    gm.UpdateAttribute(model);
                    OperateInfo1.SetInfo("", "商品属性更新成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_attribute.aspx?typeid=" + typeid + "\">点此直接返回</a>。");
                }
                else if (gm.CreateAttribute(model) > 0)
                {
                    OperateInfo1.SetInfo("", "商品属性添加成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_attribute.aspx?typeid=" + typeid + "\">点此直接返回</a>。");
                }
                else
                {
                    OperateInfo1.SetInfo("", "商品属性添加失败，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_attribute.aspx?typeid=" + typeid + "\">点此直接返回</a>。");
                }
                // The second view shows the message. The script then sends the browser to the list
                // for the query's typeid after 2000 ms.
                MultiView1.ActiveViewIndex = 1;
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_attribute.aspx?typeid=" + typeid + "'\",2000);</script>");
            }
        }

        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_attribute.aspx?typeid=" + typeid);
        }
        protected void typeiddpl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the type reloads the groups, which clears any group picked before.
            GroupLoad();
        }
        protected void InputTypecb_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The value row is visible only while the second input type is selected.
            valueTR.Visible = InputTypecb.Items[1].Selected;
        }
    }
}
