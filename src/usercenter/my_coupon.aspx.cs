/*
 * Shows coupons owned by the current user under three tabs chosen by type: unused, expired and
 * used. Page_Load builds the tab markup and binds one page of coupons on the first request. The
 * pager links keep the selected type. GetUserName, GetUseTime and GetStatus format the grid
 * columns.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using Symevik.Common;
using Symevik.Entity;
using Symevik.Core;
using Symevik.Config;

namespace Symevik.WebSite.usercenter
{
    public partial class my_coupon : UserPage
    {
        protected System.Text.StringBuilder tab = new System.Text.StringBuilder();
        /// <summary>
        /// 0 is the default and shows unused coupons; in CgvGridBind any value other than 0 or 1
        /// applies the used filter, though the tabs only highlight 0, 1 and 2.
        /// </summary>
        int type = SYMEVIKRequest.GetInt("type", 0);
        #region 页面初始化
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                SetTabMenu();
                CgvGridBind();
            }
        }
        private void SetTabMenu()
        {

            tab.Append("<span");
            if (type == 0) { tab.Append(" class=\"current\""); }
            tab.Append("><a href=\"my_coupon.aspx?type=0\">未使用优惠券</a></span>");

            tab.Append("<span");
            if (type == 1) { tab.Append(" class=\"current\""); }
            tab.Append("><a href=\"my_coupon.aspx?type=1\">已过期优惠券</a></span>");

            tab.Append("<span");
            if (type == 2) { tab.Append(" class=\"current\""); }
            tab.Append("><a href=\"my_coupon.aspx?type=2\">已使用优惠券</a></span>");
        }
        private void CgvGridBind()
        {
            // 用户编号
            string where = "[OwnerId] = " + userid;
            // Unused and expired coupons also need UserId 0, while used coupons need UserId above
            // 0, so OwnerId is the holder and UserId the account that redeemed it.
            switch (type)
            {
                case 0:
                    where += " AND [UseStatusId] = " + (int)enum_UseStatus.NotUsed + " AND [UserId] = 0";
                    break;
                case 1:
                    where += " AND [UseStatusId] = " + (int)enum_UseStatus.Invalid + " AND [UserId] = 0";
                    break;
                default:
                    where += " AND [UseStatusId] = " + (int)enum_UseStatus.Used + " AND [UserId] > 0";
                    break;
            }
            
            // The page size comes from Pager1.PageSize, and the 1-based URL page becomes a 0-based
            // index.
            cgv.DataSource = CouponCenter.GetFullUserCoupon(SYMEVIKRequest.GetInt("page", 1) - 1, Pager1.PageSize, where, "order by [SN] desc");
            cgv.DataBind();
            // Keeps the type in the pager links, e.g. "my_coupon.aspx?type=1&page={0}".
            Pager1.DefaultPage = "my_coupon.aspx?type=" + type;
            Pager1.UrlPattern = Pager1.DefaultPage + "&page={0}";
            Pager1.RecoardCount = CouponCenter.GetFullUserCouponCount(where);
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 1);
        }
        protected string GetUserName(object uid)
        {
            // An id of 0, a negative id or a non-numeric id returns "--" without a lookup.
            int UserId = Utils.StrToInt(uid, 0);
            if (UserId > 0)
            {
                return UserCenter.GetUserName(UserId);
            }
            else
            {
                return "--";
            }
        }
        protected string GetUseTime(object lastUse)
        {
            // An empty value shows "--"; any other value is shown as is, without date formatting.
            if (lastUse.ToString() == string.Empty)
            {
                return "--";
            }
            else
            {
                return lastUse.ToString();
            }
        }
        protected string GetStatus(object status)
        {
            // Any status other than Invalid or Used, non-numeric included, shows as valid.
            switch (Utils.StrToInt(status,0))
            {
                case (int)enum_UseStatus.Invalid:
                    return  "过期";
                case (int)enum_UseStatus.Used:
                    return  "已使用";
                default:
                    return "有效";
            }
        }
        #endregion
    }
}
