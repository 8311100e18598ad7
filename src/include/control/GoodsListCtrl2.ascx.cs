/*
 * On first load only, binds two repeaters to elite articles with ModelId 93 and StatusId 99,
 * newest CntId first, using two queries that differ only in their first argument.
 */
using System;
using System.Web.UI;
using Symevik.Core;

namespace Symevik.WebSite.include.control
{
    public partial class GoodsListCtrl2 : UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                eliteProductRp.DataSource = Contents.GetArticle(0, 20, "[Elite] = 1 AND [ModelId] = 93 AND [StatusId] = 99", "ORDER BY [CntId] DESC", true);
                eliteProductRp.DataBind();

                // Same filter, count and order as the first repeater, with 1 instead of 0 as the
                // leading argument.
                eliteProductRp2.DataSource = Contents.GetArticle(1, 20, "[Elite] = 1 AND [ModelId] = 93 AND [StatusId] = 99", "ORDER BY [CntId] DESC", true);
                eliteProductRp2.DataBind();
            }
        }
    }
}
