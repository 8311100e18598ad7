/*
 * Edits or creates a user group (role) in the admin area. On first load, an id query value above
 * zero loads that role's settings into the form; without one, the form starts blank for a new
 * role. On submit, the form is read back into a RoleInfo. The role is updated when the id is
 * positive and created otherwise. The page then switches MultiView1 to its result view and sends
 * the browser to admin_role.aspx after two seconds.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.manager.member
{
    public partial class edit_role : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The active view index is kept in ViewState so the form view (0) or the result
                // view (1) can be restored from it.
                if (this.ViewState["v"] == null)
                {
                    this.ViewState["v"] = MultiView1.ActiveViewIndex = 0;
                }
                else
                {
                    MultiView1.ActiveViewIndex = Symevik.Common.Utils.StrToInt(this.ViewState["v"].ToString(), 0);
                }
                // With no id, or an id of 0 or less, nothing is loaded and the blank form serves
                // as the create form.
                if (SYMEVIKRequest.GetInt("id", 0) > 0)
                {
                    RoleInfo roleinfo = UserCenter.GetRoleInfoById(SYMEVIKRequest.GetInt("id", 0));
                    // For an unknown id, the page shows an alert and steps back in browser history
                    // instead of showing an empty form.
                    if (roleinfo == null)
                    {
                        Response.Write("<script language=\"javascript\">alert('对不起，指定的用户组并不存在！');history.go(-1);</script>");
                        return;
                    }
                    rolenametb.Text = roleinfo.RoleName;
                    desctb.Text = roleinfo.Description;
                    colortb.Text = roleinfo.Color;
                    roleavatartb.Text = roleinfo.RoleAvatar;
                    lowcredittb.Text = roleinfo.LowCredit.ToString();
                    lowgoldentb.Text = roleinfo.LowGolden.ToString();
                    checkremarktb.ClearSelection();
                    // The radio list is stored inverted: item 1 stands for CheckRemark 0 and item
                    // 0 for any other value. setbtn_Click maps it back the same way.
                    if (roleinfo.CheckRemark == 0)
                    {
                        checkremarktb.Items[1].Selected = true;
                    }
                    else
                    {
                        checkremarktb.Items[0].Selected = true;
                    }
                    maxlengthtb.Text = roleinfo.MaxRemarkLen.ToString();
                    allowextb.Text = roleinfo.AllowExt;
                    maxsizetb.Text = roleinfo.MaxSize.ToString();
                    maxSpacetb.Text = roleinfo.MaxSpace.ToString();
                    discounttb.Text = roleinfo.Discount.ToString();
                    Billingtb.ClearSelection();
                    // Billing and CheckType are used directly as item positions, so each stored
                    // value must be a valid index into its list.
                    Billingtb.Items[roleinfo.Billing].Selected = true;
                    Subtracttb.Text = roleinfo.Subtract.ToString();
                    checktypetb.ClearSelection();
                    checktypetb.Items[roleinfo.CheckType].Selected = true;
                    allowregtb.ClearSelection();
                    if (roleinfo.AllowReg == 0)
                    {
                        allowregtb.Items[1].Selected = true;
                    }
                    else
                    {
                        allowregtb.Items[0].Selected = true;
                    }
                    // The two checkbox items mirror the role's "mail" and "message" entries read
                    // through the RoleInfo indexer. On save they are turned into the Powers
                    // string.
                    msgcb.Items[0].Selected = roleinfo["mail"];
                    msgcb.Items[1].Selected = roleinfo["message"];
                    // Rebate is stored as a fraction and shown as a whole percentage, e.g. 0.05 ×
                    // 100 = 5, formatted as "5".
                    rebatetb.Text=(roleinfo.Rebate * 100).ToString("N0");
                }
            }
        }
        protected void setbtn_Click(object sender, EventArgs e)
        {
            // Unparseable integer fields become 0 through StrToInt. The two decimal fields, by
            // contrast, must parse, or the save is refused with an alert.
            if (Page.IsValid)
            {
                decimal discount, rebate;
                if (!Decimal.TryParse(discounttb.Text.Trim(), out discount) || !Decimal.TryParse(rebatetb.Text.Trim(), out rebate))
                {
                    Response.Write("<script language=\"javascript\">alert('非法操作！');history.go(-1);</script>");
                    return;
                }
                // RoleId comes from the query string, so the same form both updates (id > 0) and
                // creates (id 0). IsMerchant is always saved as 0.
                RoleInfo roleinfo = new RoleInfo
                {
                    RoleId = SYMEVIKRequest.GetInt("id", 0),
                    RoleName = rolenametb.Text.Trim(),
                    Description = desctb.Text.Trim(),
                    Color = colortb.Text.Trim(),
                    RoleAvatar = roleavatartb.Text.Trim(),
                    LowCredit = Symevik.Common.Utils.StrToInt(lowcredittb.Text.Trim(), 0),
                    LowGolden = Symevik.Common.Utils.StrToInt(lowgoldentb.Text.Trim(), 0),
                    CheckRemark = checkremarktb.Items[1].Selected ? 0 : 1,
                    MaxRemarkLen = Symevik.Common.Utils.StrToInt(maxlengthtb.Text.Trim(), 0),
                    AllowExt = allowextb.Text.Trim(),
                    MaxSize = Symevik.Common.Utils.StrToInt(maxsizetb.Text.Trim(), 0),
                    MaxSpace = Symevik.Common.Utils.StrToInt(maxSpacetb.Text.Trim(), 0),
                    Discount = discount,
                    Billing = Billingtb.SelectedIndex,
                    Subtract = Symevik.Common.Utils.StrToInt(Subtracttb.Text.Trim(), 0),
                    CheckType = checktypetb.SelectedIndex,
                    AllowReg = allowregtb.Items[0].Selected ? 1 : 0,
                    Powers = string.Empty,
                    IsMerchant = 0,
                    Rebate =rebate/100
                };
                // Powers is built from the values of the checked items joined by commas. For
                // example, values a and b give "a,b," and then "a,b" after TrimEnd. With none
                // checked, Powers stays an empty string.
                string powerValue = "";
                foreach (ListItem li in msgcb.Items)
                {
                    if (li.Selected)
                    {
                        powerValue += li.Value + ",";
                    }
                }
                roleinfo.Powers = powerValue.TrimEnd(',');
                UserCenter usercenter = new UserCenter();
                if (roleinfo.RoleId > 0)
                {
                    usercenter.UpdateRole(roleinfo);
                    OperateInfo1.SetInfo("", "用户组信息已成功更新，现在将返回用户组管理页面！<br/>如果长时间没有响应，请<a href=\"admin_role.aspx\">点此直接返回</a>。");
                }
                else
                {
                    usercenter.CreateRole(roleinfo);
                    OperateInfo1.SetInfo("", "用户组信息已成功添加，现在将返回用户组管理页面！<br/>如果长时间没有响应，请<a href=\"admin_role.aspx\">点此直接返回</a>。");
                }
                // Switches to the result view that shows the OperateInfo1 message. The script
                // written next sends the browser to the list page after 2000 ms.
                this.ViewState["v"] = MultiView1.ActiveViewIndex = 1;
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_role.aspx'\",2000);</script>");
            }
            else
            {
                Response.Write("<script language=\"javascript\">alert('非法操作！');history.go(-1);</script>");
            }
        }
        /// <summary>
        /// Leaves without saving anything.
        /// </summary>
        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_role.aspx");
        }
    }
}
