namespace Symevik.WebSite.manager.content
{
    public partial class admin_recharge
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::Symevik.Control.DropDownList catedpl;

        protected global::Symevik.Control.TextBox titletb;

        protected global::Symevik.Control.TextBox usernametb;

        protected global::Symevik.Control.DropDownList statusiddpl;

        protected global::Symevik.Control.Button searchbtn;

        protected global::Symevik.Control.Button allbtn;

        protected global::System.Web.UI.WebControls.GridView cgv;

        protected global::Symevik.Control.Pager Pager1;

        protected global::Symevik.Control.Button delbtn;
    }
}
