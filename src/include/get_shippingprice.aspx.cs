/*
 * Computes a shipping quote and writes it as plain text. It writes -1 when id or sid is missing or
 * not positive, and 0 when the order or shipping config is not found. Otherwise it writes a
 * summary, a bar and the total.
 */
using System;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.include
{
    public partial class get_shippingprice : UserPage
    {
        /// <summary>
        /// Placeholders: {0} weight, {1} freight, {2} service fee, {3} extra fee text, {4} total,
        /// {5} shipping name, {6} discount.
        /// </summary>
        private const string TMP = "提醒：您的包裹总重量为{0} 克，根据您选择的运输方式 [{5}]，共需支付：运输费 {1} 元 * 折扣 {6} 折 + 服务费 {2}元{3} = {4} 元";

        float totalWeight;//总重量
        decimal freight;//总运输费

        decimal totalPrice;

        private int orderid = SYMEVIKRequest.GetInt("id", 0);
        private int shippingid = SYMEVIKRequest.GetInt("sid", 0);
        private string Weight = SYMEVIKRequest.GetString("weight");

        protected void Page_Load(object sender, EventArgs e)
        {
            if (orderid > 0 && shippingid > 0)
            {
                OrderInfo oi = OrderCenter.GetOrderById(orderid);
                ShippingConfigInfo sci = ShippingCenter.GetTopShippingConfig(shippingid);
                decimal servicesPrice = config.Services;
                if (oi != null && sci != null)
                {
                    try
                    {
                        freight = sci.Price;
                        totalWeight = float.Parse(Weight);
                        // Weight above the base weight is charged per started AddWeight step. For
                        // example, base 500, step 500 and weight 1200 give 700 / 500 = 1.4,
                        // rounded up to 2, so freight = Price + 2 * AddPrice.
                        if (totalWeight - sci.Weight > 0)
                        {
                            double step = (totalWeight - sci.Weight) / sci.AddWeight;
                            int step2 = (int)step;
                            if (step > step2)
                                step2 += 1;
                            freight += step2 * sci.AddPrice;
                        }
                        // The discount multiplies only the freight; registration, declaration and
                        // service fees are added undiscounted.
                        totalPrice = freight * sci.Discount + sci.RegPrice + sci.DecPrice + servicesPrice;
                        // The message is followed by a "|" separator and then the bare total, so a
                        // caller can split on the bar.
                        Response.Write(string.Format(TMP, totalWeight, freight, "0.0", GetCostPrice(sci), totalPrice, sci.ShippingName, sci.Discount) + "|" + totalPrice);
                    }
                    catch (Exception ex)
                    {
                        Response.Write(ex);
                    }
                }
                else
                {
                    Response.Write("0");
                }
            }
            else
            {
                Response.Write("-1");
            }
        }

        /// <summary>
        /// Returns text for at most one extra fee: the declaration fee when positive, otherwise the
        /// registration fee when positive, otherwise an empty string.
        /// </summary>
        private string GetCostPrice(ShippingInfo si)
        {
            string str = string.Empty;
            if (si.DecPrice > 0)
                str = " + 报关费 " + si.DecPrice;
            else if (si.RegPrice > 0)
                str = " + 挂号费 " + si.RegPrice;
            return str;
        }
    }
}
