/*
 * Looks up a warehouse record by the id in the request and writes it out as JSON. It writes the
 * plain-text code -1 when no record is found and 0 when the id is missing or not positive.
 */
using System;
using System.Web;
using Symevik.Entity;
using Symevik.Core;
using Newtonsoft.Json;
using Symevik.Common;

namespace Symevik.WebSite.tools
{
    public partial class get_warehouse : UserPage
    {
        protected int houseId = SYMEVIKRequest.GetInt("hid", 0);

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // An id of zero or below skips the database lookup completely.
                if (houseId > 0)
                {
                    WarehouseListInfo info = WarehouseCenter.GetWarehouseListById(houseId);
                    if (info != null)
                    {
                        Response.Write(JsonConvert.SerializeObject(info));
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
