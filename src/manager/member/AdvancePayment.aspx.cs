/*
 * Lists account top-up and withdrawal records for administrators, filtered by user name, date
 * range and process type. The filters are read from the query string into fields when the page
 * object is built. On first load they are echoed into the search controls, and CgvGridBind turns
 * them into a SQL WHERE fragment that drives both the grid and the pager. Searching does not
 * filter in place: searchbtn builds a query string from the controls through GetQuerystring and
 * redirects to it. Row delete commands post back, remove only records whose paid flag is not 1,
 * and rebind with the same filters.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Config;
namespace Symevik.WebSite.manager.member
{
    public class AdvancePayment : Symevik.Core.AdminPage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Symevik.Control.TextBox usernametb;
        protected Symevik.Control.TextBox starttb;
        protected Symevik.Control.TextBox endtb;
        protected Symevik.Control.DropDownList processTypedpl;
        protected Symevik.Control.Button searchbtn;
        protected Symevik.Control.Button allbtn;
        protected System.Web.UI.WebControls.GridView cgv;
        protected Symevik.Control.Pager Pager1;

        /// <summary>
        /// Shared by grid binding and the row delete command, so both use the same data access
        /// instance for the request.
        /// </summary>
        private UserCenter uc = new UserCenter();
        /// <summary>
        /// These initialisers run each time the page object is created, so on a postback the fields
        /// again hold the raw query-string values rather than anything edited in the controls.
        /// </summary>
        private string user = SYMEVIKRequest.GetString("user");
        private string start = SYMEVIKRequest.GetString("start");
        private string end = SYMEVIKRequest.GetString("end");
        /// <summary>
        /// -1 is the default when pt is absent, and CgvGridBind treats any value below 0 as "no
        /// process-type filter".
        /// </summary>
        private int processType = SYMEVIKRequest.GetInt("pt", -1);
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (user != string.Empty)
                {

                    // The user value arrives URL-encoded from GetQuerystring, so it is decoded
                    // once and kept in the field for the user id lookup in CgvGridBind.
                    user = usernametb.Text = Server.UrlDecode(user);
                }

                // An invalid date is blanked in the field, so it neither appears in the textbox
                // nor produces a clause.
                if (Utils.IsDateString(start))
                {
                    starttb.Text = start;
                }
                else
                {
                    start = string.Empty;
                }

                if (Utils.IsDateString(end))
                {
                    endtb.Text = end;

                }
                else
                {
                    end = string.Empty;
                }
                // The item whose value text equals processType is selected; with no pt parameter
                // that is the item valued "-1", if the list has one.
                processTypedpl.ClearSelection();
                foreach (ListItem li in processTypedpl.Items)
                {
                    if (li.Value == processType.ToString())
                    {
                        li.Selected = true;
                        break;

                    }

                }
                // Binding happens only on first load; after a postback the grid is rebound from
                // cgv_RowCommand instead.
                CgvGridBind();

            }
        }



        private void CgvGridBind()
        {
            StringBuilder whereBuilder = new StringBuilder();
            // This flag records whether a clause has been written, so " AND " goes only before the
            // second and later clauses. For example, a known user with id 5 plus an end date gives
            // " [UserId] = 5 AND  CAST([AddTime] AS DATE) <= ...".
            bool conditionBoolean = false;


            if (user != string.Empty)
            {
                int userId = UserCenter.GetUserId(user);

                // An unknown name adds no clause and is cleared from both the field and the
                // textbox, so GetQuerystring leaves it out of the pager links.
                if (userId > 0)
                {
                    conditionBoolean = true;
                    whereBuilder.Append(" [UserId] = " + userId);
                }

                else
                {
                    user = "";
                    usernametb.Text = "";
                }
            }



            // The date is checked again here because on a postback Page_Load skips its own
            // validation, and the field holds the raw query-string value.
            if (start != string.Empty && Utils.IsDateString(start))
            {
                if (conditionBoolean)
                {
                    whereBuilder.Append(" AND ");
                }

                else
                {
                    conditionBoolean = true;
                }
                // Both sides are cast to DATE so the time of day in AddTime is ignored, which
                // makes the end date inclusive: a record added late on the end day still matches.
                whereBuilder.Append(" CAST([AddTime] AS DATE) >= CAST('" + start + "' AS DATE) ");

            }

            if (end != string.Empty && Utils.IsDateString(end))
            {
                if (conditionBoolean)
                {
                    whereBuilder.Append(" AND ");
                }

                else
                {
                    conditionBoolean = true;
                }
                whereBuilder.Append(" CAST([AddTime] AS DATE) <= CAST('" + end + "' AS DATE) ");
            }
            if (processType > -1)
            {
                if (conditionBoolean)
                {
                    whereBuilder.Append(" AND ");
                }

                else
                {
                    conditionBoolean = true;
                }
                whereBuilder.Append(" [ProcessType] = " + processType);
            }


            // The page parameter (default 1) minus one is passed with 12 rows per page, newest Id
            // first. The same WHERE text is used for the count on the next lines, so the pager
            // total matches the rows shown.
            cgv.DataSource = uc.GetAcount(SYMEVIKRequest.GetInt("page", 1) - 1, 12, whereBuilder.ToString(), "order by [Id] DESC");
            cgv.DataBind();
            // GetQuerystring always starts with "?pt=", so appending "&page={0}" gives a valid URL
            // pattern. It reads the controls, so it only reflects the filters once Page_Load has
            // filled them.
            Pager1.DefaultPage = "AdvancePayment.aspx" + GetQuerystring();
            Pager1.UrlPattern = Pager1.DefaultPage + "&page={0}";
            Pager1.RecoardCount = uc.GetAcountCount(whereBuilder.ToString());
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 1);

        }

        /// <summary>
        /// Called for each row: unpaid rows (value other than "1") get a confirmation script on
        /// their delete button, and paid rows get none, matching the server-side check in
        /// cgv_RowCommand.
        /// </summary>
        protected string GetClientClickString(object ispay)
        {
            if (ispay.ToString() != "1")
            {
                return "JavaScript:return confirm('确定删除吗？')";
            }

            return string.Empty;
        }

        /// <summary>
        /// Maps the stored status code to its display label: codes 0, 1 and 2 have labels, and any
        /// other value shows an error marker.
        /// </summary>
        protected string Ispayed(object ispayed)
        {
            switch (Utils.StrToInt(ispayed, 0))
            {
                case 0:
                    return "处理中";
                case 1:
                    return "已处理";
                case 2:
                    return "已取消";
                default:
                    return "EROOR";
            }
        }



        /// <summary>
        /// DelItem looks up the record by the id in the command argument and deletes it only if it
        /// exists and IsPaid is not 1, so a paid record is kept even if its button posts back. The
        /// grid is rebound after every command.
        /// </summary>
        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            switch (e.CommandName)
            {
                case "DelItem":
                    {
                        int pid = Utils.StrToInt(e.CommandArgument, 0);
                        //获得当前记录
                        AcountInfo ai = uc.GetAcountById(pid);

                        if (ai != null && ai.IsPaid != 1)
                        {

                            uc.DeleteAcount(pid);
                        }

                    }
                    break;

            }
            CgvGridBind();
        }

        /// <summary>
        /// The pt value is always present, taken from the dropdown's selected value. The user name
        /// is cleaned and URL-encoded, while the dates are passed as typed and revalidated on the
        /// next load.
        /// </summary>
        private string GetQuerystring()
        {
            StringBuilder url = new StringBuilder();
            url.Append("?pt=" + processTypedpl.SelectedValue);
            if (usernametb.Text.Trim() != string.Empty)
            {
                url.Append("&user=" + Server.UrlEncode(Utils.CleanInput(usernametb.Text.Trim())));
            }
            if (starttb.Text.Trim() != string.Empty)
            {
                url.Append("&start=" + starttb.Text.Trim());
            }
            if (endtb.Text.Trim() != string.Empty)
            {
                url.Append("&end=" + endtb.Text.Trim());
            }


            return url.ToString();
        }


        protected void searchbtn_Click(object sender, EventArgs e)
        {
            // Redirecting puts the filters into the URL and drops any page parameter, so a new
            // search starts again at page 1.
            Response.Redirect("AdvancePayment.aspx" + GetQuerystring());
        }
        protected void allbtn_Click(object sender, EventArgs e)
        {
            // With no query string, every filter falls back to its default, which shows all
            // records.
            Response.Redirect("AdvancePayment.aspx");
        }
    }
}
