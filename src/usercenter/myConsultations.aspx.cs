/*
 * Shows the current user's consultation entries twelve per page, newest CommentId first. The grid
 * and the pager total are bound once, on the first request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Symevik.Entity;
using Symevik.Core;
using Symevik.Common;

namespace Symevik.WebSite.usercenter
{
    public partial class myConsultations : UserPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Title = "我的咨询-" + pagetitle;
            if (!IsPostBack)
            {
                CgvGridBind();
            }
        }

        private void CgvGridBind()
        {
            string strWhere = "[UserId] = " + userid;
            // page=1, or no page value, gives index 0; the trailing true is passed to
            // GetConsultationInfo as is.
            dataView.DataSource = Consultations.GetConsultationInfo(SYMEVIKRequest.GetInt("page", 1) - 1, 12, strWhere, " ORDER BY [CommentId] DESC", true);
            dataView.DataBind();
            Pager1.RecoardCount = Consultations.GetCommentCount(strWhere);
        }
    }
}
