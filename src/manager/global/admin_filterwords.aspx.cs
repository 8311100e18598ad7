/*
 * Shows one page of filter words, newest FilterId first, with single-row and bulk delete.
 * Page_Load binds the grid on every request, including postbacks, so each delete handler binds
 * again afterwards to show the list without the removed rows.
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

    public class admin_filterwords : AdminPage
    {
        protected GridView cgv;
        protected Symevik.Control.Button delbtn;
        protected HtmlForm form1;
        private int filterid = SYMEVIKRequest.GetInt("filterid", 0);
        protected HtmlHead Head1;
        protected HiddenField HiddenField1;
        protected Pager Pager1;
        protected HiddenField idstb;

        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            FilterWordsCenter center = new FilterWordsCenter();
            string commandName = e.CommandName;
            if ((commandName != null) && (commandName == "DelItem"))
            {
                // The argument goes through an int and back, so a non-numeric value is sent as
                // "0".
                center.DeleteFilterWords(Utils.StrToInt(e.CommandArgument, 0).ToString());
            }
            this.CgvGridBind();
        }

        protected void delbtn_Click(object sender, EventArgs e)
        {
            // idstb holds the id list for a bulk delete; an empty value skips the delete but still
            // rebinds.
            if (idstb.Value != string.Empty)
            {
                new FilterWordsCenter().DeleteFilterWords(idstb.Value);
            }
            this.CgvGridBind();
        }

        private void CgvGridBind()
        {
            // The page query value is 1-based and the query index is 0-based, so page=3 asks for
            // index 2.
            this.cgv.DataSource = FilterWordsCenter.GetFilterWords(SYMEVIKRequest.GetInt("page", 1) - 1, this.Pager1.PageSize, string.Empty, "order by [FilterId] desc");
            this.cgv.DataBind();
            this.Pager1.RecoardCount = FilterWordsCenter.GetFilterWordsCount(string.Empty);
            this.Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 1);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.CgvGridBind();
            base.DataBind();
        }
    }
}
