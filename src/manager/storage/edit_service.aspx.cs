/*
 * Adds or edits a service type. With a positive id in the query string, the form is prefilled from
 * that record and saving updates it; otherwise saving creates a new one. The id is read from the
 * query string on every request, so the postback that saves sees the same id as the load that
 * filled the form. After saving, the second view shows a result message and a script returns the
 * browser to the list after two seconds.
 */
namespace Symevik.WebSite.manager.storage
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using Symevik.Common;
    using Symevik.Control;
    using Symevik.Core;
    using Symevik.Entity;

    /// <summary>
    /// 服务管理
    /// </summary>
    public class edit_service : AdminPage
    {
        private int id = SYMEVIKRequest.GetInt("id", 0);
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.MultiView MultiView1;
        protected System.Web.UI.WebControls.View View1;
        protected System.Web.UI.WebControls.DropDownList moduledpl;
        protected Symevik.Control.TextBox servicenametb;
        protected Symevik.Control.TextBox descriptiontb;
        protected Symevik.Control.Button addbtn;
        protected Symevik.Control.Button backbtn;
        protected System.Web.UI.WebControls.View View2;
        protected Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // An id that is 0 or absent leaves the form empty for a new service type.
                if (id > 0)
                {
                    addbtn.Text = "更新";
                    ServiceInfo serviceInfo = WarehouseCenter.GetServiceById(id);
                    if (serviceInfo != null)
                    {
                        // Selection is cleared first so that at most one item ends up selected; if
                        // no item's value matches the stored module, none is selected.
                        moduledpl.ClearSelection();

                        foreach (ListItem item in moduledpl.Items)
                        {
                            if (item.Value == serviceInfo.Module)
                            {
                                item.Selected = true;
                                break;
                            }
                        }

                        servicenametb.Text = serviceInfo.ServiceName;
                        descriptiontb.Text = serviceInfo.Description;
                      
                    }
                    else
                    {
                        // An id with no matching record sends the user back to the list.
                        Response.Redirect("admin_Service.aspx");
                    }
                }
            }
            this.Page.DataBind();
        }

        protected void addbtn_Click(object sender, System.EventArgs e)
        {
            // When the page validators fail, nothing is saved and the form stays on the first
            // view.
            if (Page.IsValid)
            {
                ServiceInfo info = new ServiceInfo();
                info.ServiceId = id;
                info.ServiceName = servicenametb.Text.Trim();
                info.Description = descriptiontb.Text.Trim();
                info.Module = moduledpl.SelectedValue;
                WarehouseCenter wc = new WarehouseCenter();
                // The service id comes from the query string, not the form, so the same button
                // updates when an id was given and creates a record otherwise.
                if (info.ServiceId > 0)
                {
                    wc.UpdateService(info);
                    OperateInfo1.SetInfo("", "服务类型更新成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_service.aspx\">点此直接返回</a>。");
                }
                else
                {
                    // A return value of 0 or less from CreateService is shown as the add-failed
                    // message; the outcome of UpdateService is not checked.
                    if (wc.CreateService(info) > 0)
                    {
                        OperateInfo1.SetInfo("", "服务类型添加成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_service.aspx\">点此直接返回</a>。");
                    }
                    else
                    {
                        OperateInfo1.SetInfo("", "服务类型添加失败，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_service.aspx\">点此直接返回</a>。");
                    }
                }

                // Index 1 switches to the second view, which holds the result message.
                MultiView1.ActiveViewIndex = 1;
                // The script written into the response opens the list two seconds after the result
                // page is shown.
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_service.aspx'\",2000);</script>");
            }
        }

        protected void backbtn_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("admin_service.aspx");
        }
    }
}
