namespace Symevik.WebSite.usercenter
{
    public partial class addShipp
    {
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::System.Web.UI.WebControls.DropDownList enumIddpl;
        protected global::System.Web.UI.WebControls.CustomValidator enumIdVerify;
        protected global::System.Web.UI.WebControls.HiddenField goodsIdstb;
        protected global::System.Web.UI.WebControls.HiddenField weightstb;
        protected global::System.Web.UI.WebControls.HiddenField volumetb;
        protected global::System.Web.UI.WebControls.HiddenField servicestb;
        protected global::System.Web.UI.WebControls.HiddenField discounttb;
        protected global::System.Web.UI.WebControls.HiddenField exchangetb;
        protected global::System.Web.UI.WebControls.HiddenField weightUnittb;
        protected global::System.Web.UI.WebControls.HiddenField fixedFeetb;
        protected global::System.Web.UI.WebControls.HiddenField stretchFeetb;
        protected global::Symevik.Control.TextBox notetb;
        protected global::Symevik.Control.TextBox goodsPricetb;
        protected global::System.Web.UI.WebControls.CheckBox needInsurancecb;
        protected global::System.Web.UI.WebControls.RadioButtonList serviceTypecb;
        protected global::System.Web.UI.WebControls.CheckBoxList cargoboxTypecb;
        protected global::System.Web.UI.WebControls.DropDownList cargoboxNumdpl;
        protected global::System.Web.UI.WebControls.DropDownList fixeddpl;
        protected global::System.Web.UI.WebControls.CheckBox newBoxcb;
        protected global::Symevik.Control.TextBox fixeddesctb;
        protected global::System.Web.UI.WebControls.DropDownList shippingdpl;
        protected global::System.Web.UI.WebControls.HiddenField shippingtb;
        protected global::Symevik.Control.TextBox remarktb;
        protected global::System.Web.UI.WebControls.CheckBoxList addressCb;
        protected global::System.Web.UI.WebControls.DropDownList admindpl;
        protected global::System.Web.UI.WebControls.HiddenField uMoneytb;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow autoPayTr;
        protected global::System.Web.UI.WebControls.RadioButtonList autopaycb;
        protected global::System.Web.UI.WebControls.CheckBox agreecb;
        protected global::System.Web.UI.WebControls.Button addbtn;
        protected global::System.Web.UI.WebControls.Button backbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.include.control.OperateControl OperateControl1;
    }
}
