/*
 * Shows SMS configurations in a grid and deletes one when a row raises "DelItem", then rebinds.
 * The grid is bound on first load only; later postbacks rely on the grid's view state until a
 * delete rebinds it.
 */
namespace Symevik.WebSite.manager.sms
{
    using Symevik.Common;
    using Symevik.Control;
    using Symevik.Core;
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class admin_sms : AdminPage
    {
        protected GridView cgv;
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Pager Pager1;
        private int apiId = SYMEVIKRequest.GetInt("apid", 0);

        private void CgvGridBind()
        {
            // Binds whatever GetSMS returns for the argument 1, with no paging applied here.
            this.cgv.DataSource = SMSCenter.GetSMS(1);
            this.cgv.DataBind();
        }

        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            SMSCenter center = new SMSCenter();
            string commandName = e.CommandName;
            string str = commandName;
            if ((commandName != null) && (str == "DelItem"))
            {
                // A non-numeric command argument becomes 0.
                center.DeleteSMS(Utils.StrToInt(e.CommandArgument, 0));
            }
            this.CgvGridBind();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                this.CgvGridBind();
            }
        }
    }
}
