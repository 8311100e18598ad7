namespace Symevik.WebSite.include.control
{
    public partial class OrderGoodsListCtrl1
    {
        protected System.Web.UI.WebControls.Repeater eliteProductRp;
    }
}
