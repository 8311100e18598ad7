namespace Symevik.WebSite.manager.order
{
    public partial class admin_storage
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Symevik.Control.TextBox shippingOrdertb;
        protected global::Symevik.Control.TextBox usernametb;
        protected global::Symevik.Control.TextBox codeNotb;
        protected global::Symevik.Control.TextBox storageNotb;
        protected global::Symevik.Control.TextBox locationtb;
        protected global::Symevik.Control.TextBox starttb;
        protected global::Symevik.Control.TextBox endtb;
        protected global::System.Web.UI.WebControls.CheckBox isProblemcb;
        protected global::Symevik.Control.Button searchbtn;
        protected global::Symevik.Control.Button allbtn;
        protected global::System.Web.UI.WebControls.GridView cgv;
        protected global::Symevik.Control.Pager Pager1;
        protected global::System.Web.UI.WebControls.HiddenField idstb;
        protected global::Symevik.Control.Button rkbtn;
        protected global::Symevik.Control.Button delbtn;
    }
}
