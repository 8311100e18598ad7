/*
 * Shows, in a grid, the mail templates for the kind given by the query value type.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Core;
using Symevik.Control;
using Symevik.Cache;
using Symevik.Common;
using Symevik.Entity;


namespace Symevik.WebSite.manager.global
{
    /// <summary>
    /// 邮件模板操作
    /// </summary>
    public partial class mail_template : AdminPage
    {
        /// <summary>
        /// The value is read when the page is created and falls back to 0.
        /// </summary>
        private int type = SYMEVIKRequest.GetInt("type", 0);
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The grid is bound only on the first request, so a postback does not query the
                // templates again.
                cgv.DataSource = MailCenter.GetTemplate(type);
                cgv.DataBind();
            }
        }
    }
}
