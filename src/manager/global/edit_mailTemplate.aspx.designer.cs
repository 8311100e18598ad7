namespace Symevik.WebSite.manager.global
{
    public partial class edit_mailTemplate
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::System.Web.UI.WebControls.Label codeTypeL;
        protected global::Symevik.Control.DropDownList templateCodedpl;
        protected global::System.Web.UI.WebControls.Label tags;
        protected global::System.Web.UI.WebControls.TextBox tagstb;
        protected global::Symevik.Control.TextBox maildesctb;
        protected global::System.Web.UI.WebControls.Label maildescL;
        protected global::Symevik.Control.TextBox sujecttb;
        protected global::FredCK.FCKeditorV2.FCKeditor msgtb;
        protected global::Symevik.Control.Button addbtn;
        protected global::Symevik.Control.Button backbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
    }
}
