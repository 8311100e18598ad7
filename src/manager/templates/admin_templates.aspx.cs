/*
 * Lists all templates in a grid and handles setting one as the default or deleting one. Getstore
 * renders a cell per row: a link to put_store.aspx for the row's folder when the id converts to a
 * number below 1, otherwise a label. After any grid command, the grid is rebound so the change
 * shows at once.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Entity;
using Symevik.Core;
using Symevik.Common;

namespace Symevik.WebSite.manager.templates
{
    public partial class admin_templates : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                TemplateBind();
            }
        }
        private void TemplateBind()
        {
            dataView.DataSource = Templates.GetTemplate();
            dataView.DataBind();
        }

        protected string Getstore(object id, object folder)
        {
            // For example, an id of 0 yields the store link with folder=<folder>&t=site, while an
            // id of 5 yields the label text.
            int tid = Utils.StrToInt(id, 0);
            if (tid < 1)
            {
                return "<a href=\"put_store.aspx?folder=" + folder.ToString()  + "&t=site\" class=\"opbtn\">入库</a>";
            }
            else
            {
                return "已入库";
            }
        }
        protected void dataView_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Both commands take the row's CommandArgument converted to an integer template id.
            Templates t = new Templates();
            switch (e.CommandName)
            {
                case "SetDefItem":
                    {
                        t.SetDefault(Utils.StrToInt(e.CommandArgument, 0));
                        break;
                    }
                case "DelItem":
                    {
                        t.DeleteTemplate(Utils.StrToInt(e.CommandArgument, 0));
                        break;
                    }
            }
            // Rebinding runs after every command name, including names the switch ignores.
            TemplateBind();
        }

    }
}
