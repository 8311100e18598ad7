namespace Symevik.WebSite.usercenter {
    
    
    public partial class myProfile {
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.WebControls.MultiView MultiView1;
        protected System.Web.UI.WebControls.View View1;
        protected System.Web.UI.WebControls.Literal storageNoL;
        protected Symevik.Control.TextBox nametb;
        protected Symevik.Control.TextBox lastnametb;
        protected System.Web.UI.WebControls.Label oldemailtb;
        protected Symevik.Control.TextBox newemailtb;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected Symevik.Control.DropDownList countrydpl;
        protected Symevik.Control.DropDownList provincedpl;
        protected Symevik.Control.DropDownList citydpl;
        protected Symevik.Control.TextBox idcardtb;
        protected Symevik.Control.TextBox teltb;
        protected System.Web.UI.WebControls.Label mobileL;
        protected Symevik.Control.TextBox mobiletb;
        protected System.Web.UI.WebControls.Label mobileHint;
        protected Symevik.Control.TextBox addresstb1;
        protected Symevik.Control.TextBox addresstb2;
        protected Symevik.Control.TextBox zipcodetb;
        protected Symevik.Control.TextBox wwtb;
        protected Symevik.Control.TextBox qqtb;
        protected Symevik.Control.TextBox alipaytb;
        protected Symevik.Control.TextBox alipayHoldertb;
        protected Symevik.Control.TextBox weixintb;
        protected Symevik.Control.TextBox remarktb;
        protected Symevik.Control.TextBox asktb;
        protected Symevik.Control.TextBox ansowertb;
        protected System.Web.UI.WebControls.Label ansowerHint;
        protected System.Web.UI.HtmlControls.HtmlTableRow checkMobile;
        protected Symevik.Control.TextBox mobiletb2;
        protected System.Web.UI.WebControls.Button changebtn;
        protected System.Web.UI.WebControls.View View2;
        protected Symevik.WebSite.include.control.OperateControl OperateControl1;
    }
}
