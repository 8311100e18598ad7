/*
 * Computes and optionally pays a rebate for one order item, answering in plain text. Inputs come
 * from the query string: id is the order item, cost is the unit cost, num is the quantity, s is
 * the client's discount status, and rebate, when positive, requests payment. Replies are: the
 * already-rebated text; "-3" for bad input or a missing item; "0" when the buyer is unknown; "-2"
 * when the role is unknown; "-1" when anything in the calculation or payment throws. Otherwise it
 * returns a message followed by "|success" after paying, or "|" and the computed amount.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;
using System.Text;

namespace Symevik.WebSite.manager.inc
{
    public class rebate : AdminPage
    {
        int ogId = SYMEVIKRequest.GetInt("id", 0);
        string cost = SYMEVIKRequest.GetString("cost");
        int num = SYMEVIKRequest.GetInt("num", 0);
        int isdiscount = SYMEVIKRequest.GetInt("s", 0);
        int Isrebate = SYMEVIKRequest.GetInt("rebate", 0);
        StringBuilder result = new StringBuilder();
        protected void Page_Load(object sender, EventArgs e)
        {
            // When the client already reports Confirm, the reply is sent without any lookup.
            if (isdiscount == (int)OrderDiscount.Confirm)
            {
                result.Append("已返利");
            }
            else if (ogId > 0 && userid > 0 && isdiscount == (int)OrderDiscount.Nodis)
            {
                OrderGoodsInfo oginfo = OrderCenter.GetOrderGoodsById(ogId);
                // The stored flag is checked again so an item already paid is never processed a
                // second time, even if the client status is out of date.
                if (oginfo != null && oginfo.IsDiscount == (byte)OrderDiscount.Confirm)
                {
                    result.Append("已返利");
                }
                else if (oginfo != null)
                {
                    ShortUserInfo suinfo = UserCenter.GetUserInfo(oginfo.UserId);
                    if (suinfo != null)
                    {
                        RoleInfo roleinfo = UserCenter.GetRoleInfoById(suinfo.RoleId);
                        if (roleinfo != null)
                        {
                            try
                            {
                                // decimal.Parse uses the current culture; a missing or non-numeric
                                // cost throws and the catch answers "-1".
                                decimal mcost = decimal.Parse(cost);
                                // The rebate is for one unit: (adjusted price minus cost) times
                                // the role's Rebate fraction. For example, price 100, cost 80 and
                                // Rebate 0.05 give (100 - 80) × 0.05 = 1.00. num only scales the
                                // totals shown in the message.
                                decimal result_discountPrice = (oginfo.ItemAdjustedPrice - mcost) * roleinfo.Rebate;
                                // Totals use the "C" currency format of the current culture. The
                                // percentage is Rebate × 100 with no decimals, so 0.05 shows as 5.
                                result.Append("该商品的总价为" + (oginfo.ItemAdjustedPrice * num).ToString("C") + ",成本共计 " + (mcost * num).ToString("C") + " 该用户等级为 " + roleinfo.RoleName + " 可享受 " + (roleinfo.Rebate * 100).ToString("N0") + "% 购物砍价返利。");
                                // Payment needs all three conditions: an explicit rebate request,
                                // a positive amount and a paid item.
                                if (Isrebate > 0 && result_discountPrice > 0 && oginfo.IsPayed > 0)
                                {
                                    OrderCenter ocenter = new OrderCenter();
                                    // The item is marked Confirm and its cost saved before the
                                    // account is credited, so a repeat request for this item stops
                                    // at the check above.
                                    oginfo.IsDiscount = (byte)OrderDiscount.Confirm;
                                    oginfo.CostPrice = mcost;
                                    ocenter.UpdateOrderGoods(oginfo);

                                    UserCenter bll = new UserCenter();
                                    AcountDetail AcountDetailModel = new AcountDetail()
                                    {
                                        AddIn = 0M,
                                        AddInPoints = 0,
                                        Earn = result_discountPrice,
                                        Promotion = 0,
                                        PromotionPoints = 0,
                                        UpPoints = 0,
                                        UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                        UserId = oginfo.UserId
                                    };
                                    // The amount is credited through the Earn field; all other
                                    // account fields are zero.
                                    bll.UpdateUserAcount(AcountDetailModel);

                                    AcountLogInfo loginfo = new AcountLogInfo();
                                    loginfo.UserId = oginfo.UserId;
                                    loginfo.UserMoney = 0m;
                                    // The log records the amount as FrozenMoney, with UserMoney
                                    // set to 0.
                                    loginfo.FrozenMoney = result_discountPrice;
                                    loginfo.RankPoints = 0m;
                                    loginfo.PayPoints = 0m;
                                    loginfo.ChangeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                    loginfo.ChangeDesc = "订单商品" + oginfo.GoodsName + "(" + oginfo.OrderGoodsId + ") 支付后获得利润返点共计 " + result_discountPrice + "元";
                                    loginfo.ChangeType = (short)AccoutLogType.Rebate;
                                    loginfo.LogId = 0;
                                    if (bll.CreateAcountLog(loginfo) > 0)
                                    {
                                        result.Append("<br/>该返点已经支付给用户。");
                                    }
                                    else
                                    {
                                        result.Append("<br/>支付失败！");
                                    }
                                    // "|success" is appended whether or not the log was created;
                                    // the text before it tells the two outcomes apart.
                                    result.Append("|success");
                                }
                                else
                                {
                                    // Without a payment request, the reply offers a pay button
                                    // only for paid items with a positive amount, or notes that
                                    // payment is still pending. When the amount is zero or
                                    // negative, only the "|amount" part is added.
                                    if (result_discountPrice > 0 && oginfo.IsPayed > 0)
                                    {
                                        result.Append("<br/>按规则，该用户可获得 " + result_discountPrice.ToString("C") + " 的购物返利。 <input type=\"button\" id=\"rebateBtn\" onclick=\"rebate()\" value=\"现在返利\" />");
                                    }
                                    else if (result_discountPrice > 0)
                                    {
                                        result.Append("<br/>用户尚未完成支付，目前还不可以进行返利操作。");
                                    }
                                    result.Append("|" + result_discountPrice);
                                }
                            }
                            catch
                            {
                                result.Append("-1");
                            }
                        }
                        else
                        {
                            result.Append("-2");
                        }
                    }
                    else
                    {
                        result.Append("0");
                    }
                }
                else
                {
                    result.Append("-3");
                }
            }
            else
            {
                result.Append("-3");
            }
            Response.Write(result.ToString());
        }
    }
}
