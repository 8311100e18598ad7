namespace Symevik.WebSite.manager.order
{
    public partial class edit_ordergoods
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::Symevik.Control.TextBox storageNotb;
        protected global::Symevik.Control.TextBox userIdtb;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl chooseUserSp;
        protected global::Symevik.Control.TextBox userNametb;
        protected global::System.Web.UI.WebControls.Literal chooseUser;
        protected global::Symevik.Control.TextBox ogStorageNotb;
        protected global::System.Web.UI.WebControls.DropDownList shippingNamedpl;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow telTr;
        protected global::Symevik.Control.TextBox shippingTeltb;
        protected global::Symevik.Control.TextBox shippingOrdertb;
        protected global::System.Web.UI.WebControls.DropDownList salerdpl;
        protected global::Symevik.Control.TextBox salerNumbertb;
        protected global::Symevik.Control.TextBox lengthtb;
        protected global::Symevik.Control.TextBox widthtb;
        protected global::Symevik.Control.TextBox heighttb;
        protected global::Symevik.Control.TextBox weighttb;
        protected global::Symevik.Control.TextBox pricetb;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow quantityTr;
        protected global::System.Web.UI.WebControls.Label quantityL;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow goodsNameTr;
        protected global::Symevik.Control.TextBox goodsNametb;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow attrTr;
        protected global::Symevik.Control.TextBox AttributeL;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow remarkTr;
        protected global::Symevik.Control.TextBox Remarktb;
        protected global::System.Web.UI.WebControls.DropDownList enumIddpl;
        protected global::Symevik.Control.TextBox locationtb;
        protected global::System.Web.UI.WebControls.CheckBox isProblemcb;
        protected global::System.Web.UI.WebControls.RadioButtonList statuscb;
        protected global::Symevik.Control.Button addbtn;
        protected global::Symevik.Control.Button backbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
        protected global::System.Web.UI.WebControls.Panel opPanel;
        protected global::System.Web.UI.WebControls.HiddenField idtb;
        protected global::Symevik.Control.Button backbtn2;
    }
}
