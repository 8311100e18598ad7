/*
 * Lists coupon definitions one page at a time, newest id first, and deletes them either singly
 * from a grid row command or in bulk from a comma-separated id list in HiddenField1. The page
 * number comes from the 1-based "page" query value, and every delete rebinds the grid so the rows
 * shown match the store.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Core;
using Symevik.Common;

namespace Symevik.WebSite.manager.coupon
{
    public partial class admin_coupon : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding runs on every request, postbacks included.
            CgvGridBind();
            this.DataBind();
        }

        private void CgvGridBind()
        {
            // The data call takes a 0-based page index, so page=1 from the URL is passed as 0.
            cgv.DataSource = CouponCenter.GetCoupon(SYMEVIKRequest.GetInt("page", 1) - 1, Pager1.PageSize, string.Empty, "order by [CouponId] desc");
            cgv.DataBind();
            Pager1.RecoardCount = CouponCenter.GetCouponCount(string.Empty);
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 1);
        }

        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            CouponCenter bll = new CouponCenter();
            switch (e.CommandName)
            {
                case "DelItem":
                    // The argument is converted to an integer and back to text, so a non-numeric
                    // argument reaches DeleteCoupon as "0".
                    bll.DeleteCoupon(Utils.StrToInt(e.CommandArgument, 0).ToString());
                    break;
            }
            CgvGridBind();
        }

        protected void delbtn_Click(object sender, EventArgs e)
        {
            string strIds = HiddenField1.Value;
            string[] cntid = strIds.Split(new char[] { ',' });
            strIds = string.Empty;
            foreach (string findid in cntid)
            {
                // Each piece is forced to an integer with fallback 0; for "3, x,7" the list
                // becomes "3,0,7," with a trailing comma.
                strIds += Utils.StrToInt(findid.Trim(), 0).ToString() + ",";
            }
            CouponCenter bll = new CouponCenter();
            bll.DeleteCoupon(strIds);
            CgvGridBind();
        }
    }
}
