/*
 * Lets the signed-in user change their password. After page validation, which includes the
 * confirm-field CompareValidator, the old password is checked. The new one is saved only if that
 * check returns the current user's id. Either way a message view is shown, and the browser returns
 * to /usercenter/ after three seconds.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Core;
using Symevik.Common;


namespace Symevik.WebSite.usercenter
{
    public partial class changePwd : UserPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Title = "修改密码-" + pagetitle;
        }

        protected void changebtn_Click(object sender, EventArgs e)
        {
            Page.Validate();
            if (Page.IsValid)
            {
                string opwd = oldpwdtb.Text.Trim();
                string npwd = newpwdtb.Text.Trim();

                // Any result other than the current user's id is treated as a wrong old password.
                int uid = UserCenter.CheckPassword(userid, opwd, false);
                if (uid == userid)
                {
                    UserCenter user = new UserCenter();
                    user.UpdatePassword(userid, npwd, false);
                    OperateControl1.SetInfo("", "恭喜你，密码已成功修改！");
                }
                else
                {
                    OperateControl1.SetInfo("", "您的密码不正确！");
                }
                MultiView1.ActiveViewIndex = 1;
                // 3000 ms, a second longer than the ask pages wait.
                Page.ClientScript.RegisterClientScriptBlock(GetType(), "back", "<script language=\"javascript\">setTimeout(\"location.href='/usercenter/'\",3000);</script>");
            }
        }
    }
}
