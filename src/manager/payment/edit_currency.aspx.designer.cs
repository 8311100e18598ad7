namespace Symevik.WebSite.manager.payment
{
    public partial class edit_currency
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::Symevik.Control.TextBox nametb;
        protected global::System.Web.UI.WebControls.CheckBox isdefaultcb;
        protected global::Symevik.Control.TextBox codetb;
        protected global::Symevik.Control.TextBox symboltb;
        protected global::Symevik.Control.TextBox exchangeRatetb;
        protected global::System.Web.UI.WebControls.RangeValidator RangeValidator1;
        protected global::Symevik.Control.Button addbtn;
        protected global::Symevik.Control.Button backbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
    }
}
