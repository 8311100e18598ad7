namespace Symevik.WebSite.usercenter
{
    public partial class order_goods_detail
    {
        protected global::System.Web.UI.HtmlControls.HtmlTableRow orderNoTR;

        protected global::Symevik.Control.TextBox OrderNotb;

        protected global::System.Web.UI.WebControls.Label listPriceL;

        protected global::System.Web.UI.WebControls.Label itemAjuestPriceL;

        protected global::System.Web.UI.WebControls.GridView LogView;
    }
}
