/*
 * Entry page for a payment. On first load it pre-fills the amount box from the "amount" query
 * value, so a link such as ?amount=100 opens with 100 entered. The form from this page later posts
 * p3_Amt to the request page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Entity;
using Symevik.Common;
using Symevik.Core;

namespace Symevik.WebSite.yeepay
{
    public partial class _default : UserPage
    {
        private int orderId = SYMEVIKRequest.GetInt("orderid", 0);
        protected string money = SYMEVIKRequest.GetString("amount");
      
        protected void Page_Load(object sender, EventArgs e)
        {
            Page.Title = "易宝支付-" + pagetitle;
            if (!IsPostBack)
            {
                // With no amount in the query, the input keeps its value from the markup.
                if (money!=string.Empty)
                {
                    p3_Amt.Value = money;
                }
            }
        }
    }
}
