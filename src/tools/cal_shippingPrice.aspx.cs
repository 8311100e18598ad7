/*
 * Prices a parcel of one or more items for an asynchronous caller. Comma-separated weights and
 * volumes from the query are priced one by one against a warehouse and the top shipping
 * configuration for the chosen service. Storage and handling fees are added, then an optional
 * discount multiplier, a service charge and insurance. The plain-text reply is either the total in
 * the shipping currency with a flag for whether the user's balance covers it, or the shipping and
 * storage parts separately. Negative or zero codes signal bad input or missing configuration.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Common;
using Symevik.Entity;
using Symevik.Core;

namespace Symevik.WebSite.tools
{
    public class cal_shippingPrice : UserPage
    {
        /// <summary>
        /// The weights and volumes are parallel comma lists. For example, w=2.5,1 with vol=0,3
        /// describes two items.
        /// </summary>
        private string weightStr = SYMEVIKRequest.GetString("w");
        private int houseId = SYMEVIKRequest.GetInt("hid", 0);
        private int sid = SYMEVIKRequest.GetInt("s", 0);
        private int areaId = SYMEVIKRequest.GetInt("a", 0);
        private int serviceType = SYMEVIKRequest.GetInt("ad", 0);
        private double ins = Utils.StrToFloat(SYMEVIKRequest.GetString("ins"), 0);
        private string vol = SYMEVIKRequest.GetString("vol");
        private int sign = SYMEVIKRequest.GetInt("sign", 0);
        private string discount = SYMEVIKRequest.GetString("dis");
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                string[] ws = weightStr.Split(',');
                string[] vols = vol.Split(',');
                // The item counts must match, so w=1,2 with vol=3 replies -1. An empty string
                // still splits into one element, so a missing weight list passes this check and
                // then fails to parse below.
                if (vols.Length == ws.Length && ws.Length > 0 && houseId > 0 && sid > 0)
                {
                    WarehouseInfo warehouse = WarehouseCenter.GetWarehouseById(houseId);
                    ShippingConfigInfo shipping = ShippingCenter.GetTopShippingConfig((short)sid);

                    if (shipping != null && warehouse != null)
                    {
                        // This local flag hides the sign query field, which is reached as
                        // this.sign further down. It turns false as soon as any weight fails to
                        // parse.
                        bool sign = true;
                        decimal shippingFee = 0;
                        decimal storageFee = 0;
                        for (int i = 0; i < ws.Length; i++)
                        {
                            decimal w = 0;
                            if (decimal.TryParse(ws[i], out w) && sid > 0)
                            {
                                decimal vol = 0;
                                // An empty volume list or an unparsable entry is priced with
                                // volume 0.
                                if (this.vol == string.Empty || !decimal.TryParse(vols[i], out vol))
                                {
                                    vol = 0;
                                }
                                else
                                {
                                    vol = decimal.Parse(vols[i]);
                                }
                                shippingFee += (decimal)ShippingCenter.CalShippingPrice((double)w, shipping.Weight, shipping.AddWeight, (double)shipping.Price, (double)shipping.AddPrice, (double)shipping.Discount, shipping.FreeWeight, (double)vol, (double)shipping.VolumePrice);
                                // StorageBM 0 charges storage per unit of weight, summed over the
                                // items. StorageBM 1 below replaces that sum with a flat rate per
                                // item, so a rate of 2 for three items gives 6.
                                if (warehouse.StorageBM == 0)
                                {
                                    storageFee += w * warehouse.Storage;
                                }
                            }
                            else
                            {
                                sign = false;
                            }
                        }
                        if (warehouse.StorageBM == 1)
                        {
                            storageFee = warehouse.Storage * vols.Length;
                        }
                        // OperateBM 0 adds a per-item handling fee on top of storage.
                        if (warehouse.OperateBM == 0)
                        {
                            storageFee += warehouse.Operate * vols.Length;
                        }
                        decimal cost = 0;
                        // DecPrice is added once per request, before the discount multiplier
                        // applies. With dis=0.8, a fee of 100 becomes 80.
                        shippingFee += shipping.DecPrice;
                        if (discount != string.Empty)
                        {
                            shippingFee = decimal.Parse(discount) * shippingFee;
                        }
                        cost = shippingFee + storageFee;
                        if (serviceType >= 1)
                        {
                            cost += config.Services;
                        }
                        if (ins > 0)
                        {
                            // Insurance adds 3% of the declared value rounded to cents. For
                            // example, ins=100.456 becomes 100.46 and adds 3.0138.
                            cost += (decimal)(Math.Round(ins, 2) * 0.03);
                        }
                        if (sign)
                        {
                            if (this.sign == 0)
                            {
                                // The cost is divided by the exchange rate of the shipping
                                // currency and rounded to two places. With cost 70 and rate 7, the
                                // reply is 10|1 when the user's balance is at least 10, otherwise
                                // 10|0.
                                double ex = Currency.GetExchangeByCurrencyId(shipping.CurrencyId);
                                decimal val = decimal.Round((decimal)((double)cost / ex), 2);
                                Response.Write(val.ToString() + "|" + (oluserinfo.UserMoney >= val ? "1" : "0"));
                            }
                            else
                            {
                                // Any nonzero sign returns the shipping fee and storage
                                // separately, with the service charge folded into the storage
                                // part. No exchange rate or insurance is applied on this path.
                                Response.Write(Math.Round(shippingFee, 2).ToString() + "|" + (serviceType >= 1 ? (storageFee + config.Services).ToString() : storageFee.ToString()));
                            }
                        }
                        else
                        {
                            // -2 means at least one weight failed to parse. The 0 below means the
                            // warehouse or shipping configuration was not found, and -1 means
                            // mismatched lists or a missing id.
                            Response.Write("-2");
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
        }
    }
}
