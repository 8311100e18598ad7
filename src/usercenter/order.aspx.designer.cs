namespace Symevik.WebSite.usercenter
{
    public partial class order
    {
        protected global::System.Web.UI.WebControls.GridView dataView;
    }
}
