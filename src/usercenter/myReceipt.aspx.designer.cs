namespace Symevik.WebSite.usercenter
{
    public partial class myReceipt
    {
        protected global::Symevik.Control.TextBox shippingNotb;

        protected global::Symevik.Control.TextBox goodsNametb;

        protected global::Symevik.Control.TextBox starttimetb;

        protected global::Symevik.Control.TextBox endtimetb;

        protected global::Symevik.Control.DropDownList statusdpl;

        protected global::Symevik.Control.DropDownList warehousedpl;

        protected global::System.Web.UI.WebControls.Button searchbtn;

        protected global::System.Web.UI.WebControls.Button allbtn;

        protected global::System.Web.UI.WebControls.GridView cgv;

        protected global::System.Web.UI.WebControls.HiddenField idstb;

        protected global::Symevik.Control.Pager Pager1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl delDIV;

        protected global::System.Web.UI.WebControls.Button delbtn;
    }
}
