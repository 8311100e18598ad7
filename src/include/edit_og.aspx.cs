/*
 * Works out a new total for an order goods line from a posted unit price and quantity, and writes
 * a reply for the caller to read. The reply is either an HTML summary with a pipe and the total
 * change, or "-1" if the price will not parse, or "0" if the line is missing or belongs to another
 * user.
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
    public partial class edit_og :UserPage
    {
        private int id = SYMEVIKRequest.GetInt("id", 0);
        private string price = SYMEVIKRequest.GetString("price");
        private int number = SYMEVIKRequest.GetInt("num", 0);
        string result = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            // If any parameter check fails, the response body stays empty.
            if (id > 0 && price != string.Empty && number >= 0)
            {
                OrderGoodsInfo ogi = OrderCenter.GetOrderGoodsById(id);
                if (ogi != null && ogi.UserId == userid)
                {
                    try
                    {

                        // A price that isn't a number throws here, so the catch block returns
                        // "-1".
                        decimal prices = decimal.Parse(price);
                        decimal totalPrice = prices * number;
                        decimal oldTotalPrice = ogi.ItemAdjustedPrice * ogi.Quantity;

                        result = "<b>商品总价：单价 " + prices.ToString("C") + " * 数量 " + number + " = 总计" + totalPrice.ToString("C") + "</b><br/>";
                        result += "原总价为： 单价 " + ogi.ItemAdjustedPrice.ToString("C") + " * 数量 " + ogi.Quantity + " = 总计 " + oldTotalPrice.ToString("C") + "<br/>";
                        if (totalPrice - oldTotalPrice > 0)
                            result += "还需另外支付：" + (totalPrice - oldTotalPrice).ToString("C");
                        // For example, a unit price of 12.5 with quantity 4 gives 50. Against an
                        // old total of 10 * 3 = 30, this appends "|20". A negative difference is
                        // appended too, but without the extra-payment line.
                        result += "|"+(totalPrice - oldTotalPrice);
                    }
                    catch
                    {
                        result = "-1";
                    }
                    finally
                    {
                        // Because this runs in finally, either the summary or "-1" is always
                        // written.
                        Response.Write(result);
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
