namespace Symevik.WebSite.manager.templates
{
    public partial class admin_template
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.GridView dataView;
        protected global::Symevik.Control.Button addindexbtn;
        protected global::Symevik.Control.Button delindexbtn;
        protected global::System.Web.UI.WebControls.GridView listDataView;
        protected global::Symevik.Control.Button addlistbtn;
        protected global::Symevik.Control.Button dellistbtn;
        protected global::System.Web.UI.WebControls.GridView cntDataView;
        protected global::Symevik.Control.Button addcntbtn;
        protected global::Symevik.Control.Button delcntbtn;
        protected global::System.Web.UI.WebControls.GridView pageDataView;
        protected global::Symevik.Control.Button addpagebtn;
        protected global::Symevik.Control.Button delpagebtn;
        protected global::System.Web.UI.WebControls.GridView otherDataView;
        protected global::Symevik.Control.Button addotherbtn;
        protected global::Symevik.Control.Button delotherbtn;
        protected global::System.Web.UI.WebControls.GridView tagDataView;
        protected global::Symevik.Control.Button addtagbtn;
        protected global::Symevik.Control.Button deltagbtn;
        protected global::System.Web.UI.WebControls.GridView cntTagView;
        protected global::Symevik.Control.Button addcnttagbtn;
        protected global::Symevik.Control.Button delcnttagbtn;
        protected global::System.Web.UI.WebControls.GridView SpecialView;
        protected global::Symevik.Control.Button addspecial;
        protected global::Symevik.Control.Button delspecial;
    }
}
