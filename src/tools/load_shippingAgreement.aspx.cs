/*
 * Returns the agreement text of a shipping route when that route has MustAgree set to 1. Otherwise
 * it writes -1, and a missing or non-positive id writes 0.
 */
using System;
using System.Web;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Common;

namespace Symevik.WebSite.tools
{
    public partial class load_shippingAgreement : PageBase
    {
        private int shippingId = SYMEVIKRequest.GetInt("id", 0);

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (shippingId > 0)
                {
                    ShortShippingConfigInfo configInfo = ShippingCenter.GetShortShippingConfigById(shippingId);
                    if (configInfo.MustAgree == 1)
                    {
                        // The stored agreement is HTML-decoded first and then URL-encoded, so the
                        // client must URL-decode it to get the markup back.
                        Response.Write(Server.UrlEncode(Server.HtmlDecode(configInfo.Agreement)));
                    }
                    else
                    {
                        Response.Write("-1");
                    }
                }
                else
                {
                    Response.Write("0");
                }
            }
        }
    }
}
