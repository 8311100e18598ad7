/*
 * Adds or edits an enumeration group: its name and the SystemIs flag. With a positive id in the
 * query string, the first load fills the form from the saved group and relabels the button, and an
 * unknown id goes back to the list. On submit the group is updated when id is positive and created
 * otherwise. The result then shows in the second view before a timed return to the list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Entity;
using Symevik.Common;
using Symevik.Core;

namespace Symevik.WebSite.manager.global
{
    public partial class edit_enumgroup : Symevik.Core.AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (SYMEVIKRequest.GetInt("id", 0) > 0)
                {
                    EnumGroupInfo info = EnumCollection.GetEnumGroup(SYMEVIKRequest.GetInt("id", 0));
                    if(info!=null)
                    {
                        groupnametb.Text = info.GroupName;
                        // The checkbox mirrors the saved SystemIs flag and is written back
                        // unchanged unless the user toggles it.
                        SystemIscb.Checked = info.SystemIs;
                        addbtn.Text="编辑";
                    }
                    else
                    {
                        Response.Redirect("admin_enumgroup.aspx");
                    }
                }
            }
        }
        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                EnumGroupInfo info = new EnumGroupInfo();
                // A missing or zero id in the query string makes this an add rather than an
                // update.
                info.GroupId = SYMEVIKRequest.GetInt("id", 0);
                info.GroupName = groupnametb.Text.Trim();
                info.SystemIs = SystemIscb.Checked;
                EnumCollection EC = new EnumCollection();
                if (info.GroupId > 0)
                {
                    EC.UpdateEnumGroup(info);
                    OperateInfo1.SetInfo("", "联动分组信息已成功更新，现在将返回用户管理页面！<br/>如果长时间没有响应，请<a href=\"admin_enumgroup.aspx\">点此直接返回</a>。");
                }
                else
                {
                    // Only a positive return from CreateEnumGroup counts as a successful add.
                    if (EC.CreateEnumGroup(info) > 0)
                        OperateInfo1.SetInfo("", "联动分组信息已添加，现在将返回页面！<br/>如果长时间没有响应，请<a href=\"admin_enumgroup.aspx\">点此直接返回</a>。");
                    else
                        OperateInfo1.SetInfo("", "联动分组信息添加失败，现在将返回页面！<br/>如果长时间没有响应，请<a href=\"admin_enumgroup.aspx\">点此直接返回</a>。");
                }
                // Switches to the view with OperateInfo1, whose message was set just above.
                MultiView1.ActiveViewIndex = 1;
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_enumgroup.aspx'\",2000);</script>");
            }
        }
        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_enumgroup.aspx");
        }
    }
}
