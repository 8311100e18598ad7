/*
 * Issues copies of an existing coupon to users, either to one named member or to every user
 * returned for a chosen role. On the first request it fills the coupon and role drop-downs and,
 * when an "id" query value is given, preselects the coupon with that id. addbtn_Click looks up the
 * selected coupon, then creates the requested number of copies for each target user, each with a
 * random 16-character serial and an expiry a set number of days from now. usercb_CheckedChanged
 * switches the form between single-user and role modes by enabling the matching inputs and
 * validator. The outcome then shows in the result view before a timed return to
 * admin_usercoupon.aspx.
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
using Symevik.Core;
using Symevik.Common;

namespace Symevik.WebSite.manager.coupon
{
    public partial class edit_usercoupon : AdminPage
    {
        /// <summary>
        /// Here id names a coupon to preselect in the drop-down; no user coupon is loaded for
        /// editing.
        /// </summary>
        private int id = SYMEVIKRequest.GetInt("id", 0);

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // The lists are built only on the first request; rebuilding them on postbacks
                // would clear their items and reset the selections.
                CouponLoad();
                RoleLoad();
                chooseUser.Text = "<a href=\"javascript:void(0)\" onclick=\"javascript:OpenUserList();\">选择会员</a>";
                if (id > 0)
                {
                    // If no item matches the id, ClearSelection has already run, so the
                    // placeholder stays shown.
                    foreach (ListItem item in coupondpl.Items)
                    {
                        if (item.Value == id.ToString())
                        {
                            item.Selected = true;
                            break;
                        }
                    }
                }
            }
            Page.DataBind();
        }

        private void CouponLoad()
        {
            // Only coupons matching [StatusId] = 99 are offered, newest id first.
            IList<CouponInfo> list = CouponCenter.GetCoupon(0, "[StatusId] = 99", "ORDER BY [CouponId] DESC");
            coupondpl.Items.Clear();
            // The placeholder carries value "0", so an unchosen list gives coupon id 0 in
            // addbtn_Click.
            coupondpl.Items.Add(new ListItem("请选择", "0"));
            foreach (CouponInfo info in list)
            {
                coupondpl.Items.Add(new ListItem(info.CouponName, info.CouponId.ToString()));
            }
            coupondpl.ClearSelection();
        }

        private void RoleLoad()
        {
            IList<RoleInfo> list = UserCenter.GetRoleInfo(string.Empty);
            roledpl.Items.Clear();
            // Same placeholder; role 0 is what addbtn_Click passes to GetUsersInfo when no role is
            // chosen.
            roledpl.Items.Add(new ListItem("请选择", "0"));
            foreach (RoleInfo model in list)
            {
                roledpl.Items.Add(new ListItem(model.RoleName, model.RoleId.ToString()));
            }
            roledpl.ClearSelection();
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                CouponCenter bll = new CouponCenter();
                // A placeholder or unparsable selection becomes id 0; a null result leads to the
                // coupon-not-found message.
                CouponInfo cmodel = CouponCenter.GetCouponById(Utils.StrToInt(coupondpl.SelectedValue, 0));
                if (cmodel != null)
                {
                    if (usercb.Checked)
                    {
                        // The owner is found by the text typed in owneridtb; an id that is not
                        // positive shows the user-not-found message and creates nothing.
                        int userid = UserCenter.GetUserId(owneridtb.Text.Trim());
                        if (userid > 0)
                        {
                            // The count is parsed again on each loop test; a blank or non-numeric
                            // count becomes 0 and the loop creates nothing, while a count of 3
                            // creates three coupons with separate serials.
                            for (int i = 0; i < Utils.StrToInt(numbertb.Text.Trim(), 0); i++)
                            {
                                // Each copy gets its own 16-character serial from GetRandomString
                                // and an expiry counted from now, so 30 in daystb expires 30 days
                                // after creation; UserId starts at 0 and LastUse empty.
                                UserCouponInfo model = new UserCouponInfo()
                                {
                                    SN = Utils.GetRandomString(16),
                                    CouponId = cmodel.CouponId,
                                    OwnerId = userid,
                                    UserId = 0,
                                    CreateTime = System.DateTime.Now,
                                    ExpireTime = System.DateTime.Now.AddDays(Utils.StrToInt(daystb.Text.Trim(), 0)),
                                    LastUse = string.Empty,
                                    StatusId = (byte)99,
                                    Description = descriptiontb.Text.Trim(),
                                    Source = "系统赠送"
                                };
                                bll.CreateUserCoupon(model);
                            }
                            OperateInfo1.SetInfo("", "用户优惠券添加成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_usercoupon.aspx\">点此直接返回</a>。");
                        }
                        else
                        {
                            OperateInfo1.SetInfo("", "指定的用户不存在，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_usercoupon.aspx\">点此直接返回</a>。");
                        }
                    }
                    else
                    {
                        // Every user GetUsersInfo returns for the role receives the full count, so
                        // 10 users and a count of 2 create 20 user coupons.
                        IList<ShortUserInfo> list = UserCenter.GetUsersInfo(Utils.StrToInt(roledpl.SelectedValue, 0));
                        foreach (ShortUserInfo info in list)
                        {
                            for (int i = 0; i < Utils.StrToInt(numbertb.Text.Trim(), 0); i++)
                            {
                                UserCouponInfo model = new UserCouponInfo()
                                {
                                    SN = Utils.GetRandomString(16),
                                    CouponId = cmodel.CouponId,
                                    OwnerId = info.UserId,
                                    UserId = 0,
                                    CreateTime = System.DateTime.Now,
                                    ExpireTime = System.DateTime.Now.AddDays(Utils.StrToInt(daystb.Text.Trim(), 0)),
                                    LastUse = string.Empty,
                                    StatusId = (byte)99,
                                    Description = descriptiontb.Text.Trim(),
                                    Source = "系统赠送"
                                };
                                bll.CreateUserCoupon(model);
                            }
                        }
                        OperateInfo1.SetInfo("", "用户优惠券添加成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_usercoupon.aspx\">点此直接返回</a>。");
                    }
                }
                else
                {
                    OperateInfo1.SetInfo("", "指定的优惠券不存在，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_usercoupon.aspx\">点此直接返回</a>。");
                }
                // View2 holds OperateInfo1, so whichever message was set replaces the form.
                MultiView1.ActiveViewIndex = 1;
                // Returns the browser to the user coupon list after 2000 ms.
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_usercoupon.aspx'\",2000);</script>");
            }
        }

        protected void backbtn_Click(object sender, EventArgs e)
        {
            // Returns to the user coupon list without issuing anything.
            Response.Redirect("admin_usercoupon.aspx");
        }

        /// <summary>
        /// Reads both radio buttons, enabling the owner box only when usercb is checked and the
        /// role list only when rolecb is checked.
        /// </summary>
        protected void usercb_CheckedChanged(object sender, EventArgs e)
        {
            owneridtb.Enabled = usercb.Checked;
            roledpl.Enabled = rolecb.Checked;
            if (owneridtb.Enabled)
            {
                // In single-user mode the role selection is cleared and its validator disabled, so
                // a role left over from the other mode cannot block submitting.
                owneridtb.CanBeNull = "必填";
                chooseUser.Text = "<a href=\"javascript:void(0)\" onclick=\"javascript:OpenUserList();\">选择会员</a>";
                roledpl.ClearSelection();
                roleValidator.Enabled = false;
            }
            else
            {
                // In role mode the typed owner name, the hidden user id and the member-picker link
                // are cleared, and the role validator is turned on.
                chooseUser.Text = "";
                owneridtb.Text = "";
                owneridtb.CanBeNull = "";
                userIdtb.Value = "";
                roleValidator.Enabled = true;
            }
        }
    }
}
