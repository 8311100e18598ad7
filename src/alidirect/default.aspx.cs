/*
 * Shows the direct-pay confirmation form and fills the amount field from the amount query value on
 * the first load only.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Symevik.Core;
using Symevik.Common;
using Symevik.Entity;
using Symevik.Config;


namespace Symevik.WebSite.alidirect
{
    public partial class _default : UserPage
    {
        private int orderId = SYMEVIKRequest.GetInt("orderid", 0);
        protected string money = SYMEVIKRequest.GetString("amount");


        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                Page.Title = "确认支付订单-" + pagetitle;
                // GetInt with fallback 0 means the field always holds an integer string.
                alimoney.Value = SYMEVIKRequest.GetInt("amount", 0).ToString();
            }
            Page.DataBind();

        }


    }
}
