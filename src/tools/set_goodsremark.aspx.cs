/*
 * Stores a new remark on one order goods item by passing it to UpdateOrderGoodsAttribute. It
 * answers 1 on success, -2 when the caller is neither the owner nor an admin, and -1 when no item
 * has the ogid.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.tools
{
    /// <summary>
    /// 修改商品备注
    /// </summary>
    public partial class set_goodsremark : UserPage
    {
        /// <summary>
        /// 新备注
        /// </summary>
        private string remark = SYMEVIKRequest.GetString("remark");
        /// <summary>
        /// 订单商品ID
        /// </summary>
        private int ogId = SYMEVIKRequest.GetInt("ogid", 0);

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                OrderGoodsInfo og = OrderCenter.GetOrderGoodsById(ogId);
                if (og != null)
                {
                    // The same ownership rule as renaming applies: the item's own user or any
                    // admin.
                    if (og.UserId == this.userid || this.adminid > 0)
                    {
                        OrderCenter oc = new OrderCenter();
                        // The remark is URL-decoded first, so an encoded value such as a%2Cb is
                        // saved as a,b.
                        oc.UpdateOrderGoodsAttribute(ogId, Server.UrlDecode(remark));
                        Response.Write("1");
                        return;
                    }
                    else
                    {
                        Response.Write("-2");
                        return;
                    }
                }
                else
                {
                    Response.Write("-1");
                    return;
                }
            }
        }
    }
}
