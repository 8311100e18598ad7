namespace Symevik.WebSite.manager.templates
{
    public partial class edit_templates
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::Symevik.Control.TextBox nametb;
        protected global::Symevik.Control.TextBox foldertb;
        protected global::Symevik.Control.TextBox desctb;
        protected global::Symevik.Control.TextBox copyrighttb;
        protected global::System.Web.UI.WebControls.HiddenField isdeftb;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow abc;
        protected global::System.Web.UI.WebControls.CheckBox putstorecb;
        protected global::Symevik.Control.Button setbtn;
        protected global::Symevik.Control.Button backbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
    }
}
