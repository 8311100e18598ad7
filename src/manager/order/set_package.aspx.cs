/*
 * Lets an administrator weigh and pack a customer's order, price it, and settle payment where the
 * member chose automatic payment. On the first GET, Page_Load loads the order and accepts it only
 * when it is unpaid, unrefunded and at status 0. It then fills the form, builds one row of
 * editable inputs per delivery into deliveryHtml, and puts the order and its member into
 * ViewState. On submit, addbtn_Click checks the status again from the database and reads the
 * per-box JSON from itemListtb. It reprices each delivery, rebuilds the order totals and checks
 * box weights and total price; an order that passes is logged, may be debited, the member is
 * notified, and the order is saved. Postbacks depend on the ViewState entries written on the first
 * GET, because only orderInfo and userInfo are restored from it.
 */
using System;
using System.Text;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Control;
using Newtonsoft.Json;


namespace Symevik.WebSite.manager.order
{
    public partial class set_package : AdminPage
    {
        /// <summary>
        /// Read on every request, both the first GET and postbacks, with 0 passed as the fallback;
        /// a value of 0 or less makes Page_Load redirect to the order list.
        /// </summary>
        int orderId = SYMEVIKRequest.GetInt("orderid", 0);
        /// <summary>
        /// Set from the database on the first GET and from ViewState["order"] on postback;
        /// addbtn_Click later replaces it with a fresh copy before saving.
        /// </summary>
        protected OrderInfo orderInfo;
        protected UserInfo userInfo;
        /// <summary>
        /// These display defaults (US dollar name and symbol) hold unless the order carries its own
        /// CurrencyName; they are only set during the first GET.
        /// </summary>
        protected string currencyName = "美元";
        protected string symbol = "$";
        /// <summary>
        /// Set to 1 divided by the rate for the order's currency code, so a rate of 0.5 gives 2.
        /// Orders without a currency name use config.Exchange instead.
        /// </summary>
        protected decimal exchange = 1;
        /// <summary>
        /// A value of 1 means the full price is charged; it is replaced by the member role's
        /// Discount and copied into discounttb, which addbtn_Click multiplies ShippingPrice by.
        /// </summary>
        protected decimal discount = 1;
        protected int autoPay;
        /// <summary>
        /// Holds the volume divisor of the order's current shipping method, read during the first
        /// GET.
        /// </summary>
        protected decimal heavyVolume;
        /// <summary>
        /// Gets one &lt;li&gt; per delivery with inputs whose ids end in the delivery id (cnt_,
        /// delivery_, length_, width_, height_) plus a dinfo_ span, so client script can address
        /// each box separately.
        /// </summary>
        protected StringBuilder deliveryHtml = new StringBuilder();
        
        /// <summary>
        /// Used only for UpdateDelivery in addbtn_Click; inside that method's success branch a
        /// local OrderCenter also named dc hides this field.
        /// </summary>
        private DeliveryCenter dc = new DeliveryCenter();

