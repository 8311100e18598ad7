namespace Symevik.WebSite.include.control
{
    public partial class GoodsListCtrl3
    {
        protected System.Web.UI.WebControls.Repeater GoodsListRp;
    }
}
