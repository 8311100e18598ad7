/*
 * Renders a warehouse's active order services as HTML checkboxes. Each one carries its price and
 * unit as attributes for client script. When none exist, a centred notice is written instead. A
 * missing or non-positive id writes -1 rather than HTML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using Symevik.Core;
using Symevik.Common;
using Symevik.Entity;

namespace Symevik.WebSite.tools
{
    public partial class load_services : UserPage
    {
        protected StringBuilder html = new StringBuilder();
        private int warehouseId = SYMEVIKRequest.GetInt("id", 0);

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (warehouseId > 0)
                {
                    // Besides the warehouse id and StatusId 1, this filter also requires Module =
                    // 'order'. That narrows it compared with the JSON service list.
                    IList<ServicesSettingListInfo> serviceList = WarehouseCenter.GetServicesSettingList(0, "[WarehouseId] = " + warehouseId + " AND [StatusId] = 1 AND [Module] = 'order'", "ORDER BY [ServiceId] ASC");
                    if (serviceList.Count > 0)
                    {
                        foreach (ServicesSettingListInfo serviceInfo in serviceList)
                        {
                            html.Append("<input type=\"checkbox\" id=\"service-" + serviceInfo.ServiceId + "\" value=\"" + serviceInfo.ServiceId + "\" price=\"" + serviceInfo.Price + "\" unit=\"" + serviceInfo.Unit + "\" /><lable for=\"service-" + serviceInfo.ServiceId + "\">" + serviceInfo.ServiceName + "</label>");
                        }
                    }
                    else
                    {
                        html.Append("<div class=\"center\">当前仓库暂不提供增值服务。</div>");
                    }
                    Response.Write(html.ToString());
                }
                else
                {
                    Response.Write("-1");
                }
            }
        }
    }
}
