/*
 * Lists the delivery print templates from the "default" template directory in a grid, binding it
 * only on first load. A "DelItem" row command passes the row's argument, converted to an integer,
 * to Templates.DeleteTemplate. The add button opens the template editor pointed at the default
 * directory's delivery folder.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Common;

namespace Symevik.WebSite.manager.templates
{
    public partial class admin_printTemplates : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                DeliveryData();
            }
        }

        private void DeliveryData()
        {
            // The directory is the fixed name "default" here, not the folder of the current
            // default template.
            IList<TemplateFile> tlist = Templates.GetTemplateFiles("default", TemplateType.Delivery);
            dataView.DataSource = tlist;
            dataView.DataBind();
        }

        protected void dataView_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            Templates t = new Templates();
            switch (e.CommandName)
            {
                case "DelItem":
                    {
                        t.DeleteTemplate(Utils.StrToInt(e.CommandArgument, 0));
                        break;
                    }
            }
        }

        protected void addindexbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("edit_template.aspx?dir=default&folder=delivery");
        }
    }
}
