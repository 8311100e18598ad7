/*
 * Shows the signed-in user's account log entries with ChangeType 5 in a paged grid and turns each
 * entry's action code into a label. ChangeType 5 is the type pay_order writes for points
 * deductions and coupon rebates.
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

namespace Symevik.WebSite.usercenter
{
    public partial class points_log : UserPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Rows use "page" minus one, defaulting to the first page, and the pager's page
                // size; the count uses the same filter, so the pager can size itself.
                cgv.DataSource = UserCenter.GetAcountLog(SYMEVIKRequest.GetInt("page", 1) - 1, Pager1.PageSize, "[UserId] = " + userid + " AND [ChangeType] = 5", "");
                cgv.DataBind();

                Pager1.RecoardCount = UserCenter.GetAcountLogCount("[UserId] = " + userid + " AND [ChangeType] = 5");
                Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 0);
            }
        }

        /// <summary>
        /// Maps an action code to a coloured label; codes not listed, such as REBATE, fall back to
        /// the same label as SYSTEM.
        /// </summary>
        protected string GetAction(object actionCode)
        {
            switch (actionCode.ToString())
            {
                case "SYSTEM": return "<span class=\"red\">系统赠送</span>";
                case "ADDIN": return "<span class=\"blue\">充值</span>";
                case "PROMOTION": return "<span class=\"blue\">推广</span>";
                case "SETPAY": return "<span class=\"red\">消费</span>";
                default: return "<span class=\"red\">系统赠送</span>";
            }
        }
    }
}
