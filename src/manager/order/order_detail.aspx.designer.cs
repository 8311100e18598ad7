namespace Symevik.WebSite.manager.order
{
    public partial class order_detail
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.GridView cgv;
        protected global::System.Web.UI.WebControls.Literal payTime;
        protected global::System.Web.UI.WebControls.Literal payInfo;
        protected global::System.Web.UI.WebControls.GridView LogView;
    }
}
