namespace Symevik.WebSite.include.control
{
    public partial class GoodsListCtrl1
    {
        protected System.Web.UI.WebControls.Repeater GoodsListRp;
    }
}
