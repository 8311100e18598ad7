namespace Symevik.WebSite.manager.order
{
    public partial class set_package
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow orderNoTR;
        protected global::System.Web.UI.WebControls.Label OrderNotb;
        protected global::System.Web.UI.WebControls.DropDownList shippingdpl;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl weightL;
        protected global::System.Web.UI.WebControls.HiddenField weighttb;
        protected global::System.Web.UI.WebControls.HiddenField heavyWeighttb;
        protected global::Symevik.Control.TextBox shippingPricetb;
        protected global::System.Web.UI.WebControls.HiddenField shippingIdtb;
        protected global::System.Web.UI.WebControls.HiddenField discounttb;
        protected global::Symevik.Control.TextBox operaterPricetb;
        protected global::System.Web.UI.WebControls.Label operateDescL;
        protected global::Symevik.Control.TextBox optionPricetb;
        protected global::Symevik.Control.TextBox custodialFeetb;
        protected global::Symevik.Control.TextBox servicePricetb;
        protected global::System.Web.UI.WebControls.RadioButtonList autopaycb;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow aaa;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.CheckBox paylink;
        protected global::Symevik.Control.TextBox payLinktb;
        protected global::System.Web.UI.WebControls.HiddenField userMoneytb;
        protected global::System.Web.UI.WebControls.HiddenField itemListtb;
        protected global::System.Web.UI.WebControls.HiddenField houseIdtb;
        protected global::Symevik.Control.Button addbtn;
        protected global::Symevik.Control.Button backbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
    }
}
