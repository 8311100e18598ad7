namespace Symevik.WebSite.manager.advert
{
    public partial class admin_focus
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Symevik.Control.DropDownList categorydpl;
        protected global::Symevik.Control.DropDownList citydpl;
        protected global::Symevik.Control.TextBox titletb;
        protected global::Symevik.Control.Button searchbtn;
        protected global::System.Web.UI.WebControls.GridView cgv;
        protected global::Symevik.Control.Pager Pager1;
        protected global::Symevik.Control.DropDownList focusCodedpl;
        protected global::Symevik.Control.TextBox filenametb;
        protected global::Symevik.Control.DropDownList extnamedpl;
        protected global::Symevik.Control.DropDownList filelistdpl;
        protected global::Symevik.Control.DropDownList encodedpl;
        protected global::Symevik.Control.Button createfilebtn;
        protected global::Symevik.Control.Button delbtn;
        protected global::System.Web.UI.WebControls.Literal codeTxt;
    }
}
