/*
 * On first load only, binds up to 20 newest products with Elite = 1 and StatusId 99; on postbacks
 * the repeater keeps its items through view state.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Core;

namespace Symevik.WebSite.include.control
{
    public partial class EliteGoodsCtrl1 : System.Web.UI.UserControl
    {
        protected Repeater eliteGoodsRp;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                eliteGoodsRp.DataSource = Contents.GetProduct(0, 20, "[Elite] = 1 AND [StatusId] = 99", "ORDER BY [CntId] DESC", true);
                eliteGoodsRp.DataBind();
            }
        }
    }
}
