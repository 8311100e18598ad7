/*
 * On the first request, binds every prepaid-card record of the current user, highest Id first.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Core;

namespace Symevik.WebSite.usercenter
{
    public partial class my_prepaidCard : UserPage
    {
        #region 页面初始化
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                cgv.DataSource = PrepaidCenter.GetUserPrepaid(0, "[UserId] = " + userid, "ORDER BY [Id] DESC");
                cgv.DataBind();
            }
        }
        #endregion
    }
}
