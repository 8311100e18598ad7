/*
 * Sets a goods item's review status from the "gid" and "s" query values and writes back a toggle
 * link for the list. If the new status is Confirmed, it writes a green link that sets the status
 * back to 0; otherwise it writes a red link that sets it to Confirmed. It writes nothing when gid
 * is not positive.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Common;

namespace Symevik.WebSite.manager.inc
{
    /// <summary>
    /// 更改商品审核状态
    /// </summary>
    public class setGoodsStatus : AdminPage
    {
        int goodsId = SYMEVIKRequest.GetInt("gid", 0);
        int statusId = SYMEVIKRequest.GetInt("s", 0);
        protected void Page_Load(object sender, EventArgs e)
        {
            if (goodsId > 0)
            {
                GoodsCenter _service = new GoodsCenter();
                // statusId is cast to byte, so the stored value is the low byte of the query
                // number.
                _service.UpdateGoodsStatus(goodsId, (byte)statusId);

                // The link shown reflects the requested status, not a value read back after the
                // update.
                if (statusId == Convert.ToInt32(GoodsStatus.Confirmed))
                {
                    Response.Write("<a href=\"#\" onclick=\"SetStatus(" + goodsId + ",0)\" style=\"color:#090\">已审</a>");
                }
                else
                {
                    Response.Write("<a href=\"#\" onclick=\"SetStatus(" + goodsId + "," + Convert.ToInt32(GoodsStatus.Confirmed) + ")\" style=\"color:#f00\">待审</a>");
                }
            }
        }
    }
}
