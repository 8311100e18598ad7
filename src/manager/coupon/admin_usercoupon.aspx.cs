/*
 * Lists user coupons through CouponCenter.GetFullUserCoupon, filtered by query-string values read
 * into fields when the page object is built: coupon id, owner and user names, use status and
 * serial number. On the first request it calls CouponCenter.SetUserCouponExpire before listing.
 * GetWhereStr turns the filters into one SQL condition that both the page query and the pager's
 * count use. Helper methods format grid cells, and the grid's DelItem command deletes one user
 * coupon and rebinds.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using Symevik.Core;
using Symevik.Common;

namespace Symevik.WebSite.manager.coupon
{
    public partial class admin_usercoupon : AdminPage
    {
        /// <summary>
        /// Rebuilt by each CgvGridBind, so the page query and the count always share the same
        /// condition.
        /// </summary>
        private string whereStr = string.Empty;
        private int couponid = SYMEVIKRequest.GetInt("couponid", 0);
        private string owner = SYMEVIKRequest.GetString("owner");
        private string user = SYMEVIKRequest.GetString("user");
        /// <summary>
        /// The fallback -1 means no status filter; 0 and above filter on UseStatusId.
        /// </summary>
        private int statusid = SYMEVIKRequest.GetInt("statusid", -1);
        private string sn = SYMEVIKRequest.GetString("sn");

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Called only on the first request and before CgvGridBind, so the listing is read
                // after it has run.
                CouponCenter.SetUserCouponExpire();
            }
            CgvGridBind();
            this.DataBind();
        }

        private void CgvGridBind()
        {
            whereStr = GetWhereStr();
            // Sorted by serial number descending; the 1-based "page" value becomes a 0-based
            // index.
            cgv.DataSource = CouponCenter.GetFullUserCoupon(SYMEVIKRequest.GetInt("page", 1) - 1, Pager1.PageSize, whereStr, "order by [SN] desc");
            cgv.DataBind();
            Pager1.RecoardCount = CouponCenter.GetFullUserCouponCount(whereStr);
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 1);
        }

        protected string GetUserName(object uid)
        {
            // A missing or non-numeric id falls back to 0 and shows "--" without calling
            // UserCenter.
            int id = Utils.StrToInt(uid, 0);
            if (id > 0)
                return UserCenter.GetUserName(id);
            return "--";
        }

        protected string GetUseTime(object lastUse)
        {
            // DBNull from a data row converts to an empty string, so it also shows as "--"; any
            // other value is shown as its text.
            if (lastUse.ToString() == string.Empty)
                return "--";
            return lastUse.ToString();
        }

        protected string GetStatus(object status)
        {
            int statusid = Utils.StrToInt(status, 0);
            // 0 shows expired ("过期"), 1 shows used ("已使用"), and any other value shows valid
            // ("有效"); unparsable input becomes 0 and so reads as expired.
            switch (statusid)
            {
                case 0:
                    return "过期";
                case 1:
                    return "已使用";
                default:
                    return "有效";
            }
        }

        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            CouponCenter bll = new CouponCenter();
            switch (e.CommandName)
            {
                case "DelItem":
                    // The command argument is passed on as text, without the integer conversion
                    // admin_coupon applies.
                    bll.DeleteUserCoupon(e.CommandArgument.ToString());
                    break;
            }
            CgvGridBind();
        }

        private string GetWhereStr()
        {
            // Every condition starts from this clause and adds filters with AND, so with no
            // filters set it is the whole condition.
            StringBuilder where = new StringBuilder("[StatusId] = 99");
            if (couponid > 0)
            {
                where.Append(" AND [CouponId] = " + couponid);
            }
            if (owner != string.Empty)
            {
                // A name that does not resolve to a positive id adds no clause, so an unknown
                // owner lists all owners rather than none.
                int ownerid = UserCenter.GetUserId(owner);
                if (ownerid > 0)
                {
                    where.Append(" AND [OwnerId] = " + ownerid);
                }
            }
            if (user != string.Empty)
            {
                int userid = UserCenter.GetUserId(user);
                if (userid > 0)
                {
                    where.Append(" AND [UserId] = " + userid);
                }
            }
            // statusid 0 adds "[UseStatusId] = 0"; the default -1 adds nothing.
            if (statusid > -1)
            {
                where.Append(" AND [UseStatusId] = " + statusid);
            }
            if (sn != string.Empty)
            {
                where.Append(" AND [SN] = '" + Utils.CleanInput(sn).Replace("'", "''") + "' ");
            }
            return where.ToString();
        }

        private string GetQuerystring()
        {
            StringBuilder query = new StringBuilder();
            query.Append("?");
            return query.ToString();
        }

        protected void searchbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_usercoupon.aspx" + GetQuerystring());
        }

        protected void allbtn_Click(object sender, EventArgs e)
        {
            // Filters come only from the URL, so redirecting without a query string clears all of
            // them.
            Response.Redirect("admin_usercoupon.aspx");
        }
    }
}
