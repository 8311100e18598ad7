namespace Symevik.WebSite.manager.order
{
    public partial class edit_orderservice
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.HiddenField attListtb;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::System.Web.UI.WebControls.Label recordnoL;
        protected global::System.Web.UI.WebControls.HyperLink shippingorderL;
        protected global::System.Web.UI.WebControls.Label housenameL;
        protected global::System.Web.UI.WebControls.Label serviceNameL;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow checkTr;
        protected global::Symevik.Control.TextBox descriptiontb;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow photoTr;
        protected global::System.Web.UI.WebControls.Literal attListL;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow refundTr;
        protected global::System.Web.UI.WebControls.RadioButtonList refundcb;
        protected global::System.Web.UI.WebControls.Label weightL;
        protected global::System.Web.UI.WebControls.Label servicePriceL;
        protected global::System.Web.UI.WebControls.Label descriptionL;
        protected global::System.Web.UI.WebControls.Label userInfoL;
        protected global::System.Web.UI.WebControls.Label addTimeL;
        protected global::Symevik.Control.Button addbtn;
        protected global::Symevik.Control.Button backbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
    }
}
