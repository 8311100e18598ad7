namespace Symevik.WebSite.usercenter
{
    public partial class creditCard
    {
        protected global::System.Web.UI.WebControls.GridView dataView;
        protected global::Symevik.Control.Button addcardbtn;
    }
}
