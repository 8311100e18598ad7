/*
 * Builds HTML option elements for a shipping-route dropdown. With a warehouse id, routes are found
 * by the origin area resolved from the warehouse's area name and sorted by SortId. Without one,
 * the origin and areaid request values are combined directly into the filter. Both paths start
 * with a placeholder option of value 0, or write a single hint option when no route matches; an
 * unknown warehouse writes -1. Options carry MaxWeight in rel and the URL-encoded weight unit, and
 * the second path also adds the currency code as symbol.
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
    public partial class load_shipping : PageBase
    {
        private int houseId = SYMEVIKRequest.GetInt("hid", 0);
        private int origin = SYMEVIKRequest.GetInt("origin", 0);
        private int destination = SYMEVIKRequest.GetInt("areaid", 0);
        private StringBuilder html = new StringBuilder();
        /// <summary>
        /// This filter is built up by appends and is used only on the path without a warehouse.
        /// </summary>
        private string whereStr = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                bool IsWhere = false;

                //通过仓库查找路线
                if (houseId > 0)
                {
                    WarehouseInfo houseInfo = WarehouseCenter.GetWarehouseById(houseId);

                    if (houseInfo != null)
                    {
                        string houseWhereStr = string.Empty;

                        // The origin from the request is overwritten by the area looked up from
                        // the warehouse's AreaName, so a request origin has no effect when hid is
                        // given. A result of zero or less leaves houseWhereStr empty.
                        origin = AreaCenter.GetAreaId(houseInfo.AreaName);
                        if (origin > 0)
                        {
                            houseWhereStr += "[Origin] = " + origin;
                            IsWhere = true;
                        }

                        IList<ShippingConfigInfo> shippingConfigList = ShippingCenter.GetShippingConfig(0, houseWhereStr, "ORDER BY [SortId] ASC,[ShippingId] ASC");
                        if (shippingConfigList.Count > 0)
                        {
                            html.Append("<option value=\"0\" rel=\"0\">请选择</option>");
                            foreach (ShippingConfigInfo modelShippingConfig in shippingConfigList)
                            {
                                html.Append("<option value=\"" + modelShippingConfig.ShippingId.ToString() + "\" rel=\"" + modelShippingConfig.MaxWeight + "\" unit=\"" + Server.UrlEncode(modelShippingConfig.WeightUnit.Trim()) + "\">" + modelShippingConfig.ShippingName + "</option>");
                            }
                        }
                        else
                        {
                            html.Append("<option value=\"0\">请先选择仓库</option>");
                        }
                        Response.Write(html.ToString());
                    }
                    else
                    {
                        Response.Write("-1");
                    }
                }
                else
                {
                    if (origin > 0)
                    {
                        whereStr += "[Origin] = " + origin;
                        IsWhere = true;
                    }

                    if (destination > 0)
                    {
                        // IsWhere decides whether the AND joiner is needed. Origin 3 with area 7
                        // gives "[Origin] = 3 AND  [Destination] = 7", while area 7 alone gives "
                        // [Destination] = 7". With neither, the filter stays empty.
                        if (IsWhere)
                        {
                            whereStr += " AND ";
                        }
                        whereStr += " [Destination] = " + destination;
                    }

                    // This query passes no ORDER BY, unlike the warehouse path, which sorts by
                    // SortId and ShippingId.
                    IList<ShippingConfigInfo> shippingconfigList = ShippingCenter.GetShippingConfig(0, whereStr, string.Empty);
                    if (shippingconfigList.Count > 0)
                    {
                        html.Append("<option value=\"0\" rel=\"0\">请选择</option>");
                        foreach (ShippingConfigInfo modelShippingConfig in shippingconfigList)
                        {
                            html.Append("<option value=\"" + modelShippingConfig.ShippingId.ToString() + "\" rel=\"" + modelShippingConfig.MaxWeight + "\" symbol=\"" + modelShippingConfig.CurrencyCode + "\" unit=\"" + Server.UrlEncode(modelShippingConfig.WeightUnit) + "\">" + modelShippingConfig.ShippingName + "</option>");
                        }
                    }
                    else
                    {
                        html.Append("<option value=\"0\">请先选择地区</option>");
                    }
                    Response.Write(html.ToString());
                }
            }
        }
    }
}
