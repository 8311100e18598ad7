/*
 * Builds one printable delivery-label page for a set of orders and sends it as the whole response.
 * Page_Load turns the query-string filters into a WHERE fragment and loads each shipping line's
 * print template from disk. It cuts out the part between {loop} and {/loop} and fills that part
 * once per delivery record with order, warehouse and area values. The filled copies replace the
 * loop part of the first template, the selected orders are flagged as printed, and the response is
 * ended. GetCodeImage and GetCode128Image draw barcodes for the delivery number, write them as
 * JPEG files under upfiles/images and return img tags pointing at those files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Drawing;
using System.IO;
using Symevik.Core;
using Symevik.Common;
using Symevik.Entity;
using System.Text;
using System.Text.RegularExpressions;

namespace Symevik.WebSite.manager.order
{
    /// <summary>
    /// 打印订单
    /// </summary>
    public partial class print_orders : AdminPage
    {
        /// <summary>
        /// Lazy match from {loop} to the first {/loop}; [\s\S] also spans line breaks, and Match
        /// only ever uses the first loop block of a template.
        /// </summary>
        private const string ITEM = @"\{loop\}(?<item>[\s\S]+?)\{\/loop\}";	// 循环物品
        /// <summary>
        /// Delivery rows loaded by Page_Load; the list stays empty when no template file is found.
        /// </summary>
        protected IList<DeliveryListInfo> ioi = new List<DeliveryListInfo>();
        /// <summary>
        /// Comma-separated order IDs from the query string; they are passed to
        /// ShippingCenter.GetShippingConfig, used in the IN filter and used again to mark orders as
        /// printed.
        /// </summary>
        private string ids = SYMEVIKRequest.GetString("ids");
        private string start = SYMEVIKRequest.GetString("start");
        private string end = SYMEVIKRequest.GetString("end");
        /// <summary>
        /// When 1, limits the query to orders whose PaymentStatus is 1; any other value, including
        /// a missing parameter read as 0, adds no condition.
        /// </summary>
        private int sign = SYMEVIKRequest.GetInt("sign", 0);
        /// <summary>
        /// WHERE fragment built in Page_Load and handed to DeliveryCenter.GetDeliveryList.
        /// </summary>
        protected StringBuilder sql = new StringBuilder();
        private OrderCenter oc = new OrderCenter();

        /// <summary>
        /// 页面装载事件
        /// </summary>
        /// <param name="sender">装载对象</param>
        /// <param name="e">引发事件参数</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // isAnd records whether a condition has been written, so each later one is
                // prefixed with AND; e.g. a valid end and sign 1 give the end-date test AND
                // [PaymentStatus] = 1.
                bool isAnd = false;
                // A value that fails Utils.IsDateString is skipped, so a bad start or end widens
                // the range instead of failing; both sides are cast to DATE so the time of day in
                // OrderTime is ignored.
                if (Utils.IsDateString(start))
                {
                    sql.Append(" CAST([OrderTime] AS DATE) >= CAST('" + start + "' AS DATE) ");
                    isAnd = true;
                }
                if (Utils.IsDateString(end))
                {
                    if (isAnd)
                    {
                        sql.Append(" AND ");
                    }
                    else
                    {
                        isAnd = true;
                    }
                    sql.Append(" CAST([OrderTime] AS DATE) <= CAST('" + end + "' AS DATE) ");
                }
                if (sign == 1)
                {
                    if (isAnd)
                    {
                        sql.Append(" AND ");
                    }
                    else
                    {
                        isAnd = true;
                    }
                    sql.Append(" [PaymentStatus] = 1 ");
                }
                if (ids != string.Empty)//订单ID
                {
                    if (isAnd)
                    {
                        sql.Append(" AND ");
                    }
                    else
                    {
                        isAnd = true;
                    }
                    // Utils.GetIdList turns the raw ids into the list placed inside IN (...).
                    sql.Append(" [OrderId] IN (" + Utils.GetIdList(ids) + ")");
                }

                string shippingPath = Templates.path + "\\default\\delivery\\";
                var templateRegex = new Regex(ITEM, RegexOptions.Compiled | RegexOptions.IgnoreCase);
                //模板处理
                var shippingList = ShippingCenter.GetShippingConfig(ids);
                IList<Symevik.Entity.BaseClass> shippinglist = new List<Symevik.Entity.BaseClass>();
                foreach (var shipping in shippingList)
                {
                    // Configs whose template file does not exist are dropped; each kept template
                    // is keyed by its ShippingId as a string.
                    if (Utils.FileExists(shippingPath + shipping.PrintTemplate))
                    {
                        var entity = new Symevik.Entity.BaseClass
                        {
                            ItemName = shipping.ShippingId.ToString(),
                            ItemValue = GetPage(shippingPath + shipping.PrintTemplate, Encoding.UTF8)
                        };
                        shippinglist.Add(entity);
                    }
                }

                // With no readable template the query never runs and the else branch writes a link
                // to the shipping settings instead.
                if (shippinglist.Count >= 1)
                {
                    ioi = DeliveryCenter.GetDeliveryList(0, sql.ToString(), "");
                    // Keeps the complete text of the first template before the loop extraction
                    // below overwrites ItemValue; it supplies the page around the repeated part.
                    string fileHeader = shippinglist[0].ItemValue;
                    foreach (var item in shippinglist)
                    {
                        // A template without a {loop} block keeps its whole text as the repeated
                        // part.
                        var itemMatch = templateRegex.Match(item.ItemValue);
                        if (itemMatch.Success)
                        {
                            item.ItemValue = itemMatch.Groups["item"].ToString();
                        }
                    }
                    //处理订单
                    StringBuilder builder = new StringBuilder();
                    foreach (var di in ioi)
                    {
                        var body = "";
                        // Each delivery uses the template of its own shipping line, falling back
                        // to the first template when its ShippingId has none.
                        if (shippinglist.Count(p => p.ItemName == di.ShippingId.ToString()) > 0)
                        {
                            body = shippinglist.Where(p => p.ItemName == di.ShippingId.ToString()).First().ItemValue;
                        }
                        else
                        {
                            body = shippinglist[0].ItemValue;
                        }
                        var warehouse = WarehouseCenter.GetWarehouseById((int)di.HouseId);
                        // A delivery whose warehouse cannot be loaded gets an error sentence in
                        // place of its label, and the other deliveries still print.
                        if (warehouse != null)
                        {
                            // Placeholders are replaced one at a time; each pattern ends with
                            // optional spaces and a closing brace, so Length does not hit LengthCM
                            // and CodeImage does not hit CodeImage128. Free-text fields are
                            // HTML-encoded, while numbers and area names go in as they are.
                            body = base.Replace(body, @"\{\$delivery.OrderNo\s*\}", di.OrderNo);
                            body = base.Replace(body, @"\{\$delivery.BuyerName\s*\}", HttpUtility.HtmlEncode(di.BuyerName));
                            body = base.Replace(body, @"\{\$delivery.BuyerPhone\s*\}", HttpUtility.HtmlEncode(di.BuyerPhone));
                            body = base.Replace(body, @"\{\$delivery.BuyerCellPhone\s*\}", HttpUtility.HtmlEncode(di.BuyerCellPhone));
                            // City, province and area name come from the warehouse record, not
                            // from the buyer fields of the delivery.
                            body = base.Replace(body, @"\{\$delivery.BuyerCityName\s*\}", warehouse.City);
                            body = base.Replace(body, @"\{\$delivery.BuyerProvinceName\s*\}", warehouse.Province);
                            body = base.Replace(body, @"\{\$delivery.BuyerCountryName\s*\}", warehouse.AreaName);
                            body = base.Replace(body, @"\{\$delivery.BuyerAddress\s*\}", HttpUtility.HtmlEncode(di.BuyerAddress));
                            body = base.Replace(body, @"\{\$delivery.BuyerPostalcode\s*\}", HttpUtility.HtmlEncode(di.BuyerPostalcode));
                            body = base.Replace(body, @"\{\$delivery.StorageNo\s*\}", UserCenter.GetStorageNo(di.UserId));
                            body = base.Replace(body, @"\{\$delivery.DeliveryNo\s*\}", HttpUtility.HtmlEncode(di.DeliveryNo));
                            body = base.Replace(body, @"\{\$delivery.Remark\s*\}", HttpUtility.HtmlEncode(di.Remark));
                            body = base.Replace(body, @"\{\$delivery.Length\s*\}", di.Length.ToString());
                            body = base.Replace(body, @"\{\$delivery.Width\s*\}", di.Width.ToString());
                            body = base.Replace(body, @"\{\$delivery.Height\s*\}", di.Height.ToString());
                            // Volume is the plain product of the three sides, e.g. 10 x 8 x 5
                            // gives 400 in the stored unit.
                            body = base.Replace(body, @"\{\$delivery.Volume\s*\}", (di.Height * di.Width * di.Length).ToString());
                            // Each side is multiplied by 2.54, the inch-to-centimetre factor;
                            // VolumeCM applies it three times, so 10 x 8 x 5 becomes 400 x
                            // 16.387064 = 6554.8256.
                            body = base.Replace(body, @"\{\$delivery.LengthCM\s*\}", (di.Length * 2.54m).ToString());
                            body = base.Replace(body, @"\{\$delivery.WidthCM\s*\}", (di.Width * 2.54m).ToString());
                            body = base.Replace(body, @"\{\$delivery.HeightCM\s*\}", (di.Height * 2.54m).ToString());
                            body = base.Replace(body, @"\{\$delivery.VolumeCM\s*\}", (di.Height * di.Width * di.Length * 2.54m * 2.54m * 2.54m).ToString());
                            body = base.Replace(body, @"\{\$delivery.Value\s*\}", di.GoodsPrice.ToString());
                            body = base.Replace(body, @"\{\$delivery.ShipTo\s*\}", HttpUtility.HtmlEncode(di.ShipTo));
                            body = base.Replace(body, @"\{\$delivery.ProvinceName\s*\}", AreaCenter.GetAreaName((int)di.Province));
                            body = base.Replace(body, @"\{\$delivery.ShippingRegion\s*\}", AreaCenter.GetAreaName((int)di.City));
                            body = base.Replace(body, @"\{\$delivery.CountryName\s*\}", AreaCenter.GetAreaName((int)di.Country));
                            body = base.Replace(body, @"\{\$delivery.ZipCode\s*\}", HttpUtility.HtmlEncode(di.Zipcode));
                            body = base.Replace(body, @"\{\$delivery.Tel\s*\}", HttpUtility.HtmlEncode(di.Tel));
                            // An empty Mobile yields nothing; otherwise it is prefixed by
                            // non-breaking spaces so it sits apart from Tel.
                            body = base.Replace(body, @"\{\$delivery.Mobile\s*\}", di.Mobile == string.Empty ? "" : " &nbsp; " + HttpUtility.HtmlEncode(di.Mobile));
                            // Weight times 0.45359237, the pound-to-kilogram factor, with two
                            // decimals, e.g. 10 gives 4.54; DeliveryWeight below is the
                            // unconverted weight.
                            body = base.Replace(body, @"\{\$delivery.DeliveryWeightKg\s*\}", (di.Weight * 0.45359237m).ToString("N2"));
                            // Both barcode calls run for every label and write image files to
                            // disk, even when the template has no such placeholder.
                            body = base.Replace(body, @"\{\$delivery.CodeImage\s*\}", GetCodeImage(di));
                            body = base.Replace(body, @"\{\$delivery.CodeImage128\s*\}", GetCode128Image(di));
                            body = base.Replace(body, @"\{\$delivery.DeliveryWeight\s*\}", di.Weight.ToString("N2"));
                            body = base.Replace(body, @"\{\$delivery.Address\s*\}", HttpUtility.HtmlEncode(di.Address));
                            builder.Append(body);
                        }
                        else
                        {
                            builder.Append("对不起，未能读取正确的仓库信息！");
                        }
                    }
                    // The loop body of the first template is replaced inside its full text by all
                    // the rendered labels, then any leftover {loop} and {/loop} markers are
                    // removed. If that template had no loop block, its ItemValue is the whole file
                    // and the result is just the labels.
                    fileHeader = fileHeader.Replace(shippinglist[0].ItemValue, builder.ToString()).Replace("{loop}", "").Replace("{/loop}", "");
                    // Print status is set for the orders listed in ids after rendering, whatever
                    // the date and payment filters selected.
                    oc.UpdateOrderPrintStatus(Symevik.Common.Utils.GetIdList(ids), (byte)1);

                    // The rendered HTML is the entire response; Response.End stops the page before
                    // its own markup is rendered.
                    Response.Clear();
                    Response.Write(fileHeader);
                    Response.End();
                    Response.Close();
                }
                else
                {
                    Response.Clear();
                    Response.Write(@"出错了！未能读取指定线路的打印模板设置，您可以<a href=""../shipping/admin_shipping.aspx"" target=""_blank"">点此</a>进行设置。");
                    Response.End();
                    Response.Close();
                }
            }
        }

        /// <summary>
        /// 获取订单商品名称
        /// </summary>
        /// <param name="orderId">订单ID</param>
        /// <returns>以逗号分隔的商品名称</returns>
        protected string GetOrderGoods(int orderId)
        {
            // Joins the HTML-encoded names of the order's goods with commas and trims the trailing
            // comma; an order with no goods yields an empty string.
            StringBuilder goods = new StringBuilder();           
            IList<OrderGoodsInfo> list = OrderCenter.GetOrderGoodsByOrderId(orderId);
            foreach (OrderGoodsInfo item in list)
            {
                goods.Append(HttpUtility.HtmlEncode(item.GoodsName)+",");
            }
            return goods.ToString().TrimEnd(',');
        }

        /// <summary>
        /// Code128码读取
        /// </summary>
        /// <param name="orderInfo">快递信息</param>
        /// <returns>Code128码图片标签</returns>
        protected string GetCode128Image(DeliveryListInfo orderInfo)
        {
            // An empty delivery number yields an empty string, which blanks the placeholder.
            if (orderInfo.DeliveryNo != string.Empty)
            {
                Code128 code128 = new Code128();
                code128.ValueFont = new Font("宋体", 20);

                // The Code128A barcode is turned into GIF bytes and read back, then saved as JPEG
                // under upfiles/images; the 128- prefix keeps it apart from the Code93 file for
                // the same number, and the returned tag uses the same site-root path.
                Bitmap img = code128.GetCodeImage(orderInfo.DeliveryNo, Code128.Encode.Code128A);
                byte[] bt = imageToByteArray(img);
                if (bt != null && bt.Length > 0)
                {
                    //将byte[] 数组转换成 Image
                    Image image = Image.FromStream(new MemoryStream(bt));

                    //保存项目文件路径
                    image.Save(Server.MapPath("~/upfiles/images/128-" + orderInfo.DeliveryNo + ".jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
                    return "<img src=\"/upfiles/images/128-" + orderInfo.DeliveryNo + ".jpg\" alt=\"\" />";
                }
                else
                {
                    return string.Empty;
                }
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 93码读取
        /// </summary>
        /// <param name="orderInfo">快递信息</param>
        /// <returns>93码图片标签</returns>
        protected string GetCodeImage(DeliveryListInfo orderInfo)
        {
            if (orderInfo.DeliveryNo != string.Empty)
            {
                // Draws the barcode through Code93.TiaomaImage with the arguments 100 and 80, then
                // follows the same GIF-to-JPEG save as GetCode128Image, naming the file after the
                // delivery number alone.
                byte[] bt = imageToByteArray(Code93.TiaomaImage(orderInfo.DeliveryNo, 100, 80));
 
                if (bt != null && bt.Length > 0)
                {
                    //将byte[] 数组转换成 Image
                    Image image = Image.FromStream(new MemoryStream(bt));
                    //保存项目文件路径
                    image.Save(Server.MapPath("~/upfiles/images/" + orderInfo.DeliveryNo + ".jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
                    return "<img src=\"/upfiles/images/" + orderInfo.DeliveryNo + ".jpg\" alt=\"\" />";
                }
                else
                {
                    return string.Empty;
                }
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Image转换byte[]
        /// </summary>
        /// <param name="imageIn">图片</param>
        /// <returns>byte集合</returns>
        public byte[] imageToByteArray(System.Drawing.Image imageIn)
        {
            MemoryStream ms = new MemoryStream();
            // Encodes the image as GIF into a memory stream and returns its bytes; both barcode
            // methods check the result for null or empty before using it.
            imageIn.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);
            return ms.ToArray();
        }
    }
}
