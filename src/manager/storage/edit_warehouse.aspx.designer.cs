namespace Symevik.WebSite.manager.storage
{
    public partial class edit_warehouse
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::System.Web.UI.WebControls.DropDownList areadpl;
        protected global::Symevik.Control.TextBox housenametb;
        protected global::System.Web.UI.WebControls.CheckBox isDefaultcb;
        protected global::Symevik.Control.TextBox hosecodetb;
        protected global::Symevik.Control.TextBox titletb;
        protected global::System.Web.UI.WebControls.DropDownList currencydpl;
        protected global::Symevik.Control.TextBox weightUnittb;
        protected global::Symevik.Control.TextBox sizeUnittb;
        protected global::Symevik.Control.TextBox volumeUnittb;
        protected global::Symevik.Control.TextBox storagetb;
        protected global::Symevik.Control.TextBox warehousingfreetb;
        protected global::Symevik.Control.TextBox warehousingtb;
        protected global::Symevik.Control.TextBox distorydaystb;
        protected global::Symevik.Control.TextBox rollovertb;
        protected global::Symevik.Control.TextBox operatetb;
        protected global::Symevik.Control.TextBox fixedtb;
        protected global::Symevik.Control.TextBox stretchtb;
        protected global::Symevik.Control.TextBox addresstb;
        protected global::Symevik.Control.TextBox citytb;
        protected global::Symevik.Control.TextBox provincetb;
        protected global::Symevik.Control.TextBox zipcodetb;
        protected global::Symevik.Control.TextBox teltb;
        protected global::Symevik.Control.TextBox notetb;
        protected global::Symevik.Control.TextBox sortidtb;
        protected global::Symevik.Control.Button addbtn;
        protected global::Symevik.Control.Button backbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
    }
}
