/*
 * Loads one menu entry into a form and saves the form back as a new or updated menu. On the first
 * request, Page_Load fills the role and group check lists before it reads the entry, because the
 * selection loops can only tick items that already exist. The query value id picks the entry;
 * without one, the form starts empty. On submit, addbtn_Click rebuilds a MenuInfo from the
 * controls, and the same id decides whether it is updated or created. It then switches to the
 * result view and sends the browser back to the menu list at the entry's parent.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Common;
using Symevik.Core;
using Symevik.Config;
using Symevik.Cache;
using Symevik.Entity;

namespace Symevik.WebSite.manager.global
{
    /// <summary>
    /// 编辑菜单
    /// </summary>
    public partial class edit_menu :AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Filling runs only on the first request, so a postback keeps the user's posted edits
            // instead of reloading them.
            if (!IsPostBack)
            {
                InitalRoles();
                InitalAdminRoles();

                if (Symevik.Common.SYMEVIKRequest.GetInt("id", 0) > 0)
                {
                    MenuInfo mi = Symevik.Core.Menus.GetMenuById(Symevik.Common.SYMEVIKRequest.GetInt("id", 0));
                    // An id that matches no menu sends the user back to the menu list instead of
                    // showing an empty edit form.
                    if (mi != null)
                    {
                        addbtn.Text = "更新";
                        // When the parent has no name, the label shows 无 (none).
                        parentname.InnerText = Symevik.Core.Menus.GetMenuName(mi.ParentId) == string.Empty ? "无" : Symevik.Core.Menus.GetMenuName(mi.ParentId);
                        // The parent id travels in the hidden field so that addbtn_Click can read
                        // it back on submit.
                        parentIdtb.Value = mi.ParentId.ToString();
                        menuNametb.Text = mi.MenuName;
                        urltb.Text= mi.Url;
                        // Target is trimmed before the comparison, so padding in the stored value
                        // still matches, and only the first matching item is selected.
                        targetcb.ClearSelection();
                        foreach (ListItem li in this.targetcb.Items)
                        {
                            if (li.Value == mi.Target.Trim())
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                        csstb.Text = mi.Style;
                        jstb.Text = mi.Js;
                        imagetb.Text = mi.Image;
                        rolescb.ClearSelection();
                        // RoleIds is a comma list matched against the item values from
                        // InitalRoles. For example, "1,3" ticks the items with values "1" and "3",
                        // and whole strings are compared, so "13" never ticks "1". A null RoleIds
                        // makes Split throw.
                        foreach (ListItem li in this.rolescb.Items)
                        {
                            if (mi.RoleIds.Split(',').Contains(li.Value))
                            {
                                li.Selected = true;
                            }
                        }

                        groupcb.ClearSelection();
                        // Group ids are matched the same way, against the RankId values that
                        // InitalAdminRoles loads.
                        foreach (ListItem li in this.groupcb.Items)
                        {
                            if (mi.GroupIds.Split(',').Contains(li.Value))
                            {
                                li.Selected = true;
                            }
                        }
                        // Item 0 means open and item 1 means closed. addbtn_Click reads
                        // Items[0].Selected back, so the item order must keep this meaning.
                        isopentb.ClearSelection();
                        if (mi.IsOpen)
                        {
                            isopentb.Items[0].Selected = true;
                        }
                        else 
                        {
                            isopentb.Items[1].Selected = true;
                        }
                        desctb.Text = mi.Description;
                        sortidtb.Text = mi.SortId.ToString();

                    }
                    else
                    {
                        this.Response.Redirect("admin_menu.aspx");
                    }
                }
                else
                {
                    // With no id, a startup script calls the client function getchild with 0 once
                    // the page has loaded.
                    this.Page.ClientScript.RegisterStartupScript(GetType(), "child",
               "<script language=\"javascript\">getchild(0);</script>");
                }
            }
        }

        /// <summary>
        /// Text is the role name and the value is the role id, which is what RoleIds stores.
        /// Clearing first keeps repeated calls from duplicating items.
        /// </summary>
        private void InitalRoles()
        {
            IList<RoleInfo> rli = UserCenter.GetRoleInfo(string.Empty);
            rolescb.Items.Clear();
            foreach (RoleInfo ri in rli)
            {
                rolescb.Items.Add(new ListItem(ri.RoleName, ri.RoleId.ToString()));
            }
        }
        /// <summary>
        /// Each item shows the TypeName and keeps the RankId as its value; GroupIds stores these
        /// rank ids.
        /// </summary>
        private void InitalAdminRoles()
        {
            Symevik.Core.Admins admins = new Symevik.Core.Admins();
            IList<Symevik.Entity.AdminRoleInfo> ari = admins.GetAdminRole();
            groupcb.Items.Clear();
            foreach (Symevik.Entity.AdminRoleInfo ur in ari)
            {
                groupcb.Items.Add(new ListItem(ur.TypeName, ur.RankId.ToString()));
            }
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                string roleids = string.Empty;
                string groupids = string.Empty;
                // Checked values are joined with a trailing comma that TrimEnd removes below.
                // Ticking 2 and 5 gives "2,5," and then "2,5"; ticking none gives an empty string.
                foreach (ListItem item in this.rolescb.Items)
                {
                    if (item.Selected)
                        roleids += item.Value + ",";
                }
                foreach (ListItem item in this.groupcb.Items)
                {
                    if (item.Selected)
                        groupids += item.Value + ",";
                }

                // MenuId comes from the query string rather than the form, so the id that loaded
                // the entry decides between update and create. ParentId and SortId fall back to 0
                // when they do not parse.
                Symevik.Entity.MenuInfo mi = new MenuInfo()
                {
                    MenuId = Symevik.Common.SYMEVIKRequest.GetInt("id", 0),
                    Description = desctb.Text.Trim(),
                    Image = imagetb.Text.Trim(),
                    IsFolder = false,
                    IsOpen = isopentb.Items[0].Selected,
                    Js = jstb.Text.Trim(),
                    KeyId = string.Empty,
                    MenuName = menuNametb.Text.Trim(),
                    ParentId = Symevik.Common.Utils.StrToInt(parentIdtb.Value, 0), 
                    SortId = Symevik.Common.Utils.StrToInt(sortidtb.Text.Trim(), 0),
                    Style = csstb.Text.Trim(),
                    Target = targetcb.SelectedValue,
                    Url = urltb.Text.Trim(),
                    UserId = 0,
                    GroupIds = groupids.TrimEnd(','),
                    RoleIds = roleids.TrimEnd(',')
                };
                Symevik.Core.Menus menus = new Symevik.Core.Menus();
                if (mi.MenuId > 0)
                {
                    menus.UpdateMenu(mi);
                    OperateInfo1.SetInfo("", "菜单信息已成功更新，现在将返回用户管理页面！<br/>如果长时间没有响应，请<a href=\"admin_menu.aspx?pid="+mi.ParentId+"\">点此直接返回</a>。");
                }
                else
                {
                    // A return value above zero counts as success; anything else shows the failure
                    // message.
                    if (menus.CreateMenu(mi) > 0)
                    {
                        OperateInfo1.SetInfo("", "菜单已成功添加，现在将返回用户管理页面！<br/>如果长时间没有响应，请<a href=\"admin_menu.aspx?pid=" + mi.ParentId + "\">点此直接返回</a>。");
                    }
                    else
                    {
                        OperateInfo1.SetInfo("", "菜单添加失败，请确认数据库连接可用！<br/>如果长时间没有响应，请<a href=\"admin_menu.aspx?pid=" + mi.ParentId + "\">点此直接返回</a>。");
                    }
                }
                // The chained assignment shows View2, where OperateInfo1 displays the message, and
                // also stores 1 in view state under v.
                ViewState["v"] = MultiView1.ActiveViewIndex = 1;
                // After 2000 ms the script returns the browser to the list, opened at the saved
                // entry's parent through pid.
                this.Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_menu.aspx?pid=" + mi.ParentId + "'\",2000);</script>");
            }
        }
        /// <summary>
        /// Leaves without saving, and unlike the redirect after a save, passes no pid.
        /// </summary>
        protected void backbtn_Click(object sender, EventArgs e)
        {
            this.Response.Redirect("admin_menu.aspx");
        }
    }
}
