/*
 * Admin list page: it shows every admin in a grid and handles delete commands from the grid rows.
 * The founder account can't be deleted from this grid.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Core;

using Symevik.Config;

namespace Symevik.WebSite.manager.member
{
    public class admin_admin : AdminPage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected GridView dataView;

        Symevik.Core.Admins ad = new Symevik.Core.Admins();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Rebinds on every request, postbacks included, so the grid always reflects the
            // current admin table.
            DataViewBind();
        }


        private void DataViewBind()
        {
           
            dataView.DataSource = ad.GetAdmin();
            dataView.DataBind();

        }

        protected string GetRoleName(object roleId)
        {
            // A non-numeric role id becomes 0 before the name lookup.
            return ad.GetAdminRoleName(Symevik.Common.Utils.StrToInt(roleId, 0));
        }

        protected void dataView_RowCommand(object sender, GridViewCommandEventArgs e)
        {

            switch (e.CommandName)
            {
                case "DelItem":
                    int adminId = Symevik.Common.Utils.StrToInt(e.CommandArgument, 0);
                    // The configured founder uid is skipped, so deleting that row does nothing.
                    if (adminId != Symevik.Config.BaseConfigs.GetFounderUid)
                    {
                        ad.DeleteAdmin(Symevik.Common.Utils.StrToInt(e.CommandArgument, 0));
                    }
                    break;


            }
            // Rebinds after any command so a deleted admin drops out of the grid.
            DataViewBind();
        }
    }
}
