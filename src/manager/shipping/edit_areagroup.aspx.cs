/*
 * Lets an administrator add an area group or rename one, chosen by the query-string id. On the
 * first request an existing group's name is loaded into the text box. On submit AreaCenter updates
 * or creates the group, then the result view is shown and a script returns to the group list after
 * two seconds.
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


namespace Symevik.WebSite.manager.shipping {
    public partial class edit_areagroup : AdminPage {
        /// <summary>
        /// Read when the page instance is built on each request; a missing id gives 0, which means
        /// create mode.
        /// </summary>
        int id = (short)SYMEVIKRequest.GetInt("id", 0);
        protected void Page_Load(object sender, EventArgs e) {
            if (!IsPostBack) {
                if (id > 0) {
                    AreaGroupInfo info = Symevik.Core.AreaCenter.GetAreaGroupById(id);
                    if (info != null) {
                        nametb.Text = info.GroupName;                        
                    } else {
                        // An id with no stored group returns to the list instead of editing
                        // nothing.
                        Response.Redirect("admin_areagroup.aspx");
                        return;
                    }
                }
            }
        }

        protected void addbtn_Click(object sender, EventArgs e) {
            if (IsValid) {
                var info = new AreaGroupInfo() { GroupName = nametb.Text.Trim(),GroupId=this.id };
                var bll = new Symevik.Core.AreaCenter();
                // A create result of 0 or less gets the failure message. In every case the result
                // view is shown and the redirect is scheduled.
                if (info.GroupId > 0) {
                    bll.UpdateAreaGroup(info);
                    OperateInfo1.SetInfo("", "区域分组更新成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_areagroup.aspx\">点此直接返回</a>。");
                } else if (bll.CreateAreaGroup(info.GroupName) > 0) {
                    OperateInfo1.SetInfo("", "区域分组添加成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_areagroup.aspx\">点此直接返回</a>。");
                } else {
                    OperateInfo1.SetInfo("", "区域分组添加失败，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_areagroup.aspx\">点此直接返回</a>。");
                }
                MultiView1.ActiveViewIndex = 1;
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_areagroup.aspx'\",2000);</script>");
            }
        }

        protected void backbtn_Click(object sender, EventArgs e) {
            Response.Redirect("admin_areagroup.aspx");
        }
    }
}
