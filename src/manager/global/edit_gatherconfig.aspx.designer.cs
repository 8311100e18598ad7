namespace Symevik.WebSite.manager.global
{
    public partial class edit_gatherconfig
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::Symevik.Control.DropDownList catedpl;
        protected global::System.Web.UI.WebControls.RadioButtonList typeidcb;
        protected global::Symevik.Control.TextBox sitenametb;
        protected global::System.Web.UI.WebControls.CheckBox isfreecb;
        protected global::Symevik.Control.TextBox domaintb;
        protected global::Symevik.Control.TextBox productUrltb;
        protected global::Symevik.Control.TextBox logotb;
        protected global::Symevik.Control.TextBox descriptiontb;
        protected global::Symevik.Control.TextBox encodingtb;
        protected global::Symevik.Control.TextBox sortidtb;
        protected global::System.Web.UI.WebControls.RadioButtonList statusidcb;
        protected global::Symevik.Control.TextBox shopkeepertb;
        protected global::Symevik.Control.TextBox titletb;
        protected global::Symevik.Control.TextBox pricetb;
        protected global::Symevik.Control.TextBox coverimagetb;
        protected global::Symevik.Control.TextBox shippingPricetb;
        protected global::Symevik.Control.TextBox currentDisttb;
        protected global::Symevik.Control.Button addbtn;
        protected global::Symevik.Control.Button backbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
    }
}
