/*
 * AJAX endpoint that changes a cart line's quantity or removes it, then replies with totals.
 * Logged-in users' carts are changed by cart id, guests' cookie carts by index. The reply is
 * "total|whole part of total", plus "|subtotal" for the line at index when it exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Caching;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Symevik.Core;
using Symevik.Common;
using Symevik.Entity;

namespace Symevik.WebSite.include
{
    public partial class ajax_cart : PageBase
    {
        private UserCart uc = new UserCart();
        private Guid id = new Guid(SYMEVIKRequest.GetString("cartid"));
        private int index = SYMEVIKRequest.GetInt("index", 0);
        private int num = SYMEVIKRequest.GetInt("number", 0);
        private StringBuilder cart = new StringBuilder();

        protected void Page_Load(object sender, EventArgs e)
        {

            // Type 0 sets the quantity and 1 deletes; any other type skips straight to the reply.
            switch (SYMEVIKRequest.GetInt("type", 0))
            {
                case 0://更改数量 cartid,number,index                     
                    if (userid > 0)
                        uc.SetQuantity(userid, id, num);
                    else
                        uc.SetGoodsNumber(index, num);
                    break;
                case 1://删除
                    if (userid > 0)
                        uc.SetDeleteStatus(userid, id, false);
                    else
                        uc.DeleteGoodsFromCookie(index);
                    break;
            }
            string carttotal;
            IList<UserCartInfo> cartInfoList = UserCart.GetUserCartInfo(userid);
            // Clears the session cart entry after the change.
            Session["Cart"] = null;

            decimal total = 0.0M;
            UserCart.GetTotal(userid, ref total);
            // A total of 1234.5 gives "1,234.50|1234": N2 uses the current culture's grouping, and
            // the int cast truncates.
            carttotal = total.ToString("N2") + "|" + (int)total;  //合计
            // The subtotal is added only when index is inside the list; a price of 12.5 with
            // quantity 3 adds "|37.50".
            if (cartInfoList.Count > index)
            {
                //返回小计
                carttotal = carttotal + "|" + (cartInfoList[index].Price * cartInfoList[index].Quantity).ToString("N2");
            }

            Response.Write(carttotal);
        }
    }
}
