/*
 * Shows one page of partners, highest PartnerId first, with single-row and bulk delete. Page_Load
 * binds on every request, including postbacks, so each delete handler binds again after deleting
 * to drop the removed rows from the grid.
 */
namespace Symevik.WebSite.manager.@global
{
    using Symevik.Common;
    using Symevik.Control;
    using Symevik.Core;
    using System;
    using System.Runtime.CompilerServices;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class admin_partner : AdminPage
    {
        protected GridView cgv;
        protected Symevik.Control.Button delbtn;
        protected HtmlForm form1;
        protected HtmlHead Head1;
        protected HiddenField HiddenField1;
        protected Pager Pager1;
        protected HiddenField idstb;

        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            PartnerCenter center = new PartnerCenter();
            string commandName = e.CommandName;
            if ((commandName != null) && (commandName == "DelItem"))
            {
                // A non-numeric argument becomes 0 and is passed on as "0".
                center.DeletePartner(Utils.StrToInt(e.CommandArgument, 0).ToString());
            }
            this.CgvGridBind();
        }

        protected void delbtn_Click(object sender, EventArgs e)
        {
            if (idstb.Value != string.Empty)
            {
                // idstb carries the ids for the bulk delete as a single string.
                new PartnerCenter().DeletePartner(idstb.Value);
            }
            this.CgvGridBind();
        }

        private void CgvGridBind()
        {
            this.cgv.DataSource = PartnerCenter.GetPartner(SYMEVIKRequest.GetInt("page", 1) - 1, this.Pager1.PageSize, string.Empty, "order by [PartnerId] desc");
            this.cgv.DataBind();
            this.Pager1.RecoardCount = PartnerCenter.GetPartnerCount(string.Empty);
            // The pager gets the 1-based page number and the total count from GetPartnerCount with
            // an empty filter.
            this.Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 1);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.CgvGridBind();
            base.DataBind();
        }
    }
}
