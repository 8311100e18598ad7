namespace Symevik.WebSite.usercenter
{
    public partial class myConsultations
    {
        protected global::System.Web.UI.WebControls.GridView dataView;

        protected global::Symevik.Control.Pager Pager1;
    }
}
