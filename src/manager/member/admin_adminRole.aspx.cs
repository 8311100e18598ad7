/*
 * Shows the admin roles from Admins.GetAdminRole in a grid and handles its delete command,
 * refusing to delete any role that IsSystemAdminRole reports as a system role.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Common;

namespace Symevik.WebSite.manager.member
{
    public class admin_adminRole : AdminPage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected GridView dataView;

        private Admins ad = new Admins();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                DataViewBind();
            }

        }


        private void DataViewBind()
        {

            dataView.DataSource = ad.GetAdminRole();
            dataView.DataBind();
        }

        /// <summary>
        /// Maps the role's system flag to a label: 0, or any value that does not parse, gives 普通
        /// (ordinary), and any other number gives 系统 (system).
        /// </summary>
        protected string GetRoleType(object system)
        {
            if (Utils.StrToInt(system, 0) == 0)
            {
                return "普通";
            }
            return "系统";
        }


        protected void dataView_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            switch (e.CommandName)
            {
                case "DelItem":

                    if (ad.IsSystemAdminRole(Utils.StrToInt(e.CommandArgument,0)))
                    {

                        // The alert is written straight to the response and then goes back one
                        // page in history; returning here skips both the delete and the rebind.
                        Response.Write("<script language=\"javascript\">alert('对不起，系统组不允许删除！');history.go(-1);</script>");
                        return;
                    }
                    ad.DeleteAdminRole(Utils.StrToInt(e.CommandArgument,0));

                    ClientScript.RegisterClientScriptBlock(GetType(), "page", "<script language=\"javascript\">alert('指定管理组已组被删除！');</script>");
                    // Rebinding after the delete drops the removed role from the grid.
                    DataViewBind();
                    break;


            }
        }




    }
}
