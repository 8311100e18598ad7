/*
 * Lets an administrator send one mail to every user of a chosen role, or to all users. On first
 * load RoleLoad fills the role drop-down. On a valid submit setbtn_Click looks up the addresses
 * for the selected role id and hands them, with the subject and body, to the mail service. It then
 * switches to the result view and schedules a reload of this page.
 */
using System;
using System.Collections;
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
    public partial class send_mail : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                RoleLoad();
            }
        }
        
        private void RoleLoad()
        {
            IList<RoleInfo> roleList = UserCenter.GetRoleInfo(string.Empty);
            roledpl.Items.Clear();
            // The leading entry carries value "0", and the selected value is parsed as the role id
            // passed to GetUserMail; a value that does not parse also becomes 0.
            roledpl.Items.Add(new ListItem("所有用户", "0"));
            foreach (RoleInfo item in roleList)
            {
                roledpl.Items.Add(new ListItem(item.RoleName, item.RoleId.ToString()));
            }
            roledpl.ClearSelection();
        }
        
        protected void setbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                UserCenter uc = new UserCenter();
                MailCenter mf = new MailCenter();
                ArrayList ma = uc.GetUserMail(Utils.StrToInt(roledpl.SelectedValue, 0));
                // HtmlDecode turns entities such as &lt; in the editor value back into characters
                // before the body is mailed.
                mf.SendGroupMail(ma, subjecttb.Text.Trim(), Server.HtmlDecode(bodytb.Value));
                OperateInfo1.SetInfo("", "邮件已成功发送！");
                MultiView1.ActiveViewIndex = 1;
                ClientScript.RegisterClientScriptBlock(GetType(), "back", "<script language=\"javascript\">HideProcess();setTimeout(\"location.href='send_mail.aspx'\",3000);</script>");
            }
        }
    }
}
