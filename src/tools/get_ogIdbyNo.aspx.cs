/*
 * Writes the order-goods id linked to the shipping order number in the no query value. It writes 0
 * when no number is given or when the found id equals the one passed as id.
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
    public class get_ogIdbyNo : System.Web.UI.Page
    {
        private string shippingOrder = SYMEVIKRequest.GetString("no");
        private int ogId = SYMEVIKRequest.GetInt("id",0);
        protected void Page_Load(object sender, EventArgs e)
        {
            if (shippingOrder != string.Empty)
            {
                int goodsId = OrderCenter.GetOrderGoodsIdByShippingOrder(shippingOrder);
                // With id 0, the found id is written as is. With id 5, a match of 5 replies 0,
                // while a match of 7 writes 7.
                if (goodsId != ogId || ogId == 0)
                {
                    Response.Write(goodsId);
                }
                else
                {
                    Response.Write("0");
                }
            }
            else
            {
                Response.Write("0");
            }
        }
    }
}
