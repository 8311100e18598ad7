namespace Symevik.WebSite.usercenter
{
    public partial class myAddress
    {
        protected global::System.Web.UI.WebControls.GridView dataView;

        protected global::System.Web.UI.WebControls.HiddenField idstb;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl delDIV;

        protected global::Symevik.Control.Button delbtn;
    }
}
