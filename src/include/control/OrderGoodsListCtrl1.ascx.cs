/*
 * Binds a repeater to elite products with StatusId 99, newest CntId first, on every request
 * including postbacks.
 */
using System;
using System.Web.UI;
using Symevik.Core;

namespace Symevik.WebSite.include.control
{
    public partial class OrderGoodsListCtrl1 : UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            eliteProductRp.DataSource = Contents.GetProduct(0, 20, "[Elite] = 1 AND [StatusId] = 99", "ORDER BY [CntId] DESC", true);
            eliteProductRp.DataBind();
        }
    }
}
