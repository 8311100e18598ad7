/*
 * Lets an administrator create or edit an area, picking its parent area, its area group and
 * whether its name shows in bold. On the first request the parent and group lists are filled. If
 * the query string carries an id, that area's values are then preselected. On submit the form is
 * turned into an AreaInfo; when editing, the fields the form lacks are copied from the stored
 * record before AreaCenter updates or creates it. A result view then replaces the form, and a
 * script returns to the list page after two seconds. Changing the parent copies that parent's
 * group and locks the group list.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.manager.shipping {
    public partial class edit_area : AdminPage {
        protected void Page_Load(object sender, EventArgs e) {
            // Lists are filled only on the first request, so a postback does not rebuild them and
            // lose the user's choices. SetParent and LoadGroup must run before the preselection
            // loops, which match against the items they add.
            if (!IsPostBack) {
                SetParent();
                LoadGroup();
                if (SYMEVIKRequest.GetInt("id", 0) > 0) {
                    AreaInfo info = AreaCenter.GetAreaById(SYMEVIKRequest.GetInt("id", 0));
                    // An id that matches no stored area sends the user back to the list page
                    // instead of showing an empty form.
                    if (info == null) {
                        Response.Redirect("admin_area.aspx");
                        return;
                    }
                    // The preselection is cleared first so that exactly one parent item ends up
                    // marked as selected.
                    Parentdpl.ClearSelection();
                    foreach (ListItem item in Parentdpl.Items) {
                        if (item.Value == info.ParentId.ToString()) {
                            item.Selected = true;
                            break;
                        }
                    }
                    Nametb.Text = info.Name;
                    // Bold is detected by a case-insensitive substring test, so a Style such as
                    // "FONT-WEIGHT:BOLD;color:red" checks the box.
                    boldcb.Checked = info.Style.ToLower().Contains("font-weight:bold");
                    // If no group item matches, the "0" placeholder stays selected.
                    foreach (ListItem item in areagroupdpl.Items) {
                        if (item.Value == info.GroupId.ToString()) {
                            item.Selected = true;
                            break;
                        }
                    }
                    // Areas deeper than the first level keep their group locked, as
                    // Parentdpl_SelectedIndexChanged does when a parent is picked.
                    if (info.Depth>1) {
                        areagroupdpl.Enabled = false;
                    }
                    addbtn.Text = "更新";
                }
            }
        }

        private void SetParent() {
            Parentdpl.Items.Clear();
            // Value "0" becomes ParentId 0 when the form is saved.
            Parentdpl.Items.Add(new ListItem("无（作为一级分类）", "0"));
            var dt = Symevik.Core.AreaCenter.GetAreasForList();
            foreach (var item in dt) {
                Parentdpl.Items.Add(new ListItem(item.ItemName, item.ItemValue));
            }
            Parentdpl.ClearSelection();
        }

        private void LoadGroup() {
            areagroupdpl.Items.Clear();
            // The placeholder value "0" becomes GroupId 0 on save.
            areagroupdpl.Items.Add(new ListItem("请选择", "0"));
            var dt = Symevik.Core.AreaCenter.GetAreaGroup();
            foreach (var item in dt) {
                areagroupdpl.Items.Add(new ListItem(item.GroupName, item.GroupId.ToString()));
            }
            Parentdpl.ClearSelection();
        }

        protected void addbtn_Click(object sender, EventArgs e) {
            if (Page.IsValid) {
                AreaInfo info = new AreaInfo() {
                    Id = SYMEVIKRequest.GetInt("id", 0), SubCount = 0, 
                    StaticPath = string.Empty,
                    Children = string.Empty, Hits = 0,
                    Name = Nametb.Text.Trim(), Domain = string.Empty, ParentId = Utils.StrToInt(Parentdpl.SelectedValue, 0),
                    SortId = 0, Style = boldcb.Checked ? "font-weight:bold;" : string.Empty, ParentPath = string.Empty, Template = string.Empty,
                    GroupId = Utils.StrToInt(areagroupdpl.SelectedValue, 0)
                };
                // Only an existing id is looked up. Counters, paths, template and domain are not
                // on the form, so they are copied from the stored record to keep an update from
                // blanking them.
                AreaInfo old = info.Id > 0 ? AreaCenter.GetAreaById(info.Id) : null;
                if (old != null) {
                    info.SubCount = old.SubCount; info.StaticPath = old.StaticPath; info.Children = old.Children;
                    info.Hits = old.Hits; info.SortId = old.SortId; info.ParentPath = old.ParentPath;
                    info.Template = old.Template; info.Domain = old.Domain;
                    // The old bold rule, with or without its semicolon, is removed and the
                    // checkbox's value appended, so other rules survive. For example, old
                    // "color:red;font-weight:bold;" becomes "color:red;" when unchecked and stays
                    // "color:red;font-weight:bold;" when checked.
                    info.Style = (old.Style ?? string.Empty).Replace("font-weight:bold;", string.Empty).Replace("font-weight:bold", string.Empty) + info.Style;
                }
                AreaCenter bll = new AreaCenter();
                // Any id above 0 takes the update path. A create result of 0 or less is reported
                // as the area already existing.
                if (info.Id > 0) {
                    bll.UpdateArea(info);
                    OperateInfo1.SetInfo("", "区域信息已成功更新，现在将返回用户管理页面！<br/>如果长时间没有响应，请<a href=\"admin_area.aspx\">点此直接返回</a>。");
                } else if (bll.CreateArea(info) > 0) {
                    OperateInfo1.SetInfo("", "区域信息已成功添加，现在将返回用户管理页面！<br/>如果长时间没有响应，请<a href=\"admin_area.aspx\">点此直接返回</a>。");
                } else {
                    OperateInfo1.SetInfo("false.jpg", "区域信息已存在，请确认后重试！");
                }
                // Index 1 is View2, which holds the OperateInfo1 message; the index is also kept
                // in ViewState under "v".
                ViewState["v"] = MultiView1.ActiveViewIndex = 1;
                // The client-side timer returns to the list page after 2000 ms.
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_area.aspx'\",2000);</script>");
            }
        }

        protected void backbtn_Click(object sender, EventArgs e) {
            Response.Redirect("admin_area.aspx");
        }

        protected void Parentdpl_SelectedIndexChanged(object sender, EventArgs e) {
            var itemid = Utils.StrToInt(Parentdpl.SelectedValue, 0);
            // Choosing "0" (no parent) leaves the group list and its enabled state as they were.
            if (itemid > 0) {
                var area = Symevik.Core.AreaCenter.GetAreaById(itemid);
                if (area != null) {
                    this.areagroupdpl.ClearSelection();
                    foreach (ListItem item in this.areagroupdpl.Items) {
                        if (item.Value == area.GroupId.ToString()) {
                            item.Selected = true;
                            break;
                        }
                    }
                    this.areagroupdpl.Enabled = false;

                } else {
                    // A parent id that no longer exists sends the user back to the list page.
                    this.Response.Redirect("admin_area.aspx");
                    return;
                }
            }
        }
    }
}
