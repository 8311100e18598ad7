namespace Symevik.WebSite.manager.global
{
    public partial class edit_menu
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::System.Web.UI.WebControls.HiddenField parentIdtb;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl parentname;
        protected global::Symevik.Control.TextBox menuNametb;
        protected global::Symevik.Control.TextBox desctb;
        protected global::Symevik.Control.TextBox imagetb;
        protected global::Symevik.Control.TextBox urltb;
        protected global::System.Web.UI.WebControls.RadioButtonList isopentb;
        protected global::System.Web.UI.WebControls.RadioButtonList targetcb;
        protected global::Symevik.Control.TextBox csstb;
        protected global::Symevik.Control.TextBox jstb;
        protected global::Symevik.Control.TextBox sortidtb;
        protected global::System.Web.UI.WebControls.CheckBoxList rolescb;
        protected global::System.Web.UI.WebControls.CheckBoxList groupcb;
        protected global::Symevik.Control.Button addbtn;
        protected global::Symevik.Control.Button backbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
    }
}
