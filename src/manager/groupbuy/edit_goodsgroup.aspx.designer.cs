namespace Symevik.WebSite.manager.groupbuy
{
    public partial class edit_goodsgroup
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::System.Web.UI.WebControls.DropDownList groupcatedpl;
        protected global::Symevik.Control.TextBox groupnametb;
        protected global::System.Web.UI.WebControls.CheckBox isLimitedcb;
        protected global::Symevik.Control.TextBox groupImagetb;
        protected global::System.Web.UI.WebControls.RadioButtonList statusIdcb;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow starttimeTR;
        protected global::Symevik.Control.TextBox starttimetb;
        protected global::Symevik.Control.TextBox endtimetb;
        protected global::Symevik.Control.TextBox elitetb;
        protected global::System.Web.UI.WebControls.RangeValidator RangeValidator1;
        protected global::Symevik.Control.TextBox goodsNametb;
        protected global::Symevik.Control.TextBox goodsLinktb;
        protected global::Symevik.Control.TextBox oldpricetb;
        protected global::Symevik.Control.TextBox specialPricetb;
        protected global::Symevik.Control.TextBox shipPricetb;
        protected global::System.Web.UI.WebControls.CheckBox isshippingcb;
        protected global::Symevik.Control.TextBox minquantitytb;
        protected global::Symevik.Control.TextBox maxperusertb;
        protected global::FredCK.FCKeditorV2.FCKeditor introtb;
        protected global::FredCK.FCKeditorV2.FCKeditor prooftb;
        protected global::FredCK.FCKeditorV2.FCKeditor messagetb;
        protected global::System.Web.UI.WebControls.HiddenField publishertb;
        protected global::Symevik.Control.TextBox sortidtb;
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
        protected global::Symevik.Control.TextBox siteNametb;
        protected global::Symevik.Control.TextBox siteUrltb;
        protected global::Symevik.Control.Button addbtn;
        protected global::Symevik.Control.Button backbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
    }
}
