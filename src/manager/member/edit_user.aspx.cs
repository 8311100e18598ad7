/*
 * Edits or creates a site user from the admin area. On first load, RoleBind fills the role list,
 * and an id query value above zero loads that user into the form. An unknown id redirects back to
 * admin_user.aspx, and an empty storage number is replaced by a newly generated unused one. On
 * submit, a positive id reloads the full user, overlays the form values and saves them in two
 * update calls. Otherwise a new UserInfo is built with fixed defaults plus the form values and
 * passed to CreateUser. Either way the page then switches MultiView1 to the result view and
 * redirects to admin_user.aspx after two seconds.
 */
using System;
using System.Collections.Generic;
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
    public partial class edit_user : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The view index is kept in ViewState so the form view (0) or the result view (1)
                // can be restored.
                if (this.ViewState["v"] == null)
                {
                    this.ViewState["v"] = MultiView1.ActiveViewIndex = 0;
                }
                else
                {
                    MultiView1.ActiveViewIndex = Symevik.Common.Utils.StrToInt(this.ViewState["v"].ToString(), 0);
                }
                // Roles must be bound before the user is loaded, because the loop below selects
                // the user's role among these items.
                RoleBind();
                if (SYMEVIKRequest.GetInt("id", 0) > 0)
                {
                    UserInfo userinfo = UserCenter.GetFullUserInfo(SYMEVIKRequest.GetInt("id", 0));
                    if (userinfo != null)
                    {
                        // These fields are given a CanBeNull text in edit mode. setbtn_Click only
                        // replaces the password and the answer when they are filled in, so leaving
                        // them blank keeps the stored values.
                        passwordtb.CanBeNull = "可为空";
                        passwordtb0.CanBeNull = "可为空";
                        asktb.CanBeNull = "可为空";
                        ansowertb.CanBeNull = "可为空";
                        usernametb.Text = userinfo.UserName;
                        emailtb.Text = userinfo.Email;
                        asktb.Text = userinfo.Ask;
                        // The stored answer is never shown. The box starts empty, and an empty
                        // answer on save leaves it unchanged.
                        ansowertb.Text = "";
                        scoretb.Text = userinfo.Score.ToString();
                        qqtb.Text = userinfo.Qq;
                        icqtb.Text = userinfo.Icq;
                        msntb.Text = userinfo.Msn;
                        rolelist.ClearSelection();
                        // Selects the first list item whose value equals the user's RoleId. If no
                        // role matches, the list stays with nothing selected.
                        foreach (ListItem li in rolelist.Items)
                        {
                            if (li.Value == userinfo.RoleId.ToString())
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                        NewsLetterlcb.Checked = userinfo.NewsLetter;
                        typeidcb.ClearSelection();
                        // TypeId is used directly as an item position, so it must be a valid index
                        // into typeidcb.
                        typeidcb.Items[userinfo.TypeId].Selected = true;
                        // The referrer's id travels in a hidden field so the create branch can
                        // read it back. The label shows either a placeholder (id 0 or less) or the
                        // referrer's user name.
                        referencer.Value = userinfo.Refencer.ToString();
                        userMoneyL.Text = userinfo.UserMoney.ToString("N2");
                        if (userinfo.Refencer <= 0)
                        {
                            referencerL.Text = "无";
                        }
                        else
                        {
                            referencerL.Text = UserCenter.GetUserName(userinfo.Refencer);
                        }
                        weixintb.Text = userinfo.Weixin;
                        alipaytb.Text = userinfo.Alipay;
                        alipayHoldertb.Text = userinfo.AlipayHolder;
                        // Users without a storage number get a proposed one. Random 4-character
                        // codes are drawn until GetUserIdByStorageNo reports no user holding the
                        // code. The code is only shown here and is saved only if the form is
                        // submitted.
                        if (userinfo.StorageNo == string.Empty)
                        {
                            string libitStr = string.Empty;
                            do
                            {
                                libitStr = Utils.GenerateRandom(4);
                            }
                            while (UserCenter.GetUserIdByStorageNo(libitStr) > 0);

                            storageNotb.Text = libitStr;
                        }
                        else
                        {
                            storageNotb.Text = userinfo.StorageNo;
                        }
                        codoNotb.Text = userinfo.CodeNo;
                    }
                    else
                    {
                        Response.Redirect("admin_user.aspx");
                    }
                }
            }
        }

        /// <summary>
        /// Clears the list before adding, so each call yields exactly one item per role. The role
        /// name is the item text and the RoleId is the item value.
        /// </summary>
        private void RoleBind()
        {
            rolelist.Items.Clear();
            IList<RoleInfo> groupList = UserCenter.GetRoleInfo(string.Empty);
            foreach (RoleInfo groupinfo in groupList)
            {
                rolelist.Items.Add(new System.Web.UI.WebControls.ListItem(groupinfo.RoleName, groupinfo.RoleId.ToString()));
            }
        }
        protected void setbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                UserCenter usercenter = new UserCenter();
                // A positive id means editing an existing user. Anything else creates a new one.
                if (SYMEVIKRequest.GetInt("id", 0) > 0)
                {
                    // Starting from the stored record keeps every field this form does not show,
                    // which is then written back unchanged.
                    UserInfo userinfo = UserCenter.GetFullUserInfo(SYMEVIKRequest.GetInt("id", 0));
                    userinfo.UserName = usernametb.Text.Trim();
                    if (passwordtb.Text.Trim() != string.Empty)
                    {
                        userinfo.Password=passwordtb.Text.Trim();
                        // A new password is saved through its own UpdatePassword call as well as
                        // being set on userinfo.
                        usercenter.UpdatePassword(userinfo.UserId, passwordtb.Text.Trim(), false);
                    }
                    userinfo.Email = emailtb.Text.Trim();
                    userinfo.Ask = asktb.Text.Trim();
                    if (ansowertb.Text.Trim() != string.Empty)
                    {
                        userinfo.Ansower = ansowertb.Text.Trim();
                    }
                    userinfo.Score = Utils.StrToInt(scoretb.Text.Trim(), 0);
                    userinfo.Qq = qqtb.Text.Trim();
                    userinfo.Icq = icqtb.Text.Trim();
                    userinfo.Msn = msntb.Text.Trim();
                    userinfo.TypeId = typeidcb.SelectedIndex;
                    userinfo.RoleId = Utils.StrToInt(rolelist.SelectedValue, 0);
                    // A fresh Authstr is derived on every save from the MD5 of the current time
                    // (yyyyMMddhhmmss) followed by the user name.
                    userinfo.Authstr = Symevik.Common.Utils.MD5(DateTime.Now.ToString("yyyyMMddhhmmss") + usernametb.Text.Trim());
                    userinfo.StorageNo = storageNotb.Text.Trim();
                    userinfo.CodeNo = codoNotb.Text.Trim();
                    userinfo.Alipay = alipaytb.Text.Trim();
                    userinfo.AlipayHolder = alipayHoldertb.Text.Trim();
                    userinfo.Weixin = weixintb.Text.Trim();
                    // The return value of UpdateShortUserInfo decides the message.
                    // UpdateExtUserField runs regardless of that result.
                    int i=usercenter.UpdateShortUserInfo(userinfo);
                    usercenter.UpdateExtUserField(userinfo);
                    if (i > 0)
                    {
                        OperateInfo1.SetInfo("", "用户信息已成功更新，现在将返回用户管理页面！<br/>如果长时间没有响应，请<a href=\"admin_user.aspx\">点此直接返回</a>。");
                    }
                    else
                    {
                        OperateInfo1.SetInfo("", "用户信息已成功更新，<strong class=\"red\">但库位号更新失败！（原因：系统中已存在相同库位号）</strong>，现在将返回用户管理页面！<br/>如果长时间没有响应，请<a href=\"admin_user.aspx\">点此直接返回</a>。");
                    }
                }
                else
                {
                    // New users get fixed defaults: zero balances and points, status 1, one login,
                    // one new private message, the request IP as both registration IP and last IP,
                    // and a fixed birthday.
                    UserInfo userinfo = new UserInfo();
                    userinfo.UserName = usernametb.Text.Trim();
                    userinfo.Password = passwordtb.Text.Trim();
                    userinfo.Email = emailtb.Text.Trim();
                    userinfo.Ask = asktb.Text.Trim();
                    userinfo.Ansower = ansowertb.Text.Trim();
                    userinfo.Score = Utils.StrToInt(scoretb.Text.Trim(), 0);
                    userinfo.Qq = qqtb.Text.Trim();
                    userinfo.Icq = icqtb.Text.Trim();
                    userinfo.Msn = msntb.Text.Trim();
                    userinfo.RoleId = Utils.StrToInt(rolelist.SelectedValue, 0);
                    userinfo.AdvancePayment= 0;
                    userinfo.AuthFlag= 0;
                    userinfo.Authstr= Symevik.Common.Utils.MD5(DateTime.Now.ToString("yyyyMMddhhmmss") + usernametb.Text.Trim());
                    userinfo.AuthTime= DateTime.Now;
                    userinfo.Avatar= string.Empty;
                    userinfo.Bio= string.Empty;
                    userinfo.Birthday= DateTime.Parse("1980-01-20");
                    userinfo.Gender= 0;
                    userinfo.HideEmail= false;
                    userinfo.IdCard= "";
                    userinfo.IgnorePM= "";
                    userinfo.JoinDate= DateTime.Now;
                    userinfo.LastIp= Symevik.Common.Utils.GetRealIP();
                    userinfo.LastLog= DateTime.Now;
                    userinfo.Address2= string.Empty;
                    userinfo.Address1= string.Empty;
                    userinfo.BlogId= 0;
                    userinfo.City= 0;
                    userinfo.Country= 0;
                    userinfo.FrozenMoeny= 0;
                    userinfo.CreditLine= 0;
                    userinfo.PayPoints= 0;
                    userinfo.Province= 0;
                    userinfo.UserMoney= 0;
                    userinfo.Zipcode= string.Empty;
                    userinfo.LogTimes= 1;
                    userinfo.Mobile= string.Empty;
                    userinfo.NewPM= true;
                    userinfo.NewPMCount= 1;
                    userinfo.NewsLetter=NewsLetterlcb.Checked;
                    userinfo.Phone= string.Empty;
                    userinfo.PMSound= 0;
                    userinfo.FirstName= string.Empty;
                    userinfo.LastName= string.Empty;
                    userinfo.RegIP= Symevik.Common.Utils.GetRealIP();
                    userinfo.Remark= string.Empty;
                    userinfo.Status= 1;
                    // This branch runs only when the query id is 0 or less, so UserId takes that
                    // value.
                    userinfo.UserId= SYMEVIKRequest.GetInt("id", 0);
                    userinfo.WebSite= string.Empty;
                    userinfo.TypeId=typeidcb.SelectedIndex;
                    userinfo.Refencer= Utils.StrToInt(referencer.Value, 0);
                    userinfo.StorageNo= storageNotb.Text.Trim();
                    userinfo.RealName = string.Empty;
                    userinfo.Alipay = alipaytb.Text.Trim();
                    userinfo.AlipayHolder = alipayHoldertb.Text.Trim();
                    userinfo.Weixin = weixintb.Text.Trim();
                    userinfo.CodeNo = codoNotb.Text.Trim();
                    // A blank storage number is filled with a random 4-character code not yet used
                    // by any user. The same code is also stored as LastName.
                    if (userinfo.StorageNo == string.Empty)
                    {
                        string libitStr = string.Empty;
                        do
                        {
                            libitStr = Utils.GenerateRandom(4);
                        }
                        while (UserCenter.GetUserIdByStorageNo(libitStr) > 0);

                        userinfo.StorageNo = userinfo.LastName = libitStr;
                    }

                    // CreateUser returning a value above zero counts as success. Anything else is
                    // reported as a likely duplicate storage number or user name.
                    if (usercenter.CreateUser(userinfo, false) > 0)
                    {
                        OperateInfo1.SetInfo("", "用户信息已成功添加，现在将返回用户管理页面！<br/>如果长时间没有响应，请<a href=\"admin_user.aspx\">点此直接返回</a>。");
                    }
                    else
                    {
                        OperateInfo1.SetInfo("", "用户信息添加失败<strong class=\"red\">（可能的原因：系统中已存在相同库位号或用户名）</strong>，现在将返回用户管理页面！<br/>如果长时间没有响应，请<a href=\"admin_user.aspx\">点此直接返回</a>。");
                    }
                }
            }
            // Runs whether or not validation passed: it switches to the result view and writes a
            // script that loads admin_user.aspx after 2000 ms.
            this.ViewState["v"] = MultiView1.ActiveViewIndex = 1;
            Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_user.aspx'\",2000);</script>");
        }
        /// <summary>
        /// Returns to the user list without saving.
        /// </summary>
        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_user.aspx");
        }
    }
}
