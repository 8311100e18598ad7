/*
 * Code-behind for the shipping address page; Page_Load is empty and the class derives from Page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Symevik.Core;

namespace Symevik.WebSite.usercenter
{
    /// <summary>
    /// 发货地址管理页面，预留
    /// </summary>
    public class shippingAddress : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
