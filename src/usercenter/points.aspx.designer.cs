namespace Symevik.WebSite.usercenter
{
    public partial class points
    {
        protected global::System.Web.UI.WebControls.GridView dataView;
    }
}
