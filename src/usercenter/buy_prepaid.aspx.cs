/*
 * On the first request, fills the grid with all prepaid items, since the filter is empty. Items
 * are sorted by SortId ascending, then by PrepaidId with the newest first. paybtn_Click does
 * nothing when clicked.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Common;
using Symevik.Cache;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.usercenter
{
    public partial class buy_prepaid : UserPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                cgv.DataSource = PrepaidCenter.GetPrepaid(0, string.Empty, "order by [SortId] ASC,[PrepaidId] desc");
                cgv.DataBind();
            }
        }

        protected void paybtn_Click(object sender, EventArgs e)
        {

        }


    }
}
