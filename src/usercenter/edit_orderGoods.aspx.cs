/*
 * Code-behind for a user-center page where a signed-in user edits one line item of their own
 * order. The item id comes from the query string. On first load the item's name, price, quantity
 * and attribute fill the form. On a valid submit, the click handler compares the new line total
 * with the stored one. If it rose, the handler charges the difference from frozen funds, account
 * balance and pay points, writes account and order logs, and saves the new values. If it is
 * unchanged, only the attribute is saved.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Symevik.Common;
using Symevik.Entity;
using Symevik.Core;
using Symevik.Cache;

namespace Symevik.WebSite.usercenter
{
    public partial class edit_orderGoods : UserPage
    {
        /// <summary>
        /// Read once per request from the "id" query value, defaulting to 0; with 0 the form is
        /// left empty and no item is loaded.
        /// </summary>
        protected int id = SYMEVIKRequest.GetInt("id", 0);

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (id > 0)
                {
                    OrderGoodsInfo orderGoodsInfo = OrderCenter.GetOrderGoodsById(id);
                    // Items that are missing or owned by another user send the visitor back to the
                    // order list instead of showing data.
                    if (orderGoodsInfo != null && orderGoodsInfo.UserId == userid)
                    {
                        titleL.Text = orderGoodsInfo.GoodsName;
                        pricetb.Text = orderGoodsInfo.ItemAdjustedPrice.ToString();
                        quantitytb.Text = orderGoodsInfo.Quantity.ToString();
                        attributetb.Text = orderGoodsInfo.Attribute;
                        // Uses the stored quantity as the validator's lower bound, so the quantity
                        // can only be kept or raised.
                        RangeValidator1.MinimumValue = orderGoodsInfo.Quantity.ToString();
                        RangeValidator1.ErrorMessage = "更改的数量不得小于原始购买数量！";
                    }
                    else
                    {
                        Response.Redirect("myOrder.aspx");
                    }
                }
            }
            // Runs on every request, postbacks included, so data-binding expressions on the page
            // are re-evaluated each time.
            Page.DataBind();
        }

        /// <summary>
        /// 修改订单资料确认
        /// </summary>
        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                try
                {
                    OrderGoodsInfo currentGoods = OrderCenter.GetOrderGoodsById(SYMEVIKRequest.GetInt("id", 0));
                    if (currentGoods.UserId != userid) Response.Redirect("myOrder.aspx");
                    // The extra charge is the new line total minus the stored one. For example,
                    // stored 2 × 50 = 100 and new 3 × 50 = 150 gives NeedPay 50. A non-numeric
                    // price throws from decimal.Parse, while a bad quantity becomes 0.
                    decimal NeedPay = decimal.Parse(pricetb.Text.Trim()) * Utils.StrToInt(quantitytb.Text.Trim(), 0) - currentGoods.ItemAdjustedPrice * currentGoods.Quantity;// 价格单位为元
                    if (NeedPay > 0)
                    {
                        // 验证用户是否有充足资金
                        UserCenter us = new UserCenter();
                        // Affordability counts frozen funds plus balance plus the points value,
                        // capped at the per-order share. The comparison is strict, so funds
                        // exactly equal to NeedPay go to the pay page.
                        if (oluserinfo.FrozenMoeny + oluserinfo.UserMoney + Math.Min(oluserinfo.PayPoints, (int)(NeedPay * (decimal)config.MaxPointPerOrder / config.PayPoints)) * config.PayPoints > NeedPay)
                        {
                            // Worked split: NeedPay 100, MaxPointPerOrder 0.2 and PayPoints 0.1
                            // give AddPoint 20 and needPoint 200. A user with 150 points uses all
                            // 150, so AddPoint becomes 15 and AddIn 85. With 30 frozen, AddIn
                            // drops to 30, and the cash part is 100 − 30 − 15 = 55.
                            decimal AddPoint = NeedPay * (decimal)config.MaxPointPerOrder;//订单能够用来抵扣的金额
                            int needPoint = (int)(AddPoint / config.PayPoints);
                            int canUsePoint = 0; // 转换公式用积分需求量为AddPoint/PayPoints积分
                            if (needPoint > oluserinfo.PayPoints)
                            {
                                canUsePoint = oluserinfo.PayPoints;
                            }
                            else
                            {
                                canUsePoint = needPoint;
                            }
                            // Recomputes the deduction from the points actually usable, so it
                            // never exceeds what the user holds.
                            AddPoint = canUsePoint * config.PayPoints;// 重新计算抵扣金额
                            decimal AddIn = NeedPay - AddPoint;
                            // Frozen funds are drawn first, up to their balance. The remainder
                            // after points and frozen funds comes from the cash balance.
                            if (oluserinfo.FrozenMoeny < AddIn)
                            {
                                AddIn = oluserinfo.FrozenMoeny;
                            }
                            // 更新积分，冻结资金，账户可用资金

                            AcountDetail acount = new AcountDetail()
                            {
                                UpPoints = 0 - canUsePoint,
                                Earn = 0 - AddIn,
                                AddIn = 0 - (NeedPay - AddIn - AddPoint),
                                AddInPoints = 0,
                                UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                UserId = userid,
                                Promotion = 0,
                                PromotionPoints = 0
                            };
                            // 消费，产生资金日记账
                            AcountLogInfo log = new AcountLogInfo()
                            {
                                UserId = userid,
                                UserMoney = 0 - (NeedPay - AddIn - AddPoint),//单位元
                                FrozenMoney = 0 - AddIn,//单位元
                                RankPoints = (int)NeedPay,
                                PayPoints = (decimal)0 - canUsePoint,
                                ChangeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                ChangeDesc = "更改商品订单二次支付付费用共计 " + NeedPay.ToString("C") + " 支付详细：现金：-" + (NeedPay - AddIn - AddPoint).ToString() + ",返金：-" + AddIn.ToString() + ",积分：-" + canUsePoint.ToString() + "点",
                                ChangeType = (int)ChangeTypes.Converter,
                                LogId = 0
                            };

                            // This local id hides the page's id field inside this block. It holds
                            // the new log's key.
                            int id = us.CreateAcountLog(log);
                            if (id > 0)
                            {
                                // The balances, score and order change only after the account log
                                // is created with a positive id.
                                us.UpdateUserAcount(acount);
                                us.AddUserScore(userid, (int)NeedPay);
                                // 更新订单商品
                                OrderGoodsInfo orderGoodsInfo = OrderCenter.GetOrderGoodsById(SYMEVIKRequest.GetInt("id", 0));
                                // Applies the form values to a freshly fetched copy of the item
                                // before saving.
                                orderGoodsInfo.ItemAdjustedPrice = decimal.Parse(pricetb.Text.Trim());
                                orderGoodsInfo.Quantity = Utils.StrToInt(quantitytb.Text.Trim(), 0);
                                orderGoodsInfo.Attribute = attributetb.Text.Trim();
                                OrderCenter center = new OrderCenter();

                                center.UpdateOrderGoods(orderGoodsInfo);

                                // 产生订单操作日记
                                OrderLogInfo oplog = new OrderLogInfo()
                                {
                                    ActionCode = "EditOrder",
                                    ActionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                    ItemId = orderGoodsInfo.OrderGoodsId,
                                    ItemType = (byte)OrderItemType.商品,
                                    LogId = 0,
                                    Remark = "订单费用增加" + NeedPay.ToString("C") + "备注信息更改为" + orderGoodsInfo.Attribute + ",商品数量更改为" + orderGoodsInfo.Quantity + ",单价更改为" + orderGoodsInfo.ItemAdjustedPrice.ToString("C"),
                                    UserId = userid,
                                    UserName = username
                                };
                                // Records what changed, including the extra amount and the new
                                // unit price, against this order item.
                                center.CreateLog(oplog);
                                Response.Redirect("myOrder.aspx");
                            }
                            else
                            {
                                // When log creation fails, the handler stops here and nothing is
                                // charged or changed.
                                return;
                            }
                        }
                        else
                        {
                            // Users who cannot cover the extra amount are sent to the payment
                            // page, and the item stays unchanged.
                            Response.Redirect("pay.aspx");
                        }
                    }
                    else if (NeedPay >= 0)
                    {
                        // 没有费用的变动，直接更改即可
                        OrderGoodsInfo orderGoodsInfo = OrderCenter.GetOrderGoodsById(SYMEVIKRequest.GetInt("id", 0));
                        // Only the attribute is written here. Price and quantity stay as stored,
                        // even if the form values differ but multiply to the same total.
                        orderGoodsInfo.Attribute = attributetb.Text.Trim();
                        OrderCenter center = new OrderCenter();

                        center.UpdateOrderGoods(orderGoodsInfo);

                        // 产生订单操作日记
                        OrderLogInfo oplog = new OrderLogInfo()
                        {
                            ActionCode = "EditOrder",
                            ActionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            ItemId = orderGoodsInfo.OrderGoodsId,
                            ItemType = (byte)OrderItemType.商品,
                            LogId = 0,
                            Remark = "备注信息更改为" + orderGoodsInfo.Attribute,
                            UserId = userid,
                            UserName = username
                        };
                        center.CreateLog(oplog);
                        Response.Redirect("myOrder.aspx");
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the steps above is rethrown to the page's error handling.
                    throw ex;
                }

            }
        }
    }
}
