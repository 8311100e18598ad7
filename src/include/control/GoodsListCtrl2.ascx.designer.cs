namespace Symevik.WebSite.include.control
{
    public partial class GoodsListCtrl2
    {
        protected System.Web.UI.WebControls.Repeater eliteProductRp;
        protected System.Web.UI.WebControls.Repeater eliteProductRp2;
    }
}