        /// <summary>
        /// The first request fills the form and ViewState; a postback only restores orderInfo and
        /// userInfo, so currency, discount and deliveryHtml keep their field defaults on postback.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (orderId > 0)
                {
                    orderInfo = OrderCenter.GetOrderById(orderId);
                        
                    // A missing order switches to the message view and registers a script that
                    // returns to the order list after 2 seconds.
                    if (orderInfo == null)
                    {
                        OperateInfo1.SetInfo("", "对不起，未能读取指定用户 " + orderId + "！请确保该会员信息正确并没有被删除。");
                        // The chained assignment shows view 1 and records the index in
                        // ViewState["v"].
                        this.ViewState["v"] = MultiView1.ActiveViewIndex = 1;
                        ScriptManager.RegisterStartupScript(this.Page, base.GetType(), "cback", "setTimeout(\"location.href='admin_order.aspx'\",2000);", true);
                        return;
                    }

                    // This gate (payment not 1, refund 0, status 0) is repeated against a fresh
                    // database copy in addbtn_Click.
                    if ((orderInfo.PaymentStatus != 1) && orderInfo.RefundStatus == 0
                        && orderInfo.StatusId == 0)
                    {
                        // Storing the object in ViewState requires OrderInfo to be serializable,
                        // and it is what postbacks read back.
                        this.ViewState["order"] = orderInfo;
                        

                        if (orderInfo.CurrencyName != string.Empty)
                        {
                            currencyName = orderInfo.CurrencyName;
                            symbol = Currency.GetSymbolByName(orderInfo.CurrencyName);
                            // The stored rate is inverted, so a rate of 0.25 yields exchange 4.
                            exchange = (decimal)(1 / Currency.GetExchangeByCurrencyCode(orderInfo.CurrencyCode));
                        }
                        else
                        {
                            exchange = config.Exchange;
                        }
                        
                        // ShippingLoad clears any selection, so the loop below selects the order's
                        // current method; if no item value matches ShippingId, the list stays
                        // unselected.
                        ShippingLoad(0, 0);

                        foreach (ListItem item in shippingdpl.Items)
                        {
                            if (item.Value == orderInfo.ShippingId.ToString())
                            {
                                item.Selected = true;
                                break;
                            }
                        }




                        // Copies the order's stored figures into the display and hidden fields
                        // that the client script and the submit handler read.
                        autoPay = orderInfo.AutoPay;

                        OrderNotb.Text = orderInfo.OrderNo;
                        shippingIdtb.Value = orderInfo.ShippingId.ToString();
                        weightL.InnerText = weighttb.Value = orderInfo.Weight.ToString();                        
                        heavyWeighttb.Value = orderInfo.HeavyVolume.ToString();
                        shippingPricetb.Text = orderInfo.ActualShippingPrice.ToString();


                        var g = OrderCenter.GetOrderGoodsByOrderId(orderId);
                        custodialFeetb.Text = g.Sum(p => p.CustodialFee).ToString();
                        servicePricetb.Text = orderInfo.ServicePrice.ToString();
                        optionPricetb.Text = orderInfo.OptionPrice.ToString();
                        autopaycb.ClearSelection();
                        // The order's AutoPay value is used directly as the item index, so 0
                        // selects the first option and 1 the second; the list is disabled so the
                        // choice is shown but cannot be changed here.
                        autopaycb.Items[(int)orderInfo.AutoPay].Selected = true;
                        autopaycb.Enabled = false;

                        // Looks up the divisor for the order's current shipping id, not for a
                        // method chosen later in the dropdown.
                        heavyVolume = (decimal)ShippingCenter.GetHeavyVolume(orderInfo.ShippingId);

                        houseIdtb.Value = orderInfo.EnumId.ToString();
                        optionPricetb.Text = orderInfo.OptionPrice.ToString();
                        custodialFeetb.Text = orderInfo.CustodialFee.ToString();
                        operaterPricetb.Text = orderInfo.OperatePrice.ToString();


                        // Builds a one-line summary of the packaging options. For Fixed = 2 and
                        // NewBox = 1 it gives the upgrade text with count 2 and the encoded
                        // FixedDesc, then a separator and the wrap-film text.
                        string opt = string.Empty;
                        if (orderInfo.Fixed > 0)
                        {
                            opt += "升级包装" + orderInfo.Fixed + "件，" + HttpUtility.HtmlEncode(orderInfo.FixedDesc) ;
                        }
                        else
                        {
                            opt += "不需要升级包装，";
                        }
                        if (orderInfo.NewBox > 0)
                        {
                            // One of the branches above always adds text, so opt is never empty
                            // here and the separator is always appended.
                            if (opt!= string.Empty) {opt+="，";}
                            opt += "外箱缠绕膜。";
                        }
                        else
                        {
                            opt += "不需要外箱缠绕膜。";
                        }
                        operateDescL.Text = opt;
                        // Lists the order's deliveries with the highest DeliveryId first; each
                        // becomes one row below.
                        IList<DeliveryInfo> list = DeliveryCenter.GetDelivery(0, "[OrderId] = " + orderId, "ORDER BY [DeliveryId] DESC");
                        foreach (var delivery in list)
                        {
                            // Free-text fields (ShipTo, Address, and Remark below) pass through
                            // HtmlEncode, while ids, numbers and area names are concatenated as
                            // they are.
                            deliveryHtml.Append("<li>ID:" + delivery.DeliveryId + "—收件人：" + HttpUtility.HtmlEncode(delivery.ShipTo)
                                + "-" + AreaCenter.GetAreaName(delivery.Country)+" "+AreaCenter.GetAreaName(delivery.Province)
                                +" " + AreaCenter.GetAreaName(delivery.City)+ " " + HttpUtility.HtmlEncode(delivery.Address));
                            // Each input carries the delivery id in its id, its rel attribute and
                            // its onblur/onkeyup calls, so the client check functions can find the
                            // matching row.
                            deliveryHtml.Append("&nbsp; 内容：<input type=\"text\" id=\"cnt_" + delivery.DeliveryId
                                + "\" class=\"cnt\" size=\"16\" rel=\"" + delivery.DeliveryId + "\" value=\"" + HttpUtility.HtmlEncode(delivery.Remark)
                                   + "\" onblur=\"checkCnt(" + delivery.DeliveryId
                                    + ")\" onkeyup=\"checkCnt(" + delivery.DeliveryId + ")\" />  &nbsp; ");
                            deliveryHtml.Append("&nbsp; 重量：<input type=\"text\" id=\"delivery_" + delivery.DeliveryId
                                + "\" size=\"3\" rel=\"" + delivery.DeliveryId + "\" value=\"" + delivery.Weight
                                   + "\" onblur=\"checkWeight(" + delivery.DeliveryId
                                    + ")\" onkeyup=\"checkWeight(" + delivery.DeliveryId + ")\" /> " + config.WeightUnit);
                            deliveryHtml.Append("&nbsp; 长：<input type=\"text\" id=\"length_" + delivery.DeliveryId
                                + "\" size=\"3\" rel=\"" + delivery.DeliveryId + "\" value=\"" + delivery.Length
                                    + "\" onblur=\"checkLength(" + delivery.DeliveryId
                                    + ")\" onkeyup=\"checkLength(" + delivery.DeliveryId + ")\" />");

                            deliveryHtml.Append("&nbsp; 宽：<input type=\"text\" id=\"width_" + delivery.DeliveryId
                                + "\" size=\"3\" rel=\"" + delivery.DeliveryId + "\" value=\"" + delivery.Width
                                    + "\" onblur=\"checkWidth(" + delivery.DeliveryId
                                    + ")\" onkeyup=\"checkWidth(" + delivery.DeliveryId + ")\" /> ");

                            deliveryHtml.Append("&nbsp; 高：<input type=\"text\" id=\"height_" + delivery.DeliveryId
                                + "\" size=\"3\" rel=\"" + delivery.DeliveryId + "\" value=\"" + delivery.Height
                                    + "\" onblur=\"checkHeight(" + delivery.DeliveryId
                                    + ")\" onkeyup=\"checkHeight(" + delivery.DeliveryId + ")\" /> (inch)");
                            // An empty span per row where the client script can write messages for
                            // that delivery.
                            deliveryHtml.Append(" &nbsp; <span id=\"dinfo_" + delivery.DeliveryId + "\" class=\"red\"></span></li>");
                        }
                        // The member is loaded after the delivery HTML and cached in ViewState for
                        // the submit handler, which reads the balance and contact details from it.
                        this.ViewState["user"] = userInfo = UserCenter.GetFullUserInfo(orderInfo.UserId);
                        
                        // A missing member stops here; the order is already in ViewState but the
                        // view switches to the message with a 2-second return.
                        if (userInfo == null)
                        {
                            OperateInfo1.SetInfo("", "对不起，未能读取指定用户 " + orderInfo.UserName + "！<br/>如果长时间没有响应，请<a href=\"admin_order.aspx\">点此直接返回</a>。");
                            this.ViewState["v"] = MultiView1.ActiveViewIndex = 1;
                            ScriptManager.RegisterStartupScript(this.Page, base.GetType(), "cback", "setTimeout(\"location.href='admin_order.aspx'\",2000);", true);
                            return;                            
                        }

                        // The balance goes into a hidden field so the page script can compare it
                        // with the computed total.
                        userMoneytb.Value = userInfo.UserMoney.ToString();
                        var roleInfo = UserCenter.GetRoleInfoById(userInfo.RoleId);
                        // Without a role record the discount stays 1.
                        if (roleInfo != null)
                        {
                            discount = roleInfo.Discount;
                        }
                        discounttb.Value = discount.ToString();
                    }
                    else
                    {
                        // This rejection shows the message view but registers no return script.
                        OperateInfo1.SetInfo("", "订单打包失败，该订单已完成付款操作，无法执行打包操作！");
                        this.ViewState["v"] = MultiView1.ActiveViewIndex = 1;
                        return;

                    }
                    
                }
                else
                {
                    // Response.Redirect(string) ends the response by default, so the return is not
                    // normally reached.
                    Response.Redirect("admin_order.aspx");
                    return;

                }
            }
            else
            {
                // Only these two objects survive a postback; the other protected fields are back
                // at their initial values.
                orderInfo = (OrderInfo)this.ViewState["order"];
                userInfo = (UserInfo)this.ViewState["user"];
            }

        }

        /// <summary>
        /// Refills the dropdown from all shipping configs in ascending ShippingId order, with the
        /// name as text and the id as value, and leaves nothing selected.
        /// </summary>
        void ShippingLoad(int orginal, int destination)
        {

            shippingdpl.Items.Clear();
            
            var dataList = ShippingCenter.GetShippingConfig(0, string.Empty, "ORDER BY [ShippingId] ASC");

            foreach (ShippingConfigInfo shippingInfo in dataList)
            {
                shippingdpl.Items.Add(new ListItem(shippingInfo.ShippingName, shippingInfo.ShippingId.ToString()));
            }

            shippingdpl.ClearSelection();
        }

        /// <summary>
        /// Returns the order's services as one line, for example "服务ID:3-Name &amp;nbsp;
        /// 服务ID:5-Other &amp;nbsp; " for two items, or a fixed no-services text when the list is
        /// empty.
        /// </summary>
        protected string ShowServiceList()
        {

            var list = OrderCenter.GetOrderService(orderId);
            if (list.Count > 0)
            {
                StringBuilder sb = new StringBuilder(); 
                foreach (BaseClass item in list)
                {
                    sb.Append("服务ID:" + item.ItemValue + "-" + item.ItemName + " &nbsp; ");
                }

                return sb.ToString();
            }
            else
            {
                return "无增值服务。";
            }
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            // Does nothing unless all page validators pass.
            if (Page.IsValid)
            {

                // Status is checked again against a fresh copy from the database. This is because a postback
                // can arrive after the page was rendered.
                OrderInfo currentOrder = OrderCenter.GetOrderById(orderId);
                // Same three-part status gate as Page_Load, but applied to currentOrder loaded at
                // submit time.
                if (((currentOrder.PaymentStatus != 1) && currentOrder.RefundStatus == 0
                        && currentOrder.StatusId == 0) )
                {

                    // itemListtb carries the URL-encoded JSON array of boxes built on the client;
                    // an empty value leads to the message at the end.
                    if (itemListtb.Value != string.Empty)
                    {
                        // The current admin is recorded only when no modifier has been set yet.
                        if (orderInfo.LastModifier <= 0)
                        {
                            orderInfo.LastModifier = userid;
                        }
                        // The selected value is parsed with 0 as the fallback, cast to short, and
                        // written into both ShippingId and AreaId.
                        orderInfo.ShippingId =orderInfo.AreaId=(short)Utils.StrToInt(shippingdpl.SelectedValue,0);
                        orderInfo.ShippingName = shippingdpl.SelectedItem.Text;

                        // This config supplies every rate and limit below, including HeavyVolume,
                        // VolumePrice, Min/MaxWeight and the price steps.
                        var shippingInfo = ShippingCenter.GetTopShippingConfig(orderInfo.ShippingId);
                        // These objects are changed in the loop, so the sums later use the new
                        // values for matched boxes and the stored values for any delivery missing
                        // from the JSON.
                        IList<DeliveryInfo> deliveryList = DeliveryCenter.GetDelivery(0, "[OrderId] = " + orderId, "ORDER BY [DeliveryId] DESC");

                        // Expects objects with id, name, weight, length, width and height fields
                        // matching packageInfo.
                        var itemArr = JsonConvert.DeserializeObject<IList<packageInfo>>(Server.UrlDecode(itemListtb.Value));
                        DeliveryInfo info;
                        if (itemArr.Count >= 1)
                        {
                            foreach (packageInfo item in itemArr)
                            {
                                // JSON entries whose id is not one of this order's deliveries are
                                // ignored; a repeated id updates and saves the same delivery
                                // again, and the last entry wins.
                                if (deliveryList.Where(p => p.DeliveryId == item.id).Count() > 0)
                                {
                                    info = deliveryList.Where(p => p.DeliveryId == item.id).First();
                                    info.Remark = item.name;
                                    info.Weight = item.weight;
                                    info.Length = item.length;
                                    info.Width = item.width;
                                    info.Height = item.height;
                                    if(shippingInfo.HeavyVolume>0)
                                    {
                                        // Volumetric weight equals L × W × H divided by the
                                        // divisor; 20 × 10 × 10 = 2000 with a divisor of 200 gives
                                        // 10. A divisor of 0 sets it to 0 instead.
                                        info.HeavyWeight = item.length * item.width * item.height / shippingInfo.HeavyVolume;
                                    }
                                    else
                                    {
                                        info.HeavyWeight = 0;
                                    }
                                    // HeavyFee is derived from the entered weight, the volumetric
                                    // weight and the config's VolumePrice.
                                    info.HeavyFee = ShippingCenter.CalHeavyPrice(item.weight, info.HeavyWeight, shippingInfo.VolumePrice);
                                    // The fee is computed in double from the entered weight, the
                                    // base and additional weight and price steps, the discount,
                                    // the free weight and the volume figures, then converted back
                                    // to decimal.
                                    info.ShippingFee = (decimal)ShippingCenter.CalShippingPrice((double)item.weight, shippingInfo.Weight, shippingInfo.AddWeight,
                                                (double)shippingInfo.Price, (double)shippingInfo.AddPrice, (double)shippingInfo.Discount,shippingInfo.FreeWeight,
                                                (double)(item.length * item.width * item.height), (double)shippingInfo.HeavyVolume, (double)shippingInfo.VolumePrice);

                                    // Each matched delivery is saved right away, before the order
                                    // checks below, so a rejected order still keeps the updated
                                    // boxes.
                                    dc.UpdateDelivery(info);
                                }
                            }

                            // The values chosen on this submit are kept aside, the order is
                            // reloaded from the database, and the kept values are put back, so the
                            // other fields come from the stored row rather than the ViewState
                            // copy.
                            var shippingId = orderInfo.ShippingId;
                            var areaId = orderInfo.AreaId;
                            var shippingName = orderInfo.ShippingName;
                            var lastModifier = orderInfo.LastModifier;
                            orderInfo = OrderCenter.GetOrderById(orderId);
                            orderInfo.ShippingId = shippingId;
                            orderInfo.AreaId = areaId;
                            orderInfo.ShippingName = shippingName;
                            orderInfo.LastModifier = lastModifier;
                            // Weight and ShippingPrice are totals over every delivery of the
                            // order.
                            orderInfo.Weight=deliveryList.Sum(p => p.Weight);
                            orderInfo.ShippingPrice = deliveryList.Sum(p => p.ShippingFee);
                            // Applies the role discount from the hidden field, so 100 × 0.9 gives
                            // 90. decimal.Parse throws FormatException on text that is not a
                            // number, as do the parses of the admin-entered boxes below.
                            orderInfo.AdjustedShippingPrice = orderInfo.ShippingPrice * decimal.Parse(this.discounttb.Value);
                            orderInfo.ActualShippingPrice = decimal.Parse(shippingPricetb.Text.Trim());
                            orderInfo.ServicePrice = decimal.Parse(servicePricetb.Text.Trim());
                            orderInfo.CustodialFee = decimal.Parse(custodialFeetb.Text.Trim());
                            orderInfo.OptionPrice = decimal.Parse(optionPricetb.Text.Trim());
                            orderInfo.OperatePrice = decimal.Parse(operaterPricetb.Text.Trim());

                            // The total uses the admin-entered ActualShippingPrice, not the
                            // computed or discounted price. For example, 5 + 40 + 3 + 2 + 10 = 60,
                            // plus Insurance when NeedInsurance is 1.
                            orderInfo.TotalPrice = orderInfo.CustodialFee + orderInfo.ActualShippingPrice + orderInfo.ServicePrice +
                                orderInfo.OptionPrice + orderInfo.OperatePrice;
                            if (orderInfo.NeedInsurance == 1)
                            {
                                orderInfo.TotalPrice += orderInfo.Insurance;
                            }


                            // The order is set to unpaid and shipping status 2 here; only a
                            // successful auto-pay below raises PaymentStatus to 1.
                            orderInfo.PaymentStatus = (byte)0;
                            orderInfo.ShippingStatus = (byte)2;

                            // Average weight per box, so a total of 30 over 3 deliveries gives 10.
                            decimal countWeightPerBox = orderInfo.Weight / deliveryList.Count;
                            // Rejects when the average is under MinWeight, over MaxWeight, or the
                            // total is 0 or less; a limit of 0 turns its check off.
                            if ((countWeightPerBox < shippingInfo.MinWeight && shippingInfo.MinWeight > 0) || (orderInfo.TotalPrice <= 0
                                || (countWeightPerBox > shippingInfo.MaxWeight && shippingInfo.MaxWeight > 0)))
                            {
                                // When several conditions fail, the maximum-weight message takes
                                // precedence, then the minimum-weight message, then the price
                                // message.
                                if (countWeightPerBox > shippingInfo.MaxWeight && shippingInfo.MaxWeight > 0)
                                {
                                    OperateInfo1.SetInfo("", "对不起，打包失败！<span class=\"red\">原因：包裹商品每箱重（平均）" + countWeightPerBox + "(" + config.WeightUnit 
                                        + ") 大于允许的最大重量 " + shippingInfo.MaxWeight + "(" + config.WeightUnit + ")！</span>");
                                }
                                else if (countWeightPerBox <= shippingInfo.MinWeight && shippingInfo.MinWeight > 0)
                                {
                                    OperateInfo1.SetInfo("", "对不起，打包失败！<span class=\"red\">原因：包裹商品第箱重不可为" + shippingInfo.MinWeight 
                                        + "或小于" + shippingInfo.MinWeight + "(" + config.WeightUnit + ")！</span>");
                                }
                                else
                                {
                                    OperateInfo1.SetInfo("", "对不起，打包失败！<span class=\"red\">原因：包裹总运费不得低于0元！</span>");
                                }
                            }
                            else
                            {
                                // This local hides the DeliveryCenter field; from here to the end
                                // of the branch, dc refers to the order service.
                                OrderCenter dc = new OrderCenter();

                                UserCenter userDc = new UserCenter();
                                MailCenter mailDc = new MailCenter();
                                SMSCenter smsDc = new SMSCenter();

                                #region 订单日志
                                // The processing log is written before any payment attempt, so it
                                // is recorded whether or not auto-pay succeeds.
                                OrderLogInfo logInfo = new OrderLogInfo();
                                logInfo.ActionCode = "ORDERPROCESS";
                                logInfo.ActionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                logInfo.ItemId = orderId;
                                logInfo.ItemType = 0;
                                logInfo.LogId = 0;
                                logInfo.Remark = "订单商品已由 " + username + " 称重完成，总重量：" + orderInfo.Weight + config.WeightUnit 
                                    + "，运费： " + orderInfo.ShippingPrice.ToString("N2") + " 美元,实际需支付总费用： " + orderInfo.TotalPrice.ToString("N2") + orderInfo.CurrencyName;
                                logInfo.UserId = userid;
                                logInfo.UserName = username;
                                dc.CreateLog(logInfo);
                                #endregion

                                // The member comes from the ViewState copy cached on the first
                                // GET, so the balance checked is the one read when the page was
                                // first shown.
                                userInfo = (UserInfo)this.ViewState["user"];
                                // With AutoPay 1 the balance is charged if it is large enough; any
                                // other value only asks the member to pay.
                                if (orderInfo.AutoPay == 1)
                                {
                                    // The balance is compared with the total converted by
                                    // config.Exchange; a total of 60 at 6.5 needs at least 390.
                                    if (userInfo.UserMoney >= orderInfo.TotalPrice * config.Exchange)
                                    {
                                        #region 修改会员账户信息
                                        AcountDetail acount = new AcountDetail();
                                        // The negative AddIn debits the converted amount from the
                                        // member account. This happens after the fund log is
                                        // written.
                                        acount.AddIn = -(orderInfo.TotalPrice * config.Exchange);
                                        acount.AddInPoints = 0;
                                        acount.Earn = 0;
                                        acount.Promotion = 0;
                                        acount.PromotionPoints = 0;
                                        acount.UpPoints = 0;
                                        acount.UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                        acount.UserId = orderInfo.UserId;
                                        #endregion

                                        #region 生成资金记录
                                        AcountLogInfo acountLog = new AcountLogInfo();
                                        acountLog.UserId = orderInfo.UserId;
                                        // The same negative converted amount as the account change
                                        // is recorded in the fund log.
                                        acountLog.UserMoney = -(orderInfo.TotalPrice * config.Exchange);
                                        acountLog.FrozenMoney = 0;
                                        acountLog.RankPoints = 0;
                                        acountLog.PayPoints = 0;
                                        acountLog.ChangeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                        acountLog.ChangeDesc = "支付订单 (" + orderId + ")订单号为：" + orderInfo.OrderNo + " 共计" + orderInfo.TotalPrice.ToString("N2") + orderInfo.CurrencyName + "(折合"
                                                                  + (orderInfo.TotalPrice * config.Exchange).ToString("N2") + "元人民币）。";
                                        acountLog.ChangeType = 3;
                                        acountLog.ActionCode = "PAY";
                                        acountLog.ItemId = orderId;
                                        acountLog.ItemNo = orderInfo.OrderNo;
                                        acountLog.LogId = 0;
                                        // The result of this insert decides whether the debit and
                                        // the paid status below take place.
                                        int res = userDc.CreateAcountLog(acountLog);
                                        #endregion

                                        // The order is marked paid, and goods are flagged as paid,
                                        // only when the fund log insert reports success. If res is
                                        // 0 or less, PaymentStatus stays 0 and the account
                                        // is not debited.
                                        if (res > 0)
                                        {
                                            userDc.UpdateUserAcount(acount);
                                            // Adds points equal to the converted shipping price,
                                            // truncated to int, so 45 × 6.5 = 292.5 gives 292.
                                            userDc.AddUserScore(orderInfo.UserId, (int)(orderInfo.ShippingPrice * config.Exchange));
                                            // This flag is persisted only by UpdateOrder further
                                            // down.
                                            orderInfo.PaymentStatus = (byte)1;
                                            dc.SetOrderGoodsIsPayedStatus(orderId, (byte)1);
                                            #region 订单日志
                                            logInfo = new OrderLogInfo();
                                            logInfo.ActionCode = "ORDERPAY";
                                            logInfo.ActionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                            logInfo.ItemId = orderInfo.OrderId;
                                            logInfo.ItemType = 0;
                                            logInfo.Remark = "管理员 " + username + " 将您的包裹订单称重核算，由于您选择了自动结算，运单费用已从您的余额中扣除："
                                                           + orderInfo.TotalPrice.ToString("N2") + orderInfo.CurrencyName + "(折合" + (orderInfo.TotalPrice * config.Exchange).ToString("N2") + "元人民币，当前状态为：已付款";
                                            logInfo.UserId = orderInfo.UserId;
                                            logInfo.UserName = orderInfo.UserName;
                                            dc.CreateLog(logInfo);
                                            #endregion

                                            #region 消息通知
                                            // Members with the "message" power get an SMS first,
                                            // and a mail as well when the SMS call returns an
                                            // empty string; members with only "mail" get a mail;
                                            // members with neither get nothing.
                                            var smsPower = UserCenter.GetUserPower(userInfo.UserId);

                                            if (UserCenter.HavePower(smsPower, "message"))
                                            {
                                                if (smsDc.SendProcessMail(userInfo.UserName, orderInfo.OrderNo, orderInfo.OrderId.ToString(), @"您的订单已称重打包并完成支付，即将发货，请及时关注订单状态。", userInfo.Mobile) == string.Empty)
                                                {
                                                    mailDc.SendProcessMail(userInfo.UserName, orderInfo.OrderNo, orderInfo.OrderId.ToString(), @"您的订单已称重打包并完成支付，即将发货，请及时关注订单状态。", userInfo.Email);
                                                }
                                            }
                                            else if (UserCenter.HavePower(smsPower, "mail"))
                                            {
                                                mailDc.SendProcessMail(userInfo.UserName, orderInfo.OrderNo, orderInfo.OrderId.ToString(), @"您的订单已称重打包并完成支付，即将发货，请及时关注订单状态。", userInfo.Email);
                                            }
                                            #endregion
                                        }
                                    }
                                    else
                                    {
                                        #region 消息通知
                                        // When the balance is short, nothing is debited and the
                                        // order stays unpaid; only the notice is sent, following
                                        // the same SMS-then-mail rule.
                                        var smsPower = UserCenter.GetUserPower(userInfo.UserId);

                                        if (UserCenter.HavePower(smsPower, "message"))
                                        {
                                            if (smsDc.SendProcessMail(userInfo.UserName, orderInfo.OrderNo, orderInfo.OrderId.ToString(), @"您的订单已称重打包，但由于余额不足未能完成支付，请您登录会员中心充值后手工支付。", userInfo.Mobile) == string.Empty)
                                            {
                                                mailDc.SendProcessMail(userInfo.UserName, orderInfo.OrderNo, orderInfo.OrderId.ToString(), @"您的订单已称重打包，但由于余额不足未能完成支付，请您登录会员中心充值后手工支付。", userInfo.Email);
                                            }
                                        }
                                        else if (UserCenter.HavePower(smsPower, "mail"))
                                        {
                                            mailDc.SendProcessMail(userInfo.UserName, orderInfo.OrderNo, orderInfo.OrderId.ToString(), @"您的订单已称重打包，但由于余额不足未能完成支付，请您登录会员中心充值后手工支付。", userInfo.Email);
                                        }
                                        #endregion
                                    }

                                }
                                else
                                {
                                    #region 消息通知
                                    // Orders without auto-pay only get the notice asking the
                                    // member to pay, following the same SMS-then-mail rule.
                                    var smsPower = UserCenter.GetUserPower(userInfo.UserId);

                                    if (UserCenter.HavePower(smsPower, "message"))
                                    {
                                        if (smsDc.SendProcessMail(userInfo.UserName, orderInfo.OrderNo, orderInfo.OrderId.ToString(), @"您的订单已称重打包，请您登录会员中心支付运单费用后，我们即将及时为您安排发货。", userInfo.Mobile) == string.Empty)
                                        {
                                            mailDc.SendProcessMail(userInfo.UserName, orderInfo.OrderNo, orderInfo.OrderId.ToString(), @"您的订单已称重打包，请您登录会员中心支付运单费用后，我们即将及时为您安排发货。", userInfo.Email);
                                        }
                                    }
                                    else if (UserCenter.HavePower(smsPower, "mail"))
                                    {
                                        mailDc.SendProcessMail(userInfo.UserName, orderInfo.OrderNo, orderInfo.OrderId.ToString(), @"您的订单已称重打包，请您登录会员中心支付运单费用后，我们即将及时为您安排发货。", userInfo.Email);
                                    }
                                    #endregion
                                }

                                // Saved only after the validation passes; the ShippingStatus,
                                // totals and PaymentStatus set above take effect here.
                                dc.UpdateOrder(orderInfo);

                                // Unpaid orders return to the order list after 3 seconds, and paid
                                // ones go to this page after 2 seconds.
                                if (orderInfo.PaymentStatus == 0)
                                {
                                    OperateInfo1.SetInfo("", "订单已打包完成！<br/>如果长时间没有响应，请<a href=\"admin_order.aspx\">点此直接返回</a>。");
                                    this.ViewState["v"] = MultiView1.ActiveViewIndex = 1;
                                    ScriptManager.RegisterStartupScript(this.Page, base.GetType(),"cback", "setTimeout(\"location.href='admin_order.aspx'\",3000);", true);


                                }
                                else
                                {
                                    OperateInfo1.SetInfo("", "订单已打包完成！<br/>如果长时间没有响应，请<a href=\"set_package.aspx\">点此直接返回</a>。");
                                    this.ViewState["v"] = MultiView1.ActiveViewIndex = 1; 
                                    ScriptManager.RegisterStartupScript(this.Page, base.GetType(),"cback", "setTimeout(\"location.href='set_package.aspx'\",2000);", true);


                                }

                            }
                        }
                        else
                        {
                            // Reached when the JSON array holds no entries.
                            OperateInfo1.SetInfo("", "订单打包失败，包裹重量输入不正确（请确保为纯数字）！<br/>如果长时间没有响应，请<a href=\"set_package.aspx\">点此直接返回</a>。");
                            this.ViewState["v"] = MultiView1.ActiveViewIndex = 1;
                            ScriptManager.RegisterStartupScript(this.Page, base.GetType(),"cback", "setTimeout(\"location.href='set_package.aspx'\",2000);", true);
                        }

                    }
                    else
                    {
                        // Reached when the client sent no box data at all.
                        OperateInfo1.SetInfo("", "订单打包失败，包裹中不包含任何运单信息！<br/>如果长时间没有响应，请<a href=\"set_package.aspx\">点此直接返回</a>。");
                        this.ViewState["v"] = MultiView1.ActiveViewIndex = 1;
                        ScriptManager.RegisterStartupScript(this.Page, base.GetType(),"cback", "setTimeout(\"location.href='set_package.aspx'\",2000);", true);

                    }

                }
                else
                {
                    
                  
                    // The order changed state after the page was shown, for example by being paid,
                    // so the submit is refused without changing anything.
                    OperateInfo1.SetInfo("", "订单打包失败，该订单状态不允许执行称重打包操作！<br/>如果长时间没有响应，请<a href=\"set_package.aspx\">点此直接返回</a>。");
                    this.ViewState["v"] = MultiView1.ActiveViewIndex = 1;
                    ScriptManager.RegisterStartupScript(this.Page, base.GetType(),"cback", "setTimeout(\"location.href='set_package.aspx'\",2000);", true);
                }
            }

        }
        /// <summary>
        /// Leaves without saving anything.
        /// </summary>
        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_order.aspx");
        }
        /// <summary>
        /// Toggles the CanBeNull property of the project TextBox: it is set to the "必填" text when
        /// the box is checked and cleared when it is not.
        /// </summary>
        protected void paylink_CheckedChanged(object sender, EventArgs e)
        {
            if (paylink.Checked)
            {
                payLinktb.CanBeNull = "必填";
            }
            else
            {
                payLinktb.CanBeNull = "";
            }
        }


    }


}
