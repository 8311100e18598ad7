namespace Symevik.WebSite.usercenter
{
    public partial class my_prepaidCard
    {
        protected global::System.Web.UI.WebControls.GridView cgv;
    }
}
