namespace Symevik.WebSite.manager.order
{
    public partial class admin_GrouporderGoods
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal statusL;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Symevik.Control.TextBox goodsnametb;
        protected global::Symevik.Control.TextBox idtb;
        protected global::Symevik.Control.TextBox ordernotb;
        protected global::Symevik.Control.TextBox usernametb;
        protected global::Symevik.Control.Button searchbtn;
        protected global::Symevik.Control.Button allbtn;
        protected global::System.Web.UI.WebControls.GridView cgv;
        protected global::Symevik.Control.Pager Pager1;
        protected global::Symevik.Control.Button setbtn;
    }
}
