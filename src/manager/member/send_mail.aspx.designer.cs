namespace Symevik.WebSite.manager.member
{
    public partial class send_mail
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::Symevik.Control.DropDownList roledpl;
        protected global::Symevik.Control.TextBox subjecttb;
        protected global::FredCK.FCKeditorV2.FCKeditor bodytb;
        protected global::Symevik.Control.Button setbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
    }
}
