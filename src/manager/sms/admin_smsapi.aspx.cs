/*
 * Lists SMS API entries in a paged grid and deletes them one at a time or in bulk. It follows the
 * shop site list but has no filters: an empty condition goes to both the page query and the count.
 * Page_Load rebinds on every request, and each delete rebinds again afterwards.
 */
namespace Symevik.WebSite.manager.sms
{
    using Symevik.Common;
    using Symevik.Control;
    using Symevik.Core;
    using System;
    using System.Text;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class admin_smsapi : AdminPage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected HiddenField HiddenField1;
        protected GridView cgv;
        protected Pager Pager1;
        protected Symevik.Control.Button delbtn;

        private void CgvGridBind()
        {
            // The page parameter is 1-based and is passed 0-based; page=1 requests index 0.
            cgv.DataSource = SMSCenter.GetSMSAPI(SYMEVIKRequest.GetInt("page", 1) - 1, Pager1.PageSize, "", "order by [ApiId] desc");
            cgv.DataBind();
            Pager1.RecoardCount = SMSCenter.GetSMSAPICount("");
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 1);
        }

        protected void allbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_smsapi.aspx");
        }

        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            SMSCenter center = new SMSCenter();
            string commandName = e.CommandName;
            string str = commandName;
            if ((commandName != null) && (str == "DelItem"))
            {
                // The id is converted with StrToInt and passed as a string, matching the comma
                // list format used for bulk deletes.
                center.DeleteSMSAPI(Utils.StrToInt(e.CommandArgument, 0).ToString());
            }
            this.CgvGridBind();
        }

        protected void delbtn_Click(object sender, EventArgs e)
        {
            string str = this.HiddenField1.Value;
            // Ids are rebuilt as integers joined by commas with a trailing comma; for example,
            // "3,5" becomes "3,5,".
            string[] strArray = str.Split(new char[] { ',' });
            str = string.Empty;
            foreach (string str2 in strArray)
            {
                str = str + Utils.StrToInt(str2, 0) + ",";
            }
             SMSCenter center = new SMSCenter();
            center.DeleteSMSAPI(str);
            CgvGridBind();

        }

        private string GetQuerystring()
        {
            StringBuilder builder = new StringBuilder();
            // Returns just "?", so the search button reloads the unfiltered list.
            builder.Append("?");
            return builder.ToString();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            CgvGridBind();
            DataBind();
        }

        protected void searchbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_smsapi.aspx" + GetQuerystring());
        }
    }
}
