/*
 * Starts a chinabank online payment for a signed-in user by putting the amount parameter into the
 * v_amount form field. Visitors who are not signed in are sent to the login page with the current
 * URL as the return target.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Config;
namespace Symevik.WebSite.chinabank
{
    /// <summary>
    /// 网关在线支付 控制提交支付
    /// </summary>
    public partial class _default : UserPage
    {
        int orderId = SYMEVIKRequest.GetInt("orderid", 0);
        protected string money = SYMEVIKRequest.GetString("amount");
        /// <summary>
        /// 当前页装载过程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                this.Title = "网银在线支付-" + this.pagetitle;
                if (this.userid > 0)
                { 
                    v_amount.Value = money;
                }
                else
                {
                    // Response.Redirect ends the response by default, so DataBind below runs only
                    // for signed-in users.
                    Response.Redirect("/login.aspx?url=" + SYMEVIKRequest.GetUrl());
                }
                this.DataBind();
            }
        }
    }
}
