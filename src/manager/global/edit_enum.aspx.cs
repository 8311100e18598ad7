/*
 * Adds or edits one item of an enumeration group: its group, name, value and sort order. On first
 * load the group list is bound, and when the query string holds a positive id the saved item is
 * loaded and its group selected. On submit the form becomes an EnumInfo that is updated when id is
 * positive and created otherwise. The result then shows in the second view, and a script returns
 * to the group list after two seconds.
 */
using System;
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
    public partial class edit_enum : Symevik.Core.AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // The group list has to be bound before the saved group can be selected in it.
                GroupLoad();
                if (SYMEVIKRequest.GetInt("id", 0) > 0)
                {
                    EnumInfo info = EnumCollection.GetEnumById(SYMEVIKRequest.GetInt("id", 0));
                    if (info == null)
                    {
                        // Response.Redirect with only a URL ends the response, so the field
                        // assignments below are not reached when the item is missing.
                        Response.Redirect("admin_enumgroup.aspx");
                    }
                    else
                    {
                        groupdpl.ClearSelection();
                        foreach (ListItem li in groupdpl.Items)
                        {
                            if (li.Value == info.GroupId.ToString())
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                    }
                    itemnametb.Text = info.ItemName;
                    itemvaluetb.Text = info.ItemValue;
                    sortidtb.Text = info.SortId.ToString();
                }
            }
        }

        /// <summary>
        /// Binds all enumeration groups, with GroupName as the text and GroupId as the value.
        /// </summary>
        private void GroupLoad()
        {
            IList<EnumGroupInfo> list = EnumCollection.GetEnumGroup();
            groupdpl.Items.Clear();
            groupdpl.DataSource = list;
            groupdpl.DataTextField = "GroupName";
            groupdpl.DataValueField = "GroupId";
            groupdpl.DataBind();
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                EnumInfo info = new EnumInfo();
                // id comes from the query string on every postback; 0 or a missing id leads to
                // CreateEnum.
                info.EnumId = SYMEVIKRequest.GetInt("id", 0);
                info.GroupId = Utils.StrToInt(groupdpl.SelectedValue, 0);
                info.ItemName = itemnametb.Text.Trim();
                info.ItemValue = itemvaluetb.Text.Trim();
                // ParentId and Sign are always saved as 0 from this form.
                info.ParentId = 0;
                // A sort order that is empty or not a number is saved as 0.
                info.SortId = Utils.StrToInt(sortidtb.Text.Trim(), 0);
                info.Sign = 0;
                EnumCollection EC = new EnumCollection();
                if (info.EnumId > 0)
                {
                    EC.UpdateEnum(info);
                    OperateInfo1.SetInfo("", "联动信息已成功更新，现在将返回用户管理页面！<br/>如果长时间没有响应，请<a href=\"admin_enumgroup.aspx\">点此直接返回</a>。");
                }
                else
                {
                    // Only a positive return from CreateEnum counts as a successful add.
                    if (EC.CreateEnum(info) > 0)
                        OperateInfo1.SetInfo("", "联动信息已添加，现在将返回页面！<br/>如果长时间没有响应，请<a href=\"admin_enumgroup.aspx\">点此直接返回</a>。");
                    else
                        OperateInfo1.SetInfo("", "联动信息添加失败，现在将返回页面！<br/>如果长时间没有响应，请<a href=\"admin_enumgroup.aspx\">点此直接返回</a>。");
                }
                MultiView1.ActiveViewIndex = 1;
                // Gives the user two seconds to read the result before returning to the group
                // list.
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_enumgroup.aspx'\",2000);</script>");
            }
        }
        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_enumgroup.aspx");
        }
    }
}
