/*
 * Lists the signed-in user's account log entries that added pay points, twelve per page, newest
 * first.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Core;
using Symevik.Common;
using Symevik.Config;
using Symevik.Entity;

//积分记录中心
namespace Symevik.WebSite.usercenter
{
    public partial class points : UserPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Title = "我的积分-" + this.pagetitle;

            if (!Page.IsPostBack)
            {
                // The 1-based "page" query value becomes a zero-based page index; a missing value
                // shows the first page.
                dataView.DataSource = UserCenter.GetAcountLog(SYMEVIKRequest.GetInt("page", 1) - 1, 12, "[UserId] = "+userid + " AND [PayPoints] > 0"," ORDER BY [LogId] DESC");
                dataView.DataBind();
            }
        }
    }
}
