/*
 * Lets the signed-in administrator change their own password. The current password is checked with
 * Admins.CheckAdmin for adminId, and the new one is stored only when that check succeeds. Either
 * way the result view is shown and a script redirects after two seconds. On success it goes to
 * logout and then to the login page; on failure it goes back to this form.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Core;

namespace Symevik.WebSite.manager
{
    public class memberModify : Symevik.Core.AdminPage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected MultiView MultiView1;
        protected View View1;
        protected Symevik.Control.TextBox passwordtb;
        protected Symevik.Control.TextBox newpwdtb;
        protected Symevik.Control.TextBox confirmtb;
        protected CompareValidator CompareValidator1;
        protected Symevik.Control.Button addbtn;
        protected Symevik.Control.Button backbtn;
        protected View View2;
        protected Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;

        protected void Page_Load(object sender, EventArgs e)
        {
         

        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                Admins ad = new Admins();
                // A positive result means the current password matched; any other result takes the
                // failure branch.
                int result = ad.CheckAdmin(adminId, passwordtb.Text.Trim(), false);
                if (result > 0)                
                {
                  
                   
                      
                       ad.UpdatePassword(adminId,newpwdtb.Text.Trim(), false);
                       OperateInfo1.SetInfo("", "用户密码已成功更改！<br/>即将返回管理登录页面，如果长时间没有响应，请<a href=\"admin_logout.aspx?backurl=admin_login.aspx\">点此直接返回</a>。");
                       // The chained assignment switches to View2 and stores the same index 1 in
                       // ViewState under v.
                       this.ViewState["v"] = MultiView1.ActiveViewIndex = 1;

                       // After 2000 ms the browser goes to admin_logout with backurl
                       // admin_login.aspx, which is the return to the login page that the message
                       // promises.
                       Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_logout.aspx?backurl=admin_login.aspx'\",2000);</script>");
                    
                  
                }
                else
                {

                    OperateInfo1.SetInfo("", "用户密码输入有误，请检查！");
                    this.ViewState["v"] = MultiView1.ActiveViewIndex = 1;

                    // On failure the same 2000 ms delay reloads this form so the password can be
                    // entered again.
                    Response.Write("<script language=\"javascript\">setTimeout(\"location.href='memberModify.aspx'\",2000);</script>");
                }
            }
        }

        protected void backbtn_Click(object sender, EventArgs e)
        {
            // Leaves this form for admin_main.aspx.
            Response.Redirect("admin_main.aspx");
        }
    }
   
}
