namespace Symevik.WebSite
{
    public partial class orderdetail
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.GridView deliveryRp;
        protected global::System.Web.UI.WebControls.GridView cgv;
        protected global::System.Web.UI.WebControls.Label totalPrice;
        protected global::System.Web.UI.WebControls.Label payedPrice;
        protected global::System.Web.UI.WebControls.Label totalPrice2;
        protected global::System.Web.UI.WebControls.Label payedPrice2;
        protected global::System.Web.UI.WebControls.GridView LogView;
        protected global::Symevik.WebSite.include.control.FooterControl FooterControl1;
    }
}
