namespace Symevik.WebSite.usercenter
{
    public partial class addReceipt
    {
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::System.Web.UI.WebControls.DropDownList enumIddpl;
        protected global::System.Web.UI.WebControls.DropDownList quntitydpl;
        protected global::System.Web.UI.WebControls.CustomValidator enumIdVl;
        protected global::System.Web.UI.WebControls.CustomValidator quntityVl;
        protected global::System.Web.UI.WebControls.DropDownList shippingNamedpl;
        protected global::Symevik.Control.TextBox shippingOrdertb;
        protected global::System.Web.UI.WebControls.CustomValidator shippingNameVL;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow telTR;
        protected global::Symevik.Control.TextBox shippingTeltb;
        protected global::Symevik.Control.TextBox pricetb;
        protected global::Symevik.Control.TextBox weighttb;
        protected global::Symevik.Control.TextBox goodsNametb;
        protected global::System.Web.UI.WebControls.DropDownList salerdpl;
        protected global::Symevik.Control.TextBox salerNumbertb;
        protected global::Symevik.Control.TextBox lengthtb;
        protected global::Symevik.Control.TextBox widthtb;
        protected global::Symevik.Control.TextBox heighttb;
        protected global::Symevik.Control.TextBox AttributeL;
        protected global::System.Web.UI.WebControls.FileUpload certificateUp1;
        protected global::System.Web.UI.WebControls.FileUpload certificateUp2;
        protected global::System.Web.UI.WebControls.FileUpload certificateUp3;
        protected global::System.Web.UI.WebControls.FileUpload certificateUp4;
        protected global::System.Web.UI.WebControls.FileUpload certificateUp5;
        protected global::System.Web.UI.WebControls.Button addbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.include.control.OperateControl OperateControl1;
    }
}
