namespace Symevik.WebSite.manager.global
{
    public partial class edit_enum
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::Symevik.Control.DropDownList groupdpl;
        protected global::Symevik.Control.TextBox itemnametb;
        protected global::Symevik.Control.TextBox itemvaluetb;
        protected global::Symevik.Control.TextBox sortidtb;
        protected global::Symevik.Control.Button addbtn;
        protected global::Symevik.Control.Button backbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
    }
}
