/*
 * Renders a printable waybill for one delivery of one order. It fills an HTML template with order,
 * warehouse and delivery values and writes the result straight to the response. Page_Load needs
 * both the id and did query values to be positive. It loads the order, the delivery, the shipping
 * line's template file and the warehouse given by the order's EnumId, and writes a short message
 * instead when any of them is missing. GetCodeImage and GetCode128Image fill the barcode
 * placeholders, save JPEG files under ~/upfiles/images through GetImagePath, and return img tags.
 * A successful render marks the order as printed.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Core;
using Symevik.Common;
using Symevik.Entity;
using System.Text;
using System.Drawing;
using System.IO;
using System.Web.UI.WebControls;

namespace Symevik.WebSite.manager.order
{
    public partial class print_order : AdminPage
    {
        private int orderId = SYMEVIKRequest.GetInt("id", 0);
        protected int deliveryId = SYMEVIKRequest.GetInt("did", 0);
        /// <summary>
        /// Optional delivery number from the no query value; when given, it replaces the stored
        /// number on the waybill and in both barcodes.
        /// </summary>
        private string deliveryNo = SYMEVIKRequest.GetString("no");

        protected DeliveryInfo di;
        protected OrderInfo orderInfo;
        private OrderCenter oc = new OrderCenter();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (orderId > 0 && deliveryId > 0)
                {
                    orderInfo = OrderCenter.GetOrderById(orderId);
                    if (orderInfo != null)
                    {
                        di = DeliveryCenter.GetDeliveryById(deliveryId);
                        if (di == null)
                        {
                            // Response.Redirect with one argument ends the request, so a null di
                            // is never used below.
                            Response.Redirect("admin_order.aspx");
                        }
                        // The template file name depends on the delivery's shipping line; when the
                        // file is absent, the admin gets a link to that line's settings page
                        // instead.
                        string path = Templates.path + "\\default\\delivery\\" + ShippingCenter.GetPrintTemplate(di.ShippingId, 0, 0);
                        if (!Utils.FileExists(path))
                        {
                            path = string.Empty;
                            Response.Clear();
                            Response.Write("出错了！未能读取指定线路的打印模板设置，您可以<a href=\"../shipping/edit_shipping.aspx?id=" + di.ShippingId + "\" target=\"_blank\">点此</a>进行设置。");
                            Response.End();
                            Response.Close();
                            return;
                        }
                        // The template is read as UTF-8 text, and each Replace below fills one
                        // placeholder in it.
                        string expPrint = GetPage(path, Encoding.UTF8);
                        var warehouse = WarehouseCenter.GetWarehouseById(orderInfo.EnumId);
                        if (warehouse != null)
                        {
                            // The loop markers are removed and their content is kept once; each
                            // pattern allows whitespace before the closing brace.
                            expPrint = Replace(expPrint, @"\{loop\s*\}", string.Empty); //去掉匹配项 {Loop}
                            expPrint = Replace(expPrint, @"\{/loop\s*\}", string.Empty); //去掉匹配项 {/Loop}


                            // 发件人资料
                            expPrint = Replace(expPrint, @"\{\$delivery.BuyerName\s*\}", orderInfo.BuyerName);
                            expPrint = Replace(expPrint, @"\{\$delivery.BuyerPhone\s*\}", orderInfo.BuyerPhone);
                            expPrint = Replace(expPrint, @"\{\$delivery.BuyerCellPhone\s*\}", orderInfo.BuyerCellPhone);
                            // The sender's name, phones, street and postcode come from the order's
                            // buyer fields, but the city, province and country come from the
                            // warehouse.
                            expPrint = Replace(expPrint, @"\{\$delivery.BuyerCityName\s*\}", warehouse.City);
                            expPrint = Replace(expPrint, @"\{\$delivery.BuyerProvinceName\s*\}", warehouse.Province);
                            expPrint = Replace(expPrint, @"\{\$delivery.BuyerCountryName\s*\}", warehouse.AreaName);
                            expPrint = Replace(expPrint, @"\{\$delivery.BuyerAddress\s*\}", orderInfo.BuyerAddress);
                            expPrint = Replace(expPrint, @"\{\$delivery.BuyerPostalcode\s*\}", orderInfo.BuyerPostalcode); // 发件人邮编

                            expPrint = Replace(expPrint, @"\{\$delivery.StorageNo\s*\}", UserCenter.GetStorageNo(orderInfo.UserId));



                            expPrint = Replace(expPrint, @"\{\$delivery.OrderNo\s*\}", orderInfo.OrderNo);
                            // 判断是不是有快递单号
                            if (deliveryNo != string.Empty)
                            {
                                // 修改快递号
                                expPrint = Replace(expPrint, @"\{\$delivery.DeliveryNo\s*\}", HttpUtility.HtmlEncode(deliveryNo));
                                // Both barcodes encode the same number that is printed. If that
                                // number is empty, each helper falls back to the order number.
                                expPrint = Replace(expPrint, @"\{\$delivery.CodeImage\s*\}", GetCodeImage(orderInfo.OrderNo, deliveryNo));
                                expPrint = Replace(expPrint, @"\{\$delivery.CodeImage128\s*\}", GetCode128Image(orderInfo.OrderNo, deliveryNo));
                            }
                            else
                            {
                                expPrint = Replace(expPrint, @"\{\$delivery.DeliveryNo\s*\}", di.DeliveryNo);
                                expPrint = Replace(expPrint, @"\{\$delivery.CodeImage\s*\}", GetCodeImage(orderInfo.OrderNo, di.DeliveryNo));
                                expPrint = Replace(expPrint, @"\{\$delivery.CodeImage128\s*\}", GetCode128Image(orderInfo.OrderNo, di.DeliveryNo));
                            }
                            expPrint = Replace(expPrint, @"\{\$delivery.Remark\s*\}", di.Remark);
                            expPrint = Replace(expPrint, @"\{\$delivery.Length\s*\}", di.Length.ToString());
                            expPrint = Replace(expPrint, @"\{\$delivery.Width\s*\}", di.Width.ToString());
                            expPrint = Replace(expPrint, @"\{\$delivery.Height\s*\}", di.Height.ToString());
                            // Volume is the product of the three stored dimensions, e.g. 10 x 8 x
                            // 5 = 400.
                            expPrint = Replace(expPrint, @"\{\$delivery.Volume\s*\}", (di.Height * di.Width * di.Length).ToString());
                            // The CM fields multiply each dimension by 2.54 (inches to
                            // centimetres), e.g. 10 becomes 25.4. VolumeCM applies the factor
                            // three times, so 400 becomes 400 x 16.387064, about 6554.83, and is
                            // not rounded.
                            expPrint = Replace(expPrint, @"\{\$delivery.LengthCM\s*\}", ((di.Length * (decimal)2.54)).ToString());
                            expPrint = Replace(expPrint, @"\{\$delivery.WidthCM\s*\}", ((di.Width * (decimal)2.54)).ToString());
                            expPrint = Replace(expPrint, @"\{\$delivery.HeightCM\s*\}", ((di.Height * (decimal)2.54)).ToString());
                            expPrint = Replace(expPrint, @"\{\$delivery.VolumeCM\s*\}", ((di.Height * di.Width * di.Length) * (decimal)2.54 * (decimal)2.54 * (decimal)2.54).ToString());

                            // The declared value is the order's goods price.
                            expPrint = Replace(expPrint, @"\{\$delivery.Value\s*\}", orderInfo.GoodsPrice.ToString());
                            expPrint = Replace(expPrint, @"\{\$delivery.ShipTo\s*\}", di.ShipTo);
                            
                            // Province, city (as ShippingRegion) and country are looked up by area
                            // id to get their names.
                            expPrint = Replace(expPrint, @"\{\$delivery.ProvinceName\s*\}", Symevik.Core.AreaCenter.GetAreaName(di.Province));
                            expPrint = Replace(expPrint, @"\{\$delivery.ShippingRegion\s*\}", Symevik.Core.AreaCenter.GetAreaName(di.City));
                            expPrint = Replace(expPrint, @"\{\$delivery.CountryName\s*\}", Symevik.Core.AreaCenter.GetAreaName(di.Country));
                            expPrint = Replace(expPrint, @"\{\$delivery.ZipCode\s*\}", di.Zipcode);

                            expPrint = Replace(expPrint, @"\{\$delivery.Tel\s*\}", di.Tel);
                            // The mobile number gets a spacing prefix only when it is present, so
                            // an empty mobile adds nothing after Tel.
                            expPrint = Replace(expPrint, @"\{\$delivery.Mobile\s*\}", di.Mobile == string.Empty ? "" : " &nbsp; " + di.Mobile);

                            // Multiplies the weight by 0.45359237 (pounds to kilograms) and shows
                            // two decimals, e.g. 10 becomes 4.54; DeliveryWeight below shows the
                            // raw weight in the same N2 format.
                            expPrint = Replace(expPrint, @"\{\$delivery.DeliveryWeightKg\s*\}", (di.Weight * (decimal)0.453592370).ToString("N2"));

                            expPrint = Replace(expPrint, @"\{\$delivery.DeliveryWeight\s*\}", di.Weight.ToString("N2"));
                            expPrint = Replace(expPrint, @"\{\$delivery.Address\s*\}", di.Address);
                            

                            // The order is marked as printed before the page is sent, so the flag
                            // is set even if the browser never prints.
                            oc.UpdateOrderPrintStatus(orderId.ToString(), 1);

                            // The filled template replaces the whole page output, and Response.End
                            // stops further page processing.
                            Response.Clear();
                            Response.Write(expPrint);
                            Response.End();
                            Response.Close();
                            return;
                        }
                        else
                        {
                            Response.Clear();
                            Response.Write("对不起，未能读取到正确的仓库信息！");
                            Response.End();
                            Response.Close();
                            return;
                        }
                    }
                    else
                    {
                        Response.Clear();
                        Response.Write("对不起，请确保订单信息存在！");
                        Response.End();
                        Response.Close();
                        return;
                    }
                }
                else
                {
                    // Reached when either id is missing or not positive.
                    Response.Clear();
                    Response.Write("对不起，请确保订单信息存在！");
                    Response.End();
                    Response.Close();
                    return;
                }
            }
        }

        /// <summary>
        /// Encodes the delivery number as a Code128B barcode with a 20-point label font, or the
        /// order number when the delivery number is empty. It saves the barcode as
        /// 128-&lt;value&gt;.jpg and returns an img tag for that file. The same value always gives
        /// the same file name, so a reprint overwrites the file.
        /// </summary>
        protected string GetCode128Image(string orderNo, string deliveryNo)
        {
            if (deliveryNo != string.Empty) { orderNo = deliveryNo; }

            Code128 c128 = new Code128();
            c128.ValueFont = new System.Drawing.Font("宋体", 20);
            //生成条码图片
            Bitmap img = c128.GetCodeImage(orderNo, Code128.Encode.Code128B);

            // The bitmap is turned into GIF bytes and loaded back before it is saved as JPEG; an
            // empty byte array skips the file and gives an empty string.
            byte[] salImage = imageToByteArray(img);
            if (salImage != null && salImage.Length > 0)
            {
                string imagePath = GetImagePath("128-" + orderNo + ".jpg");
                // A null path means the file name resolved outside the images folder; no file is
                // written and the placeholder becomes empty.
                if (imagePath == null) { return string.Empty; }
                System.Drawing.Image image = System.Drawing.Image.FromStream(new MemoryStream(salImage));
                image.Save(imagePath, System.Drawing.Imaging.ImageFormat.Jpeg);
                return "<img src=\"/upfiles/images/128-" + orderNo + ".jpg\" alt=\"\" />";
            }
            return string.Empty; 
        }

        /// <summary>
        /// Same flow as GetCode128Image, but with the Code93 TiaomaImage bitmap and no file name
        /// prefix, so both images for one value can exist side by side.
        /// </summary>
        protected string GetCodeImage(string orderNo, string deliveryNo)
        {
            if (deliveryNo != string.Empty) { orderNo = deliveryNo; }
            byte[] salImage = imageToByteArray(Code93.TiaomaImage(orderNo, 100d, 80d));
            if (salImage != null && salImage.Length > 0)
            {
                string imagePath = GetImagePath(orderNo + ".jpg");
                if (imagePath == null) { return string.Empty; }
                System.Drawing.Image image = System.Drawing.Image.FromStream(new MemoryStream(salImage));
                image.Save(imagePath, System.Drawing.Imaging.ImageFormat.Jpeg);
                return "<img src=\"/upfiles/images/" + orderNo + ".jpg\" alt=\"\" />";
            }
            return string.Empty; 
        }

        /// <summary>
        /// Maps the images folder to a full path, ends it with a separator, and combines it with
        /// the file name. The result is returned only if it still starts with that folder, ignoring
        /// case. The trailing separator stops a sibling folder such as images2 from passing the
        /// prefix test. A name like ..\x.jpg resolves to upfiles\x.jpg and returns null.
        /// </summary>
        private string GetImagePath(string fileName)
        {
            string folder = Path.GetFullPath(Server.MapPath("~/upfiles/images/"));
            if (!folder.EndsWith(Path.DirectorySeparatorChar.ToString())) { folder += Path.DirectorySeparatorChar; }
            string file = Path.GetFullPath(Path.Combine(folder, fileName));
            return file.StartsWith(folder, StringComparison.OrdinalIgnoreCase) ? file : null;
        }

        /// <summary>
        /// Encodes the image as GIF in memory and returns the bytes; both callers decode them again
        /// before saving.
        /// </summary>
        public byte[] imageToByteArray(System.Drawing.Image imageIn)
        {
            MemoryStream ms = new MemoryStream();
            imageIn.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);
            return ms.ToArray();
        }

    }
}
