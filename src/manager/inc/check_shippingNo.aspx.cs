/*
 * Looks up a receipt list by the shipping order number in the "no" query value and writes it as
 * JSON. It writes "-1" when nothing matches and "0" when no number is given; a postback writes
 * nothing.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;
using Newtonsoft.Json;

namespace Symevik.WebSite.manager.inc
{
    public class check_shippingNo : AdminPage
    {
        string shippingOrder = SYMEVIKRequest.GetString("no");
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (shippingOrder != String.Empty)
                {
                    ReceiptListInfo model = OrderCenter.GetReceiptListByShippingOrder(shippingOrder);
                    if (model != null)
                    {
                        // Newtonsoft.Json serializes the whole ReceiptListInfo object, so every
                        // public property reaches the client.
                        Response.Write(JsonConvert.SerializeObject(model));

                        return;
                    }

                    Response.Write("-1");
                    return;
                }

                Response.Write("0");
            }
        }
    }
}
