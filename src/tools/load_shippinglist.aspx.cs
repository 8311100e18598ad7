/*
 * Writes, as JSON and ordered by ShippingId, every shipping route from the warehouse's AreaId to
 * the destination area in the request. A missing id, an unknown warehouse and no matching route
 * all produce the same empty response.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using Symevik.Core;
using Symevik.Common;
using Symevik.Entity;
using Newtonsoft.Json;

namespace Symevik.WebSite.tools
{
    public partial class load_shippinglist : System.Web.UI.Page
    {
        private int houseId = SYMEVIKRequest.GetInt("hid", 0);
        /// <summary>
        /// Unlike in the estimate page, dest is not checked here. Whatever value it holds,
        /// including the default 0, goes straight into the filter as [Destination].
        /// </summary>
        private int dest = SYMEVIKRequest.GetInt("dest", 0);
        private StringBuilder html = new StringBuilder();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (houseId > 0)
                {
                    WarehouseInfo houseInfo = WarehouseCenter.GetWarehouseById(houseId);

                    if (houseInfo != null)
                    {
                        IList<ShippingConfigInfo> shippingList = ShippingCenter.GetShippingConfig(0, "[Origin] = " + houseInfo.AreaId + " AND [Destination] = " + dest, "ORDER BY [ShippingId] ASC");
                        if (shippingList.Count > 0)
                        {
                            Response.Write(JsonConvert.SerializeObject(shippingList));
                        }
                        else
                        {
                            Response.Write("");
                        }
                    }
                    else
                    {
                        Response.Write("");
                    }
                }
                else
                {
                    Response.Write("");
                }
            }
        }
    }
}
