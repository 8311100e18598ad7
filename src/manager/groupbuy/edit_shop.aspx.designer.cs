namespace Symevik.WebSite.manager.groupbuy
{
    public partial class edit_shop
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::Symevik.Control.TextBox storeNametb;
        protected global::Symevik.Control.TextBox storeUrltb;
        protected global::Symevik.Control.TextBox storeLogotb;
        protected global::Symevik.Control.TextBox salertb;
        protected global::Symevik.Control.DropDownList saleratedpl;
        protected global::Symevik.Control.TextBox rateUrltb;
        protected global::Symevik.Control.TextBox favRatetb;
        protected global::Symevik.Control.TextBox goodsPercenttb;
        protected global::Symevik.Control.TextBox servicePercenttb;
        protected global::Symevik.Control.TextBox shippingPercenttb;
        protected global::FredCK.FCKeditorV2.FCKeditor introtb;
        protected global::Symevik.Control.TextBox siteNametb;
        protected global::Symevik.Control.TextBox siteUrltb;
        protected global::Symevik.Control.TextBox sortIdtb;
        protected global::Symevik.Control.Button addbtn;
        protected global::Symevik.Control.Button backbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
    }
}
