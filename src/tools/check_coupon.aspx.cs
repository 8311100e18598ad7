/*
 * Looks up a coupon by its sn query value for a logged-in user. It writes the coupon's value when
 * the coupon is usable, and otherwise a status code: -1 for not logged in, 0 for an unknown
 * coupon, and -2 for expired, used or wrong-status coupons.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Entity;
using Symevik.Core;
using Symevik.Common;

namespace Symevik.WebSite.tools
{
    public class check_coupon : PageBase
    {
        private string sn = SYMEVIKRequest.GetString("sn");
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (userid > 0)
                {
                    FullUserCouponInfo couponInfo = CouponCenter.GetFullUserCouponBySN(sn);
                    if (couponInfo != null)
                    {
                        // A usable coupon must meet all three conditions: its expiry time has not
                        // passed, LastUse is empty, and the status id is 99.
                        if (couponInfo.ExpireTime >= DateTime.Now && couponInfo.LastUse == string.Empty && couponInfo.UseStatusId == 99)
                        {
                            Response.Write(couponInfo.CouponValue);
                        }
                        else
                        {
                            Response.Write("-2");
                        }
                    }
                    else
                    {
                        Response.Write("0");
                    }
                }
                else
                {
                        Response.Write("-1");
                }
            }
        }
    }
}
