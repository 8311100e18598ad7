/*
 * Binds the grid, on first load only, to the templates MailCenter.GetTemplate returns for 1.
 */
namespace Symevik.WebSite.manager.sms
{
    using Symevik.Common;
    using Symevik.Control;
    using Symevik.Core;
    using Symevik.Entity;
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class admin_smsTemplate : AdminPage
    {
        protected GridView cgv;
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Pager Pager1;
        private int type = SYMEVIKRequest.GetInt("type", 1);

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                this.cgv.DataSource = MailCenter.GetTemplate(1);
                this.cgv.DataBind();
            }
        }
    }
}
