namespace Symevik.WebSite.manager.advert
{
    public partial class edit_focus_code
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow txtTR;
        protected global::Symevik.Control.TextBox codenametb;
        protected global::Symevik.Control.TextBox desctb;
        protected global::System.Web.UI.WebControls.RadioButtonList formatcb;
        protected global::System.Web.UI.WebControls.TextBox pagecnttb;
        protected global::Symevik.Control.TextBox beforecnttb;
        protected global::Symevik.Control.TextBox aftercnttb;
        protected global::Symevik.Control.TextBox repeatertb;
        protected global::Symevik.Control.TextBox splittertb;
        protected global::Symevik.Control.TextBox maxnumbertb;
        protected global::System.Web.UI.WebControls.RadioButtonList statusIdcb;
        protected global::Symevik.Control.Button addbtn;
        protected global::Symevik.Control.Button backbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
    }
}
