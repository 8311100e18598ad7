namespace Symevik.WebSite.usercenter
{
    public partial class myOrder
    {
        protected global::Symevik.Control.TextBox orderNotb;

        protected global::Symevik.Control.TextBox starttimetb;

        protected global::Symevik.Control.TextBox endtimetb;

        protected global::Symevik.Control.DropDownList statusdpl;

        protected global::Symevik.Control.TextBox shiptotb;

        protected global::System.Web.UI.WebControls.Button searchbtn;

        protected global::System.Web.UI.WebControls.Button allbtn;

        protected global::System.Web.UI.WebControls.GridView dataView;

        protected global::System.Web.UI.WebControls.HiddenField idstb;

        protected global::Symevik.Control.Pager Pager1;

        protected global::System.Web.UI.WebControls.Button delbtn;
    }
}
