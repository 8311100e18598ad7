namespace Symevik.WebSite.manager.goods
{
    public partial class admin_groupbuy
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.GridView cgv;
        protected global::Symevik.Control.Pager Pager1;
        protected global::Symevik.Control.Button delbtn;
    }
}
