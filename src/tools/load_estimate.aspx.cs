/*
 * Builds an HTML price table that estimates shipping cost from a warehouse's area to a destination
 * area for a given weight and parcel size. Every request value must parse before the warehouse is
 * loaded. Its AreaId then selects the routes, and each route gets one row: a standard fee plus one
 * cell per customer role, priced with that role's discount. A failure at any stage writes a fixed
 * text message instead of the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using Symevik.Entity;
using Symevik.Core;
using Symevik.Common;

namespace Symevik.WebSite.tools
{
    public partial class load_estimate : System.Web.UI.Page
    {
        private int houseId = SYMEVIKRequest.GetInt("hid", 0);
        private int destId = SYMEVIKRequest.GetInt("dest", 0);
        private string w = SYMEVIKRequest.GetString("w");
        private string l = SYMEVIKRequest.GetString("l");
        private string wi = SYMEVIKRequest.GetString("wi");
        private string h = SYMEVIKRequest.GetString("h");
        private StringBuilder html = new StringBuilder();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                double _w=0;
                decimal _l = 0, _wi = 0, _h = 0;

                // The weight stays a double because it goes straight into the fee calculator. The
                // three dimensions are decimals and are multiplied below. A failed parse or a
                // non-positive id sends the invalid-parameter message.
                if (houseId > 0 && destId > 0 && double.TryParse(w, out _w) && decimal.TryParse(l, out _l) && decimal.TryParse(wi, out _wi) && decimal.TryParse(h, out _h))
                {
                    WarehouseInfo houseInfo = WarehouseCenter.GetWarehouseById(houseId);

                    if (houseInfo != null)
                    {
                        IList<ShippingConfigInfo> shippingList = ShippingCenter.GetShippingConfig(0, "[Origin] = " + houseInfo.AreaId + " AND [Destination] = " + destId, "ORDER BY [ShippingId] ASC");

                        // Roles 1 and 5 are left out. This one list drives both the extra header
                        // cells and the discount cells in each row, so the columns stay aligned.
                        IList<RoleInfo> roleList = UserCenter.GetRoleInfo(" WHERE [RoleId] != 1 AND [RoleId] != 5");

                        if (shippingList.Count > 0)
                        {
                            html.Append("<table class=\"price_list\"><tr><th>线路</th><th>标准费用</th>");

                            foreach (RoleInfo roleModel in roleList)
                            {
                                html.Append("<th>" + roleModel.RoleName + "</th>");
                            }
                            html.Append("</tr>");

                            decimal fee;

                            foreach (ShippingConfigInfo shipping in shippingList)
                            {
                                // The volume argument is length times width times height divided
                                // by the route's HeavyVolume. For example, 40 x 30 x 20 = 24000,
                                // and divided by 5000 it gives 4.8. A HeavyVolume of zero makes
                                // this decimal division throw.
                                fee = (decimal)Math.Round(ShippingCenter.CalShippingPrice(_w, shipping.Weight, shipping.AddWeight, (double)shipping.Price, (double)shipping.AddPrice, (double)shipping.Discount, shipping.FreeWeight, (double)(_l * _wi * _h / (decimal)shipping.HeavyVolume), (double)shipping.VolumePrice), 2);

                                html.Append("<tr>");
                                html.Append("<td>" + shipping.ShippingName + "</td>");
                                html.Append("<td>" + shipping.CurrencyCode + fee + "</td>");
                                foreach (RoleInfo role in roleList)
                                {
                                    // Each role price takes the standard fee, which is already
                                    // rounded, multiplies it by the role's Discount and rounds
                                    // again. For example, 100.00 at 0.85 shows as 85.00.
                                    html.Append("<td>" + shipping.CurrencyCode + Math.Round(fee * role.Discount, 2) + "</td>");
                                }
                                html.Append("</tr>");
                            }

                            html.Append("</table>");
                            Response.Write(html.ToString());
                        }
                        else
                        {
                            Response.Write("暂不支持该线路！"); 
                        }
                    }
                    else
                    {
                        Response.Write("仓库信息不存在！");
                    }
                }
                else
                {
                    Response.Write("参数不合法！");
                }
            }
        }
    }
}
