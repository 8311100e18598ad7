/*
 * Admin form that edits a package record when the "id" query value is positive, or creates one
 * when it is 0. On first load with a positive id it fills the text boxes, selects the matching
 * status and locks the user name box. A missing record redirects to the list. On submit a new
 * PackagesInfo is built entirely from the form fields. The user name is resolved to an id, then
 * the record is updated or created depending on the id. The page ends on a result view with a
 * timed redirect.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Symevik.Common;
using Symevik.Config;
using Symevik.Entity;
using Symevik.Core;
using Symevik.Control;
using Symevik.Enum;

namespace Symevik.WebSite.manager.order
{
    public partial class edit_packages : AdminPage
    {
        /// <summary>
        /// 0 means create mode: the form starts empty and addbtn_Click calls CreatePackages instead
        /// of UpdatePackages.
        /// </summary>
        int id = SYMEVIKRequest.GetInt("id", 0);
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // There is no else branch, so with id 0 the blank form is shown for a new package.
                if (id > 0)
                {
                    addbtn.Text = "更新";
                    PackagesInfo pw = PackagesCenter.GetPackagesById(id);
                    if (pw != null)
                    {
                        addresstb.Text = pw.Address;
                        zipcodetb.Text = pw.Zipcode;
                        realnametb.Text = pw.RealName;
                        teltb.Text = pw.Tel;
                        numberstb.Text = pw.Numbers.ToString();
                        besttimetb.Text = pw.BestTime;
                        // The selection is cleared first so that only the item whose value equals
                        // the stored StatusId stays selected; if no item matches, none is
                        // selected.
                        statusIdcb.ClearSelection();
                        foreach (ListItem li in statusIdcb.Items)
                        {
                            if (li.Value == pw.StatusId.ToString())
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                        userNametb.Text = UserCenter.GetUserName(pw.UserId);
                        // In edit mode the user name box is locked; addbtn_Click still resolves
                        // the owner from its text.
                        userNametb.Enabled = false;
                    }
                    else
                    {
                        Response.Redirect("admin_Packages.aspx");
                    }
                }
            }
            Page.DataBind();
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                // The record is rebuilt from the form rather than loaded, so every field shown is
                // written back. AddTime is set to the current time on both create and update.
                PackagesInfo p = new PackagesInfo
                {
                    PackageId = id,
                    Address = addresstb.Text.Trim(),
                    Zipcode = zipcodetb.Text.Trim(),
                    RealName = realnametb.Text.Trim(),
                    Tel = teltb.Text.Trim(),
                    Numbers = Utils.StrToInt(numberstb.Text.Trim(), 0),
                    BestTime = besttimetb.Text.Trim(),
                    UserId = UserCenter.GetUserId(userNametb.Text.Trim()),
                    AddTime = DateTime.Now,
                    StatusId = byte.Parse(statusIdcb.SelectedValue),
                };
                PackagesCenter pc = new PackagesCenter();
                // A user id of 0 or less means the name did not resolve, and nothing is saved.
                if (p.UserId > 0)
                {
                    // The update result is not checked; only creation reports failure through its
                    // return value.
                    if (p.PackageId > 0)
                    {
                        pc.UpdatePackages(p);
                        OperateInfo1.SetInfo("", "包裹更新成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_packages.aspx\">点此直接返回</a>。");
                    }
                    else
                    {
                        // CreatePackages returning a value above 0 counts as success.
                        if (pc.CreatePackages(p) > 0)
                        {
                            OperateInfo1.SetInfo("", "包裹添加成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_packages.aspx\">点此直接返回</a>。");
                        }
                        else
                        {
                            OperateInfo1.SetInfo("", "包裹添加失败，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_packages.aspx\">点此直接返回</a>。");
                        }
                    }
                }
                else
                {
                    OperateInfo1.SetInfo("", "包裹添加失败，用户不存在！现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_packages.aspx\">点此直接返回</a>。");
                }
                // Index 1 is View2, where OperateInfo1 shows the message just set.
                MultiView1.ActiveViewIndex = 1;
                // Written straight into the response; sends the browser to the package list after
                // 2000 ms.
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_packages.aspx'\",2000);</script>");
            }
        }

        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_packages.aspx");
        }
    }
}
