/*
 * Code-behind of the back-office form that creates or edits an admin group (rank, name and
 * rights). A first load lists the group ids already in use and, when the query string carries an
 * id above 0, fills the form from that group. Saving builds the rights string from the check
 * boxes, updates or creates the group, then switches the MultiView to its second view and sends
 * the browser back to the group list after two seconds. The active view index is kept in
 * ViewState["v"].
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Symevik.Common;
using Symevik.Config;
using Symevik.Entity;
using Symevik.Core;

namespace Symevik.WebSite.manager.member
{
    public class edit_adminRole : AdminPage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.MultiView MultiView1;
        protected System.Web.UI.WebControls.View View1;
        protected Symevik.Control.TextBox rankidtb;
        protected System.Web.UI.WebControls.Literal existIds;
        protected Symevik.Control.TextBox rolenametb;
        protected System.Web.UI.WebControls.CheckBox admin_allPowertb;
        protected System.Web.UI.WebControls.Label admin_allPowerlb;
        protected System.Web.UI.WebControls.CheckBox admin_categorycb;
        protected System.Web.UI.WebControls.CheckBoxList adminCategorycb;
        protected Symevik.Control.Button setbtn;
        protected Symevik.Control.Button backbtn;
        protected System.Web.UI.WebControls.View View2;
        protected Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;

        /// <summary>
        /// Data access for admin groups, shared by the load and save handlers.
        /// </summary>
        private Admins ad = new Admins();

        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {

                //显示所有已存在的级别

                string Ids = ad.GetExistAdminRoleId();

                if (Ids != string.Empty)
                {
                    existIds.Text = "当前系统中已组存在组ID：" + Ids + "，";
                }

                // The chained assignment sets the view to 0 and stores that same int in ViewState,
                // so later reads can parse it back.
                if (this.ViewState["v"] == null)
                {
                    this.ViewState["v"] = this.MultiView1.ActiveViewIndex = 0;
                }
                else
                {
                    MultiView1.ActiveViewIndex = Utils.StrToInt(this.ViewState["v"].ToString(), 0);
                }



                if (SYMEVIKRequest.GetInt("id", 0) > 0)
                {
                    AdminRoleInfo adi = ad.GetAdminRoleById(SYMEVIKRequest.GetInt("id", 0));
                    if (adi == null)
                    {
                        // With no such group the page only alerts and steps back; the return
                        // leaves the form unfilled.
                        Response.Write("<script language=\"javascript\">alert('对不起，指定的用户组并不存在！');history.go(-1);</script>");
                        return;
                    }

                    rolenametb.Text = adi.TypeName;
                    rankidtb.Text = adi.RankId.ToString();


                    // Only the all-rights box is restored from the stored group; the category
                    // boxes keep the state the markup gives them.
                    if (adi["admin_allPower"])
                    {
                        admin_allPowertb.Checked = true;
                    }
                }
            }

        }

        protected void setbtn_Click(object sender, EventArgs e)
        {

            if (Page.IsValid)
            {
                AdminRoleInfo ari = new AdminRoleInfo()
                {

                    RankId = Utils.StrToInt(rankidtb.Text.Trim(), 0),
                    TypeName = rolenametb.Text.Trim(),
                    Powers = this.GetPowers()


                };
                // An id above 0 in the query string selects update; otherwise a new group is
                // created from the same form values.
                if (SYMEVIKRequest.GetInt("id", 0) > 0)
                {
                    ad.UpdteAdminRole(ari);

                    OperateInfo1.SetInfo(string.Empty, "用户组信息已成功更新，现在将返回用户组管理页面！<br/>如果长时间没有响应，请<a href=\"admin_adminRole.aspx\">点此直接返回</a>。");
                }
                else
                {
                    ad.CreateAdminRole(ari);

                    OperateInfo1.SetInfo(string.Empty, "用户组信息已成功添加，现在将返回用户组管理页面！<br/>如果长时间没有响应，请<a href=\"admin_adminRole.aspx\">点此直接返回</a>。");
                }
                // Index 1 shows the second view with the result message, while the script below
                // goes to the list page after 2000 ms.
                this.ViewState["v"] = this.MultiView1.ActiveViewIndex = 1;
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_adminRole.aspx'\",2000);</script>");



            }
            else
            {
                // Reached when page validation fails; nothing is saved.
                Response.Write("<script language=\"javascript\">alert('非法操作！');history.go(-1);</script>");
                return;
            }

        }

        #region 取得权列表

        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_adminRole.aspx");
        }

        /// <summary>
        /// An all-rights check returns the label's text as the whole rights string. Otherwise the
        /// category check adds the five fixed category rights; without it, each selected list item
        /// adds its value. Every added right ends with a comma, so choosing "a" and "b" gives
        /// "a,b,", and no choice gives an empty string.
        /// </summary>
        private string GetPowers()
        {
            if (admin_allPowertb.Checked)
            {
                return admin_allPowerlb.Text;
            }

            else
            {
                string powers = string.Empty;

                if (admin_categorycb.Checked)
                {
                    powers += "category_list,category_add,category_edit,category_del,item_manager,";
                }
                else
                {
                    foreach (ListItem li in adminCategorycb.Items)
                    {

                        if (li.Selected)
                        {
                            powers += li.Value + ",";
                        }

                    }
                }
                return powers;
            }
        }
        #endregion
    }
}
