using System;
using System.Web;
using System.Web.SessionState;
using Symevik.Core;

/// <summary>
/// 退出的验证
/// </summary>
namespace Symevik.WebSite.include
{
    /// <summary>
    /// 退出的验证
    /// </summary>
    public class logout : PageBase
    {
        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Replies "1" after Logout so the calling script can tell the sign-out finished.
            Logout();
            Response.Write("1");
        }
    }
}
