/*
 * Shows the current user's appraisals with ItemType 1, newest first, twelve per page, and GetImage
 * turns each rating into an icon.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Common;
using Symevik.Core;

namespace Symevik.WebSite.usercenter
{
    public partial class myReviews : UserPage
    {
        #region 页面初始化
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                string where = "[UserId] =" + userid + " AND [ItemType] = 1";
                // The URL page number is 1-based and becomes a 0-based index here.
                cgv.DataSource = AppraiseCenter.GetAppraise(SYMEVIKRequest.GetInt("page", 1) - 1, 12, where, "ORDER BY [AppraiseId] DESC");
                cgv.DataBind();
                Pager1.RecoardCount = AppraiseCenter.GetAppraiseCount(where);
                // When the page parameter is missing, this index defaults to 0, while the query
                // above defaults to page 1.
                Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 0);
            }
            Title = "我的评论-" + pagetitle;
        }
        protected string GetImage(object appraise)
        {
            // 0 gives the bad icon, 1 the medium icon, and any other number the best icon;
            // non-numeric input becomes 0 and shows the bad icon.
            switch (Utils.StrToInt(appraise, 0))
            {
                case 0://差评
                    return "<img src=\"/images/appraise/bad.gif\" alt=\"差评\" />";
                case 1://中评
                    return "<img src=\"/images/appraise/good.gif\" alt=\"中评\" />";
                default://好评
                    return "<img src=\"/images/appraise/best.gif\" alt=\"好评\" />";
            }
        }
        #endregion
    }
}
