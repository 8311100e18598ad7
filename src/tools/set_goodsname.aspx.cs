/*
 * Renames one order goods item from the name and ogid request values. It writes 1 on success, -2
 * when the caller neither owns the item nor is an admin, and -1 when no item has that id.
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
    /// 修改商品名称
    /// </summary>
    public partial class set_goodsname : UserPage
    {
        /// <summary>
        /// 新名称
        /// </summary>
        private string newName = SYMEVIKRequest.GetString("name");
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
                    // Admins, recognised by a positive adminid, may rename any user's item.
                    if (og.UserId == this.userid || this.adminid > 0)
                    {
                        OrderCenter oc = new OrderCenter();
                        // The name is URL-decoded before it is stored, so %20 or + in the request
                        // becomes a space.
                        oc.UpdateOrderGoodsName(ogId, Server.UrlDecode(newName));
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
