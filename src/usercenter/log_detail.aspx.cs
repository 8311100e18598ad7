/*
 * Shows one account log entry to its owner. On first load the entry is fetched by the query "id",
 * checked against the current user, kept in ViewState and bound into the page markup; any other
 * case redirects to myOpLog.aspx. Postbacks restore the entry from ViewState without fetching it
 * again. GetAction turns an entry's action code, or its change type when the code is empty, into a
 * styled label.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Common;
using Symevik.Entity;
using Symevik.Core;

namespace Symevik.WebSite.usercenter
{
    public partial class log_detail : UserPage
    {
        private int id = SYMEVIKRequest.GetInt("id", 0);
        protected AcountLogInfo acountInfo;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // An id of 0 (missing or invalid in the query) and an entry owned by another user
                // are both sent to the redirect below.
                this.acountInfo = UserCenter.GetAcountLogById(this.id);
                if (this.acountInfo != null && this.acountInfo.UserId == this.userid)
                {
                    // Stored so that the postback branch can rebuild acountInfo; storing an object
                    // in ViewState needs a type that ASP.NET can serialize.
                    ViewState["log"] = this.acountInfo;
                    // Evaluates every binding expression on the page, which is how the markup
                    // reads acountInfo and calls GetAction.
                    this.DataBind();
                }
                else
                {
                    Response.Redirect("myOpLog.aspx");
                }
            }
            else
            {
                this.acountInfo = (AcountLogInfo)ViewState["log"];
            }
        }

        /// <summary>
        /// The known action codes map straight to a label, with class "org" or "red". An empty code
        /// falls through to a numeric check of the change type, where a non-numeric value becomes 0
        /// before matching. Any other non-empty code gets the generic label in the outer default
        /// case.
        /// </summary>
        protected string GetAction(object code, object changeType)
        {
            switch (code.ToString())
            {
                case "ADDIN":
                    return "<span class=\"org\">充值</span>";
                case "REG":
                    return "<span class=\"org\">注册赠送</span>";
                case "PREPAID":
                    return "<span class=\"red\">购卡</span>";
                case "REBATE":
                    return "<span class=\"org\">返点</span>";
                case "PROMOTION":
                    return "<span class=\"org\">返利</span>";
                case "":
                    {
                        // Change types that match none of the listed ChangeTypes values get the
                        // label in the inner default case.
                        switch (Utils.StrToInt(changeType, 0))
                        {
                            case (int)ChangeTypes.RECHARGE:
                                return "<span class=\"org\">充值</span>";
                            case (int)ChangeTypes.Cash:
                                return "<span class=\"red\">提现</span>";
                            case (int)ChangeTypes.Refund:
                                return "<span class=\"red\">返利</span>";
                            case (int)ChangeTypes.Converter:
                                return "<span class=\"red\">订单扣款</span>";
                            case (int)ChangeTypes.Ticket:
                                return "<span class=\"red\">优惠券</span>";
                            case (int)ChangeTypes.Punishment:
                                return "<span class=\"red\">积分</span>";
                            default:
                                return "<span class=\"red\">折扣卡</span>";
                        }
                    }
                default:
                    return "<span class=\"red\">消费</span>";
            }
        }
    }
}
