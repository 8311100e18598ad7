namespace Symevik.WebSite.manager.sms
{
    public partial class edit_smsapi
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::Symevik.Control.TextBox apinametb;
        protected global::Symevik.Control.TextBox apicodetb;
        protected global::Symevik.Control.TextBox serviceurltb;
        protected global::Symevik.Control.TextBox sendparamtb;
        protected global::Symevik.Control.TextBox sendresulttb;
        protected global::Symevik.Control.TextBox encodingtb;
        protected global::System.Web.UI.WebControls.RadioButtonList isDefaultcb;
        protected global::Symevik.Control.Button addbtn;
        protected global::Symevik.Control.Button backbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
    }
}
