/*
 * Writes the active services (StatusId 1) of the warehouse named by the request id as a JSON array
 * ordered by ServiceId. A missing or non-positive id and a warehouse with no active services both
 * produce an empty response, so a caller cannot tell these two cases apart.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Symevik.Entity;
using Symevik.Core;
using Newtonsoft.Json;
using Symevik.Common;

namespace Symevik.WebSite.tools
{
    public partial class load_service : System.Web.UI.Page
    {
        private int houseId = SYMEVIKRequest.GetInt("hid", 0);

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (houseId > 0)
                {
                    IList<ServicesSettingListInfo> serviceList = WarehouseCenter.GetServicesSettingList(0, "[WarehouseId] = " + houseId + " AND [StatusId] = 1", "ORDER BY [ServiceId] ASC");
                    if (serviceList.Count > 0)
                    {
                        Response.Write(JsonConvert.SerializeObject(serviceList));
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
