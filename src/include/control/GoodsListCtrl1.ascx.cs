/*
 * On first load only, fills the repeater with goods filtered to StatusId 99 and IsHot 1, ordered
 * by Hits descending, passing 20 as the count argument.
 */
using System;
using System.Web.UI;
using Symevik.Core;

namespace Symevik.WebSite.include.control
{
    public partial class GoodsListCtrl1 : UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                GoodsListRp.DataSource = GoodsCenter.GetGoods(0, 20, "[StatusId] = 99 AND [IsHot] = 1", "ORDER BY [Hits] DESC", true);
                GoodsListRp.DataBind();
            }
        }
    }
}
