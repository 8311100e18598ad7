/*
 * Admin add/edit page: the query-string "id" picks the mode, where a positive id edits an existing
 * admin and 0 or a missing id creates one. On first load, Page_Load fills the role list and, when
 * editing, copies the stored admin into the form. setbtn_Click reads the form back, then either
 * updates the record or creates the admin together with a matching user account. It shows the
 * outcome in the second view and sends the browser back to the admin list after two seconds. Blank
 * password input is treated specially in both modes.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Config;


namespace Symevik.WebSite.manager.member
{
    public class admin_add : AdminPage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected MultiView MultiView1;
        protected View View1;
        protected Symevik.Control.TextBox adminNametb;
        protected Symevik.Control.TextBox authorNametb;
        protected Symevik.Control.TextBox adminPwdtb;
        protected HiddenField oldtb;
        protected Symevik.Control.DropDownList adminRoledpl;
        protected HtmlTableRow abc;
        protected ListBox categorylist;
        protected Symevik.Control.TextBox realnametb;
        protected Symevik.Control.TextBox emailtb;
        protected Symevik.Control.TextBox SequCodetb;
        protected RadioButtonList isShowcb;
        protected Symevik.Control.Button setbtn;
        protected Symevik.Control.Button backbtn;
        protected View View2;
        protected Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;

        /// <summary>
        /// Shared by Page_Load and setbtn_Click for every admin and role lookup and write.
        /// </summary>
        Admins ad = new Admins();
        /// <summary>
        /// Read when the page object is built, so the same id drives both loading and saving; a
        /// missing or non-numeric value gives 0, which means create mode.
        /// </summary>
        int id = Symevik.Common.SYMEVIKRequest.GetInt("id", 0);
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (ViewState["v"] == null)
                {
                    // View index 0 holds the edit form; index 1 holds the OperateInfo1 result
                    // panel that setbtn_Click switches to.
                    ViewState["v"] = MultiView1.ActiveViewIndex = 0;
                }
                else
                {
                    MultiView1.ActiveViewIndex = Symevik.Common.Utils.StrToInt(ViewState["v"].ToString(), 0);
                }
                // Roles are bound before the admin is loaded so the matching role item exists to
                // be selected below.
                AdminRoleBind();
                CategoryBind();


                if (id > 0)
                {
                    Symevik.Entity.AdminInfo admin = ad.GetAdminByAdminId(Symevik.Common.SYMEVIKRequest.GetInt("id", 0));

                    // An unknown id stops loading with a browser alert and goes back one page,
                    // leaving the form empty.
                    if (admin == null)
                    {
                        Response.Write("<script language=\"javascript\">alert('对不起，指定的管理员信息并不存在！');history.go(-1);</script>");
                        return;
                    }
                    adminNametb.Text = admin.AdminName;
                    
                    authorNametb.Text = admin.AuthorName;
                    realnametb.Text = admin.RealName;
                    emailtb.Text = admin.Email;
                    // Selects the role whose value equals the stored AdminRoleId; if none matches,
                    // the list keeps its default selection.
                    foreach (ListItem item in adminRoledpl.Items)
                    {
                        if (item.Value == admin.AdminRoleId.ToString())
                        {
                            item.Selected = true;
                            break;
                        }
                    }
                    // Categories is a comma-separated value list, so "3,7" selects the items whose
                    // values are "3" and "7".
                    foreach (ListItem ase in categorylist.Items)
                    {
                        if (admin.Categories.Split(',').Contains(ase.Value))
                        {
                            ase.Selected = true;
                        }
                    }
                    SequCodetb.Text = admin.SequCode;
                    adminPwdtb.CanBeNull = "可为空";
                    adminPwdtb.CanBeNull = "可为空";
                    isShowcb.ClearSelection();
                    // IsShow is used directly as an item index, so 0 selects the first radio item
                    // and 1 the second; a value with no matching item would throw here.
                    isShowcb.Items[admin.IsShow].Selected = true;
                }
            }
        }


        private void AdminRoleBind()
        {
            IList<AdminRoleInfo> adminRoleList = ad.GetAdminRole();
            adminRoledpl.Items.Clear();
            foreach (AdminRoleInfo adminrole in adminRoleList)
            {
                // Items show TypeName but carry RankId as their value, which setbtn_Click parses
                // back into AdminRoleId.
                adminRoledpl.Items.Add(new ListItem(adminrole.TypeName, adminrole.RankId.ToString()));
            }

        }
        private void CategoryBind()
        {
        }

        protected void setbtn_Click(object sender, EventArgs e)
        {
            // Failed validation skips all saving and answers with an alert and history back.
            if (Page.IsValid)
            {
                // A blank password box sets isDefault, which is passed to UpdateAdmin, CreateAdmin
                // and CreateUser.
                bool isDefault = adminPwdtb.Text.Trim()==string.Empty;
                Symevik.Entity.AdminInfo admin = null;
                if (id > 0)
                {
                    admin = ad.GetAdminByAdminId(id);
                    if (admin != null)
                    {
                        admin.AdminName = adminNametb.Text.Trim();
                       
                        admin.AdminRoleId = Symevik.Common.Utils.StrToInt(adminRoledpl.SelectedValue, 0);
                        admin.AuthorName = authorNametb.Text.Trim();
                        admin.Categories = GetCateogries();
                        admin.Email = emailtb.Text.Trim();
                        admin.LastIp = Symevik.Common.SYMEVIKRequest.GetIP();
                        admin.LastTime = DateTime.Now;
                        // Saving an edit resets LoginTimes to 1 and stamps LastIp and LastTime
                        // with the current request.
                        admin.LoginTimes = 1;
                        admin.RealName = realnametb.Text.Trim();
                        admin.IsShow = byte.Parse(isShowcb.SelectedValue);

                        // When the box is blank the loaded password is left as it was.
                        if (adminPwdtb.Text.Trim() != string.Empty)
                        {
                            admin.Password = adminPwdtb.Text.Trim();
                        }
                       
                        admin.SequCode = SequCodetb.Text.Trim();

                        ad.UpdateAdmin(admin, isDefault);

                        OperateInfo1.SetInfo("", "管理员信息已成功更新，现在将返回管理员管理页面！<br/>如果长时间没有响应，请<a href=\"admin_admin.aspx\">点此直接返回</a>。");

                    }
                    else
                    {
                        OperateInfo1.SetInfo("", "对不起，指定的管理员信息不存在，现在将返回管理员管理页面！<br/>如果长时间没有响应，请<a href=\"admin_admin.aspx\">点此直接返回</a>。");
                    }
                }
                else
                {
                    admin = new Symevik.Entity.AdminInfo { AdminName = adminNametb.Text.Trim(), AdminRoleId = Symevik.Common.Utils.StrToInt(adminRoledpl.SelectedValue, 0), AuthorName = authorNametb.Text.Trim(), Categories = GetCateogries(), Email = emailtb.Text.Trim(), LastIp = Symevik.Common.SYMEVIKRequest.GetIP(), LastTime = DateTime.Now, LoginTimes = 1, RealName = realnametb.Text.Trim(), SequCode = SequCodetb.Text.Trim(), IsShow = byte.Parse(isShowcb.SelectedValue) };
                    if (adminPwdtb.Text.Trim() != string.Empty)
                    {
                        admin.Password = adminPwdtb.Text.Trim();
                    }
                    else
                    {
                        // On create, a blank password box takes the password from the hidden oldtb
                        // field instead.
                        admin.Password = oldtb.Value;
                    }


                    // A user account with the admin's name is reused if one exists; only a result
                    // of 0 or less leads to creating a new one.
                    int _userId =  Symevik.Core.UserCenter.GetUserId(admin.AdminName);
                    if (_userId <= 0)
                    {
                        // Every profile field not taken from the admin form gets a fixed default,
                        // with RoleId 1 and Status 1.
                        UserInfo ui = new UserInfo { UserId = 0, UserMoney = decimal.Zero, UserName = admin.AdminName, HideEmail = true, Ansower = "", Ask = "", AuthFlag = 0, Authstr = Symevik.Common.Utils.MD5(DateTime.Now.ToString()), AuthTime = DateTime.Now, Avatar="", Bio="", Birthday= DateTime.Parse("1980-01-08"), BlogId = 0, CreditLine = 0, Email = admin.Email, FrozenMoeny = 0, Gender = 0, Icq="", IdCard="", IgnorePM="", JoinDate = DateTime.Now, LastIp = Symevik.Common.SYMEVIKRequest.GetIP(), LastLog = DateTime.Now, LogTimes = 0, Mobile="", Msn="", NewPM = false, NewPMCount = (short)0, NewsLetter = true, Password = admin.Password, PayPoints = 0, Phone = "", PMSound = 0, Qq = "", RegIP = Symevik.Common.SYMEVIKRequest.GetIP(), Remark = "", RoleId = 1, Score = 0, Status = 1, TypeId = 0, WebSite = "", City = 0, Country = 0, Province = 0, Refencer = 0,Address1="",Address2="",AdvancePayment=0,FirstName="",LastName="",Zipcode="",RealName="",StorageNo=""};

                        string backvalue=string.Empty;
                        // Draws 4-character random codes until one is not already used as a
                        // StorageNo, so the new user gets a unique one, which is also stored as
                        // LastName.
                        do
                        {
                         backvalue = Symevik.Common.Utils.GenerateRandom(4);

                         } while (Symevik.Core.UserCenter.GetUserIdByStorageNo(backvalue)>0);
                        ui.StorageNo = ui.LastName =backvalue;

                        Symevik.Core.UserCenter userCenter = new Symevik.Core.UserCenter();
                        _userId=userCenter.CreateUser(ui, isDefault);
                    }
                    // The admin row is created only when a user id exists or was just created;
                    // otherwise the failure message is shown and nothing is saved.
                    if (_userId > 0)
                    {
                        ad.CreateAdmin(admin, isDefault);
                        OperateInfo1.SetInfo("", "管理员信息已成功添加，现在将返回管理员管理页面！<br/>如果长时间没有响应，请<a href=\"admin_admin.aspx\">点此直接返回</a>。");
                    }
                    else
                    {
                        OperateInfo1.SetInfo("", "管理员信息添加失败，现在将返回管理员管理页面！<br/>如果长时间没有响应，请<a href=\"admin_admin.aspx\">点此直接返回</a>。");
                    }
                }
                // Both branches end on the result view, and the script sends the browser to the
                // admin list after 2000 ms.
                ViewState["v"] = MultiView1.ActiveViewIndex = 1;
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_admin.aspx'\",2000);</script>");
            }
            else
            {
                Response.Write("<script language=\"javascript\">alert('非法操作！');history.go(-1);</script>");
            }
        }

        /// <summary>
        /// Joins the selected category values with commas and trims the trailing comma, e.g. "3,7,"
        /// becomes "3,7"; with nothing selected it returns an empty string.
        /// </summary>
        private string GetCateogries()
        {
            string cg = string.Empty;
            foreach (ListItem item in categorylist.Items)
            {
                if (item.Selected)
                {
                    cg += item.Value + ",";
                }
            }
            return cg.TrimEnd(',');
        }

        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_admin.aspx");
        }
    }
}
