namespace Symevik.WebSite.usercenter
{
    public partial class myshipping
    {
        protected global::System.Web.UI.WebControls.GridView dataView;
    }
}
