/*
 * Lists prepaid entries from PrepaidCenter, ordered by SortId ascending and then PrepaidId
 * descending. Entries are deleted one at a time from a grid command, or in bulk from ids gathered
 * in HiddenField1.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Config;


namespace Symevik.WebSite.manager.member
{
    public class admin_prepaid : AdminPage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected HiddenField HiddenField1;
        protected GridView cgv;
        protected Symevik.Control.Pager Pager1;
        protected Symevik.Control.Button delbtn;

        protected void Page_Load(object sender, EventArgs e)
        {
                // The grid is rebound on every request, postbacks included, and DataBind then
                // binds the whole page.
                CgvGridBind();
            DataBind();
        }

        private void CgvGridBind()
        {

            // Uses the pager's own PageSize, and takes the 1-based page query value minus one as
            // the page index.
            cgv.DataSource = Symevik.Core.PrepaidCenter.GetPrepaid(Symevik.Common.SYMEVIKRequest.GetInt("page", 1) - 1, Pager1.PageSize, string.Empty, "order by [SortId] ASC,[PrepaidId] desc");
            cgv.DataBind();
            Pager1.RecoardCount = Symevik.Core.PrepaidCenter.GetPrepaidCount(string.Empty);
            Pager1.PageIndex = Symevik.Common.SYMEVIKRequest.GetInt("page", 1);
        }

        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            Symevik.Core.PrepaidCenter ques = new Symevik.Core.PrepaidCenter();
            switch (e.CommandName)
            {
                case "DelItem":
                    // The argument is parsed to an int and turned back into text, so a non-numeric
                    // argument becomes "0".
                    ques.DeletePrepaid(Symevik.Common.Utils.StrToInt(e.CommandArgument, 0).ToString());
                    break;

            }
            CgvGridBind();
        }

        protected void delbtn_Click(object sender, EventArgs e)
        {
            string getChecked = HiddenField1.Value;
            // Splitting and rejoining leaves every id followed by a comma: "3,7" becomes "3,7,"
            // and an empty field becomes ",".
            string[] checkedTest = getChecked.Split(',');
            getChecked = string.Empty;
            foreach (string ss in checkedTest)
            {
                getChecked += ss + ",";
            }
            {
            Symevik.Core.PrepaidCenter ques = new Symevik.Core.PrepaidCenter();
            ques.DeletePrepaid(getChecked);
            CgvGridBind();
          }

        }
    }
}
