/*
 * Code-behind for the service list page; Page_Load is empty and the class derives from Page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Symevik.Core;

namespace Symevik.WebSite.usercenter
{
    /// <summary>
    /// 服务流水列表页面
    /// </summary>
    public class serviceList : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
