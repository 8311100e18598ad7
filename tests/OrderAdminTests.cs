/*
 * Exercises the back-office order pages and handlers as a logged-in admin, against rows written
 * straight into the database in the shapes the user centre writes them. NewMember registers a user
 * through the site and reads back its id, StorageNo and CodeNo. NewParcel and NewOrder insert
 * parcels, orders and deliveries for that member. Each test then drives pages through Site, with a
 * GET and then a PostBack of field values, and checks both the reply and the affected rows through
 * Int and Str. Unique puts a random suffix on order numbers, tracking numbers and names, so each
 * test finds its own rows by them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;

namespace Symevik.Tests
{
    /// <summary>
    /// Back office orders: storage, packing, shipping out, printing, status handlers, appraisals and the
    /// order helpers, tried as an admin on parcels and orders stored the way the user centre stores them.
    /// </summary>
    public class OrderAdminTests
    {
        /// <summary>
        /// Used only to pick the date in the batch-shipping test.
        /// </summary>
        private static readonly Random Rand = new Random();

        /// <summary>
        /// Values copied from the member's Symevik_User row when NewMember creates it.
        /// </summary>
        private class Member
        {
            public string Name;
            public int Id;
            public string StorageNo;
            public string CodeNo;
        }

        /// <summary>
        /// Keys of the rows NewOrder inserts, kept so tests can query and request them.
        /// </summary>
        private class Order
        {
            public Member User;
            public string OrderNo;
            public int OrderId;
            public int ParcelId;
            public string Track;
            public int DeliveryId;
        }

        /// <summary>
        /// Appends ten upper-case hex digits of a new Guid. For example, Unique("TRK") gives TRK
        /// followed by ten characters from 0-9A-F.
        /// </summary>
        private static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 10).ToUpper();
        }

        /// <summary>
        /// Convert.ToInt32 turns a null result into 0.
        /// </summary>
        private static int Int(string sql, params object[] args)
        {
            return Convert.ToInt32(Db.Scalar(sql, args));
        }

        /// <summary>
        /// A null result stays null rather than becoming an empty string. Decimal columns keep
        /// their stored scale, which is why weights are compared as text such as "3.50".
        /// </summary>
        private static string Str(string sql, params object[] args)
        {
            object o = Db.Scalar(sql, args);
            return o == null ? null : o.ToString();
        }

        /// <summary>
        /// Registers a user through the site with prefix oa. StorageNo and CodeNo are whatever
        /// registration assigned, read back by UserId.
        /// </summary>
        private static Member NewMember()
        {
            Member m = new Member();
            m.Name = new Site().NewUser("oa");
            m.Id = Int("SELECT [UserId] FROM [Symevik_User] WHERE [UserName]=@p0", m.Name);
            m.StorageNo = Str("SELECT [StorageNo] FROM [Symevik_User] WHERE [UserId]=@p0", m.Id);
            m.CodeNo = Str("SELECT [CodeNo] FROM [Symevik_User] WHERE [UserId]=@p0", m.Id);
            return m;
        }

        /// <summary>A parcel the member announced (usercenter/addReceipt: OrderId -1, ModelId 2), stored or not yet.</summary>
        private static int NewParcel(Member m, string track, bool stored, int orderId = -1, string orderNo = "")
        {
            // stored=true writes IsPayed 2, IsConfirmed 1, EnumId 1 and a CustodialTime of now.
            // stored=false writes 1, 0, 0 and an empty CustodialTime. Arguments fill @p0 to @p9 in
            // order.
            Db.Scalar("INSERT INTO [Symevik_OrderGoods] ([OrderId],[OrderNo],[ModelId],[UserId],[GoodsName],[Quantity],[Weight],[IsPayed],[IsConfirmed],"
                + "[ShippingOrder],[StorageNo],[CodeNo],[EnumId],[AddTime],[OrderTime],[CustodialTime],[ItemAdjustedPrice]) "
                + "VALUES (@p0,@p1,2,@p2,'shoes',1,2.5,@p3,@p4,@p5,@p6,@p7,@p8,NOW(),NOW(),@p9,20)",
                orderId, orderNo, m.Id, stored ? 2 : 1, stored ? 1 : 0, track, m.StorageNo, m.CodeNo, stored ? 1 : 0,
                stored ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : "");
            // MAX picks the highest id with this tracking number, which is the row just inserted.
            return Int("SELECT MAX([OrderGoodsId]) FROM [Symevik_OrderGoods] WHERE [ShippingOrder]=@p0", track);
        }

        /// <summary>
        /// An order as usercenter/addShipp stores it (ModelId 2, PaymentStatus 99 "未处理"), its stored parcel packed into
        /// it and one delivery to an address in 广州.
        /// </summary>
        private static Order NewOrder(int payment = 99, int shipping = 0, DateTime? orderTime = null)
        {
            Order o = new Order();
            o.User = NewMember();
            o.OrderNo = Unique("OA");
            o.Track = Unique("TRK");
            // payment and shipping go into PaymentStatus and ShippingStatus, and orderTime
            // defaults to now. The order is one item of 2.5 kg with goods price 100 in USD on
            // shipping method 1.
            Db.Scalar("INSERT INTO [Symevik_Order] ([OrderNo],[ModelId],[UserId],[UserName],[OrderTime],[StatusId],[PaymentStatus],[ShippingStatus],"
                + "[ShipTo],[Address],[ZipCode],[Tel],[EnumId],[ShippingId],[ShippingName],[RealShippingId],[RealShippingName],[CurrencyCode],"
                + "[CurrencyName],[Quantity],[Weight],[GoodsPrice],[AutoPay],[BuyerName]) VALUES (@p0,2,@p1,@p2,@p3,0,@p4,@p5,'李四',"
                + "'中国 广东 广州 天河路1号','510000','020-1234',1,1,'美国-中国 经济线',1,'美国-中国 经济线','USD','美元',1,2.5,100,0,'张三')",
                o.OrderNo, o.User.Id, o.User.Name, orderTime ?? DateTime.Now, payment, shipping);
            o.OrderId = Int("SELECT [OrderId] FROM [Symevik_Order] WHERE [OrderNo]=@p0", o.OrderNo);
            // The parcel is inserted already stored and is tied to the order by both id and
            // number.
            o.ParcelId = NewParcel(o.User, o.Track, true, o.OrderId, o.OrderNo);
            // DeliveryNo starts empty. The delivery repeats the order's address, its 2.5 kg weight
            // and a 10 by 8 by 6 box. Tests that print set the number themselves.
            Db.Scalar("INSERT INTO [Symevik_Delivery] ([DeliveryNo],[OrderId],[OrderNo],[UserId],[UserName],[ShippingId],[ShippingName],[StatusId],"
                + "[AddTime],[ShipTo],[Country],[Province],[City],[Address],[Zipcode],[Tel],[Weight],[Length],[Width],[Height]) "
                + "VALUES ('',@p0,@p1,@p2,@p3,1,'美国-中国 经济线',0,NOW(),'李四',2,8,11,'天河路1号','510000','020-1234',2.5,10,8,6)",
                o.OrderId, o.OrderNo, o.User.Id, o.User.Name);
            // NewOrder inserts exactly one delivery per order, so this lookup by OrderId finds
            // that one.
            o.DeliveryId = Int("SELECT [DeliveryId] FROM [Symevik_Delivery] WHERE [OrderId]=@p0", o.OrderId);
            return o;
        }

        /// <summary>
        /// Each call gives a new session logged in as admin.
        /// </summary>
        private static Site Admin()
        {
            Site site = new Site();
            site.LoginAdmin();
            return site;
        }

        /// <summary>
        /// ItemType 0 marks order logs; goods-line logs below use ItemType 1. The highest LogId is
        /// the newest entry.
        /// </summary>
        private static string LastOrderLog(int orderId)
        {
            return Str("SELECT [Remark] FROM [Symevik_OrderLog] WHERE [ItemType]=0 AND [ItemId]=@p0 ORDER BY [LogId] DESC LIMIT 1", orderId);
        }

        // ---- 1. order list

        [Fact]
        public void OrderListStandsBehindTheLicenceCheck()
        {
            Site site = Admin();
            // In this setup the list page shows the licence-check message instead of orders.
            site.Get("/manager/order/admin_order.aspx");
            Assert.Contains("未能正确检测到您的授权信息", site.Html);
        }

        // ---- 2. order detail and editing

        [Fact]
        public void OrderDetailShowsTheOrderItsParcelDeliveryAndLog()
        {
            Order o = NewOrder();
            // A creation log entry is written directly so the detail page has one to show.
            Db.Scalar("INSERT INTO [Symevik_OrderLog] ([ActionCode],[ActionTime],[ItemId],[ItemType],[Remark],[UserId],[UserName]) VALUES ('ORDERCREATE',@p0,@p1,0,'订单已提交',@p2,@p3)",
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), o.OrderId, o.User.Id, o.User.Name);
            Site site = Admin();
            site.Get("/manager/order/order_detail.aspx?orderid=" + o.OrderId);
            Assert.Contains(o.OrderNo, site.Html);
            // PaymentStatus 99 is shown as its status text, and the parcel appears under its goods
            // name with the bracketed prefix.
            Assert.Contains("未处理（费用核算中）", site.Html);
            Assert.Contains("[代运]shoes", site.Html);
            Assert.Contains(o.Track, site.Html);
            Assert.Contains("中国 广东 广州 天河路1号", site.Html);
            Assert.Contains("订单已提交", site.Html);
        }

        [Fact]
        public void PackingWeighsTheBoxesSetsThePricesAndLogsIt()
        {
            Order o = NewOrder();
            Site site = Admin();
            site.Get("/manager/order/set_package.aspx?orderid=" + o.OrderId);
            Assert.Contains("id=\"delivery_" + o.DeliveryId + "\"", site.Html);
            // One JSON object per delivery, keyed by DeliveryId, escaped with EscapeDataString
            // before posting.
            string items = Uri.EscapeDataString("[{\"id\":" + o.DeliveryId + ",\"name\":\"clothes\",\"weight\":3.5,\"length\":10,\"width\":8,\"height\":6}]");
            site.PostBack("/manager/order/set_package.aspx?orderid=" + o.OrderId, new Dictionary<string, string> {
                { "itemListtb", items }, { "shippingdpl", "1" }, { "shippingPricetb", "12" }, { "operaterPricetb", "1" }, { "optionPricetb", "0" },
                { "custodialFeetb", "0" }, { "servicePricetb", "0" }, { "addbtn", "打包" } });
            Assert.Contains("订单已打包完成", site.Html);
            Assert.Equal("3.50", Str("SELECT [Weight] FROM [Symevik_Delivery] WHERE [DeliveryId]=@p0", o.DeliveryId));
            Assert.Equal("clothes", Str("SELECT [Remark] FROM [Symevik_Delivery] WHERE [DeliveryId]=@p0", o.DeliveryId));
            // After packing, PaymentStatus is 0 and ShippingStatus 2. Weight 3.50 comes from the
            // box, ActualShippingPrice is 12, and TotalPrice 13 = shipping 12 + operator 1 +
            // option 0 + custodial 0 + service 0.
            Assert.Equal("0|2|3.50|12.00|13.00", Str("SELECT CONCAT([PaymentStatus],'|',[ShippingStatus],'|',[Weight],'|',[ActualShippingPrice],'|',[TotalPrice]) FROM [Symevik_Order] WHERE [OrderId]=@p0", o.OrderId));
            // The log records the new total weight.
            Assert.Contains("称重完成，总重量：3.5", LastOrderLog(o.OrderId));
        }

        [Fact]
        public void PackingRefusesAPaidOrder()
        {
            // PaymentStatus 1 and ShippingStatus 2 make the order count as paid, so the packing
            // page refuses it on GET.
            Order o = NewOrder(1, 2);
            Site site = Admin();
            site.Get("/manager/order/set_package.aspx?orderid=" + o.OrderId);
            Assert.Contains("该订单已完成付款操作，无法执行打包操作", site.Html);
        }

        [Fact]
        public void TrackingEntriesAreAddedByOrderNumberAndFromTheDetailPage()
        {
            Order o = NewOrder();
            Site site = Admin();
            site.Get("/manager/order/edit_orderLog.aspx");
            // A tracking entry added by order number becomes the order's newest log.
            site.PostBack("/manager/order/edit_orderLog.aspx", new Dictionary<string, string> {
                { "orderNotb", o.OrderNo }, { "remarktb", "包裹正在清关。" }, { "addbtn", "添加" } });
            Assert.Contains("订单更踪信息已成功添加", site.Html);
            Assert.Equal("包裹正在清关。", LastOrderLog(o.OrderId));
            // The inline handler replies "1" when given a remark and "0" when the remark is
            // missing.
            Assert.Equal("1", site.Get("/manager/inc/set_orderLog.aspx?ids=" + o.OrderId + "&remark=" + Uri.EscapeDataString("已到达广州")));
            Assert.Equal("已到达广州", LastOrderLog(o.OrderId));
            Assert.Equal("0", site.Get("/manager/inc/set_orderLog.aspx?ids=" + o.OrderId));
        }

        [Fact]
        public void OrderAndDeliveryPickersFindTheOrder()
        {
            Order o = NewOrder();
            Site site = Admin();
            // Each picker must render the call that fills the order or delivery into its caller,
            // keyed by the order number searched for.
            Assert.Contains("selOrder('" + o.OrderNo + "')", site.Get("/manager/inc/admin_selOrder.aspx?keyword=" + o.OrderNo));
            Assert.Contains("selDelivery(" + o.DeliveryId + ",'','" + o.OrderNo + "')", site.Get("/manager/inc/admin_selDelivery.aspx?keyword=" + o.OrderNo));
            Assert.Contains("id=\"deliverNo" + o.DeliveryId + "\"", site.Get("/manager/inc/load_orderDelivery.aspx?orderno=" + o.OrderNo));
        }

        // ---- 3. status changes

        [Fact]
        public void GoodsLineHandlersMoveItThroughItsStatesAndLogEachStep()
        {
            Member m = NewMember();
            string name = Unique("G");
            // A standalone line (OrderId -1, ModelId 3) that is unpaid, so it can be walked
            // through pay, confirm, finish and ship.
            Db.Scalar("INSERT INTO [Symevik_OrderGoods] ([OrderId],[ModelId],[UserId],[GoodsName],[Quantity],[ItemAdjustedPrice],[IsPayed],[AddTime]) VALUES (-1,3,@p0,@p1,2,30,0,NOW())", m.Id, name);
            int id = Int("SELECT [OrderGoodsId] FROM [Symevik_OrderGoods] WHERE [GoodsName]=@p0", name);
            Site site = Admin();
            Assert.Contains("setPay(" + id + ", 1)", site.Get("/manager/order/admin_GrouporderGoods.aspx?name=" + m.Name));
            Assert.Contains("setPay(" + id + ", 1)", site.Get("/manager/order/admin_GrouporderGoods.aspx?goodsname=" + name));
            // The goods-name filter is exact enough that a longer name no longer lists the line.
            Assert.DoesNotContain("setPay(" + id + ", 1)", site.Get("/manager/order/admin_GrouporderGoods.aspx?goodsname=" + name + "x"));

            Assert.Equal("1", site.Get("/manager/order/setpay.ashx?ogid=" + id + "&payid=1"));
            // Marking the line paid also sets IsConfirmed to 99.
            Assert.Equal("1|99", Str("SELECT CONCAT([IsPayed],'|',[IsConfirmed]) FROM [Symevik_OrderGoods] WHERE [OrderGoodsId]=@p0", id));
            // Confirm state 3 is set before finishing, because finishing is refused in other
            // confirm states (see the next test).
            Assert.Equal("1", site.Get("/manager/order/setconfirm.aspx?ogid=" + id + "&confirmid=3"));
            Assert.Equal("1", site.Get("/manager/order/setfinish.aspx?ogid=" + id));
            Assert.Equal("1", Str("SELECT [IsFinished] FROM [Symevik_OrderGoods] WHERE [OrderGoodsId]=@p0", id));
            Assert.Equal("1", site.Get("/manager/order/setShipping.ashx?ogid=" + id + "&shipid=1"));
            Assert.Equal("1", Str("SELECT [IsShipped] FROM [Symevik_OrderGoods] WHERE [OrderGoodsId]=@p0", id));

            List<string> logs = new List<string>();
            // Takes the earliest log of each action code for this line. The expected remarks are
            // listed in the same order as the codes.
            foreach (string code in new[] { "SETCONFIRM", "SETPAY", "SETFINISHED", "SETSHIPPING" })
                logs.Add(Str("SELECT [Remark] FROM [Symevik_OrderLog] WHERE [ItemType]=1 AND [ItemId]=@p0 AND [ActionCode]=@p1 ORDER BY [LogId] LIMIT 1", id, code));
            Assert.Equal(new[] { "确认状态由管理员admin更改为处理中", "支付状态由管理员admin更改为已付款", "确认状态更改为交易完成", "货运状态更改为已发货" }, logs);
        }

        [Fact]
        public void FinishingALineNotAwaitingReceiptIsRefused()
        {
            Member m = NewMember();
            string name = Unique("G");
            // A paid line left at confirm state 99 cannot be finished. setfinish replies "0" and
            // IsFinished stays 0.
            Db.Scalar("INSERT INTO [Symevik_OrderGoods] ([OrderId],[ModelId],[UserId],[GoodsName],[Quantity],[IsPayed],[IsConfirmed],[AddTime]) VALUES (-1,3,@p0,@p1,1,1,99,NOW())", m.Id, name);
            int id = Int("SELECT [OrderGoodsId] FROM [Symevik_OrderGoods] WHERE [GoodsName]=@p0", name);
            Assert.Equal("0", Admin().Get("/manager/order/setfinish.aspx?ogid=" + id));
            Assert.Equal("0", Str("SELECT [IsFinished] FROM [Symevik_OrderGoods] WHERE [OrderGoodsId]=@p0", id));
        }

        [Fact]
        public void ALineHeldByAnotherAdminIsNotChanged()
        {
            Member m = NewMember();
            string name = Unique("G");
            // LastModifier is set to an id other than the logged-in admin's. The pay handler
            // replies "0", the cancel handler replies "-1", and neither field changes.
            Db.Scalar("INSERT INTO [Symevik_OrderGoods] ([OrderId],[ModelId],[UserId],[GoodsName],[Quantity],[IsPayed],[LastModifier],[AddTime]) VALUES (-1,1,@p0,@p1,1,0,999999,NOW())", m.Id, name);
            int id = Int("SELECT [OrderGoodsId] FROM [Symevik_OrderGoods] WHERE [GoodsName]=@p0", name);
            Site site = Admin();
            Assert.Equal("0", site.Get("/manager/order/setpay.ashx?ogid=" + id + "&payid=1"));
            Assert.Equal("-1", site.Get("/manager/order/setcenceled.aspx?ogid=" + id + "&c=1"));
            Assert.Equal("0|0", Str("SELECT CONCAT([IsPayed],'|',[IsCenceled]) FROM [Symevik_OrderGoods] WHERE [OrderGoodsId]=@p0", id));
        }

        [Fact]
        public void CancellingBoughtForGoodsRefundsThemOnce()
        {
            Member m = NewMember();
            string name = Unique("B");
            // A paid purchase of 2 × 30 plus 10 shipping, on a new member's balance.
            Db.Scalar("INSERT INTO [Symevik_OrderGoods] ([OrderId],[ModelId],[UserId],[GoodsName],[Quantity],[ItemAdjustedPrice],[ShippingPrice],[IsPayed],[AddTime]) VALUES (-1,1,@p0,@p1,2,30,10,1,NOW())", m.Id, name);
            int id = Int("SELECT [OrderGoodsId] FROM [Symevik_OrderGoods] WHERE [GoodsName]=@p0", name);
            Site site = Admin();
            Assert.Equal("1", site.Get("/manager/order/setcenceled.aspx?ogid=" + id + "&c=1"));
            // Cancelling a line that is already cancelled replies "0". Confirming the cancellation
            // with c=2 is what refunds it.
            Assert.Equal("0", site.Get("/manager/order/setcenceled.aspx?ogid=" + id + "&c=1"));
            Assert.Equal("1", site.Get("/manager/order/setcenceled.aspx?ogid=" + id + "&c=2"));
            // 70.00 = 2 × 30 + 10. Exactly one account log of 70 shows the refund was made once.
            Assert.Equal("70.00", Str("SELECT [UserMoney] FROM [Symevik_User] WHERE [UserId]=@p0", m.Id));
            Assert.Equal(1, Int("SELECT COUNT(*) FROM [Symevik_AcountLog] WHERE [UserId]=@p0 AND [UserMoney]=70", m.Id));

            // A line the member cancelled (1) is refunded when the back office confirms it (2).
            Db.Scalar("INSERT INTO [Symevik_OrderGoods] ([OrderId],[ModelId],[UserId],[GoodsName],[Quantity],[ItemAdjustedPrice],[ShippingPrice],[IsPayed],[IsCenceled],[AddTime]) VALUES (-1,1,@p0,@p1,1,5,0,1,1,NOW())", m.Id, name + "c");
            int cancelled = Int("SELECT [OrderGoodsId] FROM [Symevik_OrderGoods] WHERE [GoodsName]=@p0", name + "c");
            Assert.Equal("1", site.Get("/manager/order/setcenceled.aspx?ogid=" + cancelled + "&c=2"));
            // The second line adds 1 × 5 + 0 to the 70, giving 75.
            Assert.Equal("75.00", Str("SELECT [UserMoney] FROM [Symevik_User] WHERE [UserId]=@p0", m.Id));
        }

        [Fact]
        public void OrderPaymentAndShippingStatusHandlers()
        {
            // An unpaid order, so the handler can move PaymentStatus from 0 to 1.
            Order o = NewOrder(0, 2);
            Site site = Admin();
            Assert.Equal("1", site.Get("/manager/order/setPaymentStatus.ashx?orderid=" + o.OrderId));
            Assert.Equal("1", Str("SELECT [PaymentStatus] FROM [Symevik_Order] WHERE [OrderId]=@p0", o.OrderId));
            Assert.Contains("由未支付状态更改为已支付", LastOrderLog(o.OrderId));
            Assert.Equal("1", site.Get("/manager/order/setOrderShipping.ashx?orderid=" + o.OrderId + "&st=3"));
            Assert.Equal("3", Str("SELECT [ShippingStatus] FROM [Symevik_Order] WHERE [OrderId]=@p0", o.OrderId));
            Assert.Equal("订单状态更改为部分发货", LastOrderLog(o.OrderId));
            // With no order id the shipping handler replies "0".
            Assert.Equal("0", site.Get("/manager/order/setOrderShipping.ashx"));
        }

        [Fact]
        public void RebatePaysTheRoleShareOfAPaidPurchaseOnce()
        {
            Member m = NewMember();
            // Moves the member into the first role with a positive Rebate, and the rate is read
            // back from that role.
            Db.Scalar("UPDATE [Symevik_User] SET [RoleId]=(SELECT [RoleId] FROM [Symevik_Role] WHERE [Rebate]>0 ORDER BY [RoleId] LIMIT 1) WHERE [UserId]=@p0", m.Id);
            decimal rate = Convert.ToDecimal(Db.Scalar("SELECT [Rebate] FROM [Symevik_Role] WHERE [RoleId]=(SELECT [RoleId] FROM [Symevik_User] WHERE [UserId]=@p0)", m.Id));
            string name = Unique("B");
            Db.Scalar("INSERT INTO [Symevik_OrderGoods] ([OrderId],[ModelId],[UserId],[GoodsName],[Quantity],[ItemAdjustedPrice],[IsPayed],[AddTime]) VALUES (-1,1,@p0,@p1,2,30,1,NOW())", m.Id, name);
            int id = Int("SELECT [OrderGoodsId] FROM [Symevik_OrderGoods] WHERE [GoodsName]=@p0", name);
            Site site = Admin();
            // Without rebate=1 the page only offers the rebate and pays nothing.
            Assert.Contains("现在返利", site.Get("/manager/inc/rebate.aspx?id=" + id + "&cost=20&num=2&s=0"));
            Assert.EndsWith("|success", site.Get("/manager/inc/rebate.aspx?id=" + id + "&cost=20&num=2&s=0&rebate=1"));
            // Paying sets IsDiscount and records the posted cost 20 as CostPrice.
            Assert.Equal("1|20.00", Str("SELECT CONCAT([IsDiscount],'|',[CostPrice]) FROM [Symevik_OrderGoods] WHERE [OrderGoodsId]=@p0", id));
            // The rebate is written as frozen money in an account log with ChangeType 2.
            Assert.Equal(10 * rate, Convert.ToDecimal(Db.Scalar("SELECT [FrozenMoney] FROM [Symevik_AcountLog] WHERE [UserId]=@p0 AND [ChangeType]=2", m.Id)));
            Assert.Equal("已返利", site.Get("/manager/inc/rebate.aspx?id=" + id + "&s=1"));
            // Asked again with the status it was listed with (0), the paid rebate is not paid twice.
            Assert.Equal("已返利", site.Get("/manager/inc/rebate.aspx?id=" + id + "&cost=20&num=2&s=0&rebate=1"));
            // Exactly one ChangeType 2 log shows the repeated request paid nothing.
            Assert.Equal(1, Int("SELECT COUNT(*) FROM [Symevik_AcountLog] WHERE [UserId]=@p0 AND [ChangeType]=2", m.Id));
        }

        [Fact]
        public void GoodsReviewStatusToggles()
        {
            string name = Unique("GS");
            Db.Scalar("INSERT INTO [Symevik_Goods] ([GoodsName],[StatusId]) VALUES (@p0,0)", name);
            int id = Int("SELECT [GoodsId] FROM [Symevik_Goods] WHERE [GoodsName]=@p0", name);
            Site site = Admin();
            // Each reply renders the toggle for the opposite state. After s=99 it offers 0, and
            // after s=0 it offers 99.
            Assert.Contains("SetStatus(" + id + ",0)", site.Get("/manager/inc/setGoodsStatus.aspx?gid=" + id + "&s=99"));
            Assert.Equal("99", Str("SELECT [StatusId] FROM [Symevik_Goods] WHERE [GoodsId]=@p0", id));
            Assert.Contains("SetStatus(" + id + ",99)", site.Get("/manager/inc/setGoodsStatus.aspx?gid=" + id + "&s=0"));
            Assert.Equal("0", Str("SELECT [StatusId] FROM [Symevik_Goods] WHERE [GoodsId]=@p0", id));
        }

        // ---- 4. storage

        [Fact]
        public void QuickStorageReceivesAnAnnouncedParcel()
        {
            Member m = NewMember();
            string track = Unique("TRK");
            // An announced parcel that has not been stored yet, found by its tracking number and
            // the member's StorageNo.
            int id = NewParcel(m, track, false);
            Site site = Admin();
            site.Get("/manager/order/quick_storage.aspx");
            site.PostBack("/manager/order/quick_storage.aspx", new Dictionary<string, string> {
                { "shippingOrdertb", track }, { "storageNotb", m.StorageNo }, { "weighttb", "3.2" }, { "locationtb", "A-1" }, { "addbtn", "入库" } });
            Assert.Contains("运单已成功入库", site.Html);
            // Storing sets IsConfirmed 1, IsPayed 2, the scanned weight and location, and EnumId
            // 1.
            Assert.Equal("1|2|3.20|A-1|1", Str("SELECT CONCAT([IsConfirmed],'|',[IsPayed],'|',[Weight],'|',[Location],'|',[EnumId]) FROM [Symevik_OrderGoods] WHERE [OrderGoodsId]=@p0", id));
            // Storing also fills in a CustodialTime, which NewParcel left empty for an unstored
            // parcel.
            Assert.NotEqual("", Str("SELECT [CustodialTime] FROM [Symevik_OrderGoods] WHERE [OrderGoodsId]=@p0", id));
            Assert.Contains(track, site.Get("/manager/order/admin_storage.aspx?od=" + track));
        }

        [Fact]
        public void QuickStorageOfAnUnannouncedParcelNeedsMatchingCodes()
        {
            Member m = NewMember();
            Member other = NewMember();
            string track = Unique("TRK");
            Site site = Admin();
            site.Get("/manager/order/quick_storage.aspx");
            // A StorageNo from one member with the CodeNo of another matches no member, so nothing
            // is stored for the tracking number.
            site.PostBack("/manager/order/quick_storage.aspx", new Dictionary<string, string> {
                { "shippingOrdertb", track }, { "storageNotb", m.StorageNo }, { "codeNotb", other.CodeNo }, { "addbtn", "入库" } });
            Assert.Contains("未能找到对应的会员信息", site.Html);
            Assert.Equal(0, Int("SELECT COUNT(*) FROM [Symevik_OrderGoods] WHERE [ShippingOrder]=@p0", track));

            site.Get("/manager/order/quick_storage.aspx");
            site.PostBack("/manager/order/quick_storage.aspx", new Dictionary<string, string> {
                { "shippingOrdertb", track }, { "storageNotb", m.StorageNo }, { "codeNotb", m.CodeNo }, { "weighttb", "1" }, { "addbtn", "入库" } });
            Assert.Contains("运单已成功入库", site.Html);
            // With matching codes a new row is created for the member, confirmed, with the
            // tracking number as its goods name.
            Assert.Equal(m.Id + "|1|" + track, Str("SELECT CONCAT([UserId],'|',[IsConfirmed],'|',[GoodsName]) FROM [Symevik_OrderGoods] WHERE [ShippingOrder]=@p0", track));
        }

        [Fact]
        public void StorageEditConfirmsAParcelIntoTheWarehouse()
        {
            Member m = NewMember();
            string track = Unique("TRK");
            int id = NewParcel(m, track, false);
            Site site = Admin();
            site.Get("/manager/order/edit_ordergoods.aspx?type=2&id=" + id);
            Assert.Contains(track, site.Html);
            // statuscb 1 confirms the parcel into the warehouse, with the same IsConfirmed and
            // IsPayed values that quick storage gives.
            site.PostBack("/manager/order/edit_ordergoods.aspx?type=2&id=" + id, new Dictionary<string, string> {
                { "enumIddpl", "1" }, { "shippingNamedpl", "0" }, { "salerdpl", "0" }, { "statuscb", "1" }, { "weighttb", "4" }, { "addbtn", "更新" } });
            Assert.Contains("运单信息更新成功", site.Html);
            Assert.Equal("1|2|4.00|1", Str("SELECT CONCAT([IsConfirmed],'|',[IsPayed],'|',[Weight],'|',[EnumId]) FROM [Symevik_OrderGoods] WHERE [OrderGoodsId]=@p0", id));
        }

        [Fact]
        public void StorageLookupsAnswerByNumber()
        {
            Member m = NewMember();
            string track = Unique("TRK");
            int id = NewParcel(m, track, false);
            Site site = Admin();
            // Hits answer with "id|name", the member's StorageNo, or the parcel as JSON. Every
            // miss answers "-1".
            Assert.Equal(m.Id + "|" + m.Name, site.Get("/manager/inc/check_storageNo.aspx?no=" + m.StorageNo));
            Assert.Equal("-1", site.Get("/manager/inc/check_storageNo.aspx?no=NOSUCH" + m.StorageNo));
            Assert.Equal(m.StorageNo, site.Get("/manager/inc/check_codeNo.aspx?codeno=" + m.CodeNo));
            Assert.Equal("-1", site.Get("/manager/inc/check_codeNo.aspx?codeno=NOSUCH"));
            Assert.Contains("\"OrderGoodsId\":" + id + ",\"UserId\":" + m.Id + ",\"UserName\":\"" + m.Name + "\"", site.Get("/manager/inc/check_shippingNo.aspx?no=" + track));
            Assert.Equal("-1", site.Get("/manager/inc/check_shippingNo.aspx?no=NO" + track));
        }

        // ---- 5. packing and shipping out

        [Fact]
        public void ShippingADeliveryShowsInTheUsersTracking()
        {
            // A paid order packed as ShippingStatus 2, ready to be shipped out.
            Order o = NewOrder(1, 2);
            Site site = Admin();
            site.Get("/manager/order/send_order.aspx?orderid=" + o.OrderId);
            // The send page pre-fills a delivery number in its input, and the test ships with that
            // number.
            string no = Regex.Match(site.Html, "id=\"deliverNo" + o.DeliveryId + "\" value=\"([^\"]+)\"").Groups[1].Value;
            Assert.NotEqual("", no);
            Assert.Equal("1", site.Get("/tools/set_delivery.aspx?did=" + o.DeliveryId + "&number=" + no + "&ship=1&partnerid=0&partnerno="));
            // Shipping the same delivery again replies "-1".
            Assert.Equal("-1", site.Get("/tools/set_delivery.aspx?did=" + o.DeliveryId + "&number=" + no + "&ship=1&partnerid=0&partnerno="));
            Assert.Equal("1", Str("SELECT [ShippingStatus] FROM [Symevik_Order] WHERE [OrderId]=@p0", o.OrderId));
            Assert.Contains("已发货", site.Get("/manager/order/send_order.aspx?orderid=" + o.OrderId));
            // A session that is not logged in can read the order's tracking, which now shows the
            // delivery number and the shipped-out entry.
            string track = new Site().Get("/tools/get_orderTrack.aspx?t=1&orderno=" + o.OrderNo);
            Assert.Contains("运单号：" + no, track);
            Assert.Contains("您的运单已打包出库", track);
        }

        [Fact]
        public void QuickShippingShipsAScannedOrder()
        {
            Order o = NewOrder(1, 2);
            Site site = Admin();
            site.Get("/manager/order/quick_shipping.aspx");
            site.PostBack("/manager/order/quick_shipping.aspx", new Dictionary<string, string> { { "orderNotb", o.OrderNo }, { "addbtn", "出库" } });
            Assert.Contains("订单已成功出库", site.Html);
            Assert.Contains("location.href='quick_shipping.aspx'", site.Html); // back to the scan form (needs the page's ScriptManager under Mono)
            // Shipping out marks both the order and its goods line as shipped.
            Assert.Equal("1|1", Str("SELECT CONCAT(o.[ShippingStatus],'|',g.[IsShipped]) FROM [Symevik_Order] o JOIN [Symevik_OrderGoods] g ON g.[OrderId]=o.[OrderId] WHERE o.[OrderId]=@p0", o.OrderId));
            Assert.Contains("确认发货（出库）", LastOrderLog(o.OrderId));

            site.Get("/manager/order/quick_shipping.aspx");
            // A number that matches no order is refused.
            site.PostBack("/manager/order/quick_shipping.aspx", new Dictionary<string, string> { { "orderNotb", "NO" + o.OrderNo }, { "addbtn", "出库" } });
            Assert.Contains("订单信息不存在", site.Html);
        }

        [Fact]
        public void BatchShippingShipsOnlyThePaidOrdersOfTheDays()
        {
            // Rand.Next(40) gives years 1950 to 1989, so no other order is likely to fall on that
            // day. Limiting the day to 28 keeps every month valid.
            DateTime day = new DateTime(1950 + Rand.Next(40), 1 + Rand.Next(12), 1 + Rand.Next(28), 10, 0, 0);
            Order paid = NewOrder(1, 2, day);
            // The unpaid order is an hour later on the same day, so only payStatuscb separates the
            // two orders.
            Order unpaid = NewOrder(0, 2, day.AddHours(1));
            Site site = Admin();
            site.Get("/manager/order/order_batch_shipping.aspx");
            site.PostBack("/manager/order/order_batch_shipping.aspx", new Dictionary<string, string> {
                { "starttb", day.ToString("yyyy-MM-dd") }, { "endtb", day.ToString("yyyy-MM-dd") }, { "payStatuscb", "1" }, { "addbtn", "批量发货" } });
            Assert.Contains("订单已成功出库", site.Html);
            Assert.Equal("1", Str("SELECT [ShippingStatus] FROM [Symevik_Order] WHERE [OrderId]=@p0", paid.OrderId));
            Assert.Equal("2", Str("SELECT [ShippingStatus] FROM [Symevik_Order] WHERE [OrderId]=@p0", unpaid.OrderId));
        }

        [Fact]
        public void PickUpRequestIsAddedAndMarkedDone()
        {
            Member m = NewMember();
            Site site = Admin();
            site.Get("/manager/order/edit_packages.aspx");
            // The pick-up request is looked up afterwards by the member's UserId, since this
            // member has no other packages.
            site.PostBack("/manager/order/edit_packages.aspx", new Dictionary<string, string> {
                { "userNametb", m.Name }, { "addresstb", "人民路1号" }, { "realnametb", "王五" }, { "teltb", "123" }, { "addbtn", "添加" } });
            Assert.Contains("包裹添加成功", site.Html);
            int id = Int("SELECT [PackageId] FROM [Symevik_Packages] WHERE [UserId]=@p0", m.Id);
            site.Get("/manager/order/edit_packages.aspx?id=" + id);
            Assert.Contains("人民路1号", site.Html);
            // Posting only statusIdcb keeps the other fields, as the check of RealName afterwards
            // shows.
            site.PostBack("/manager/order/edit_packages.aspx?id=" + id, new Dictionary<string, string> { { "statusIdcb", "1" }, { "addbtn", "更新" } });
            Assert.Contains("包裹更新成功", site.Html);
            Assert.Equal("1|王五", Str("SELECT CONCAT([StatusId],'|',[RealName]) FROM [Symevik_Packages] WHERE [PackageId]=@p0", id));
        }

        // ---- 6. printing

        [Fact]
        public void WaybillPrintsFillTheTemplateAndWriteBothBarCodes()
        {
            // A paid and shipped order whose delivery gets a unique number and StatusId 1, so both
            // print pages list it.
            Order o = NewOrder(1, 1);
            string no = Unique("DN");
            Db.Scalar("UPDATE [Symevik_Delivery] SET [DeliveryNo]=@p0,[StatusId]=1 WHERE [DeliveryId]=@p1", no, o.DeliveryId);
            string images = Path.Combine(Site.RepoRoot, "src", "upfiles", "images");
            Site site = Admin();
            try
            {
                foreach (string page in new[] { "print_order.aspx?id=" + o.OrderId + "&did=" + o.DeliveryId, "print_orders.aspx?ids=" + o.OrderId })
                {
                    site.Get("/manager/order/" + page);
                    Assert.Contains("订单号</th><td>" + o.OrderNo, site.Html);
                    Assert.Contains("运单号</th><td>" + no, site.Html);
                    Assert.Contains("中国 广东 广州 天河路1号", site.Html);
                    // Both bar codes must be drawn as images named after the delivery number, one
                    // with the 128- prefix and one without.
                    Assert.Contains("<img src=\"/upfiles/images/128-" + no + ".jpg\"", site.Html);
                    Assert.Contains("<img src=\"/upfiles/images/" + no + ".jpg\"", site.Html);
                    // No template placeholder may be left unfilled.
                    Assert.DoesNotContain("{$delivery", site.Html);
                    foreach (string file in new[] { "128-" + no + ".jpg", no + ".jpg" })
                        Assert.Equal(new byte[] { 0xFF, 0xD8 }, site.GetBytes("/upfiles/images/" + file).Take(2).ToArray());
                    // Deleting the images after each page makes the second page draw its own
                    // copies instead of relying on the first page's files.
                    File.Delete(Path.Combine(images, "128-" + no + ".jpg"));
                    File.Delete(Path.Combine(images, no + ".jpg"));
                }
                Assert.Equal("1", Str("SELECT [PrintStatus] FROM [Symevik_Order] WHERE [OrderId]=@p0", o.OrderId));
            }
            finally
            {
                // The finally block removes the images when an assertion fails partway.
                // File.Delete does not throw when the file is already gone.
                File.Delete(Path.Combine(images, "128-" + no + ".jpg"));
                File.Delete(Path.Combine(images, no + ".jpg"));
            }
        }

        [Fact]
        public void PickingAndStorageSheetsListTheOrderAndTheParcels()
        {
            Order o = NewOrder();
            Site site = Admin();
            site.Get("/manager/order/print_picking.aspx?ids=" + o.OrderId);
            Assert.Contains(o.OrderNo, site.Html);
            Assert.Contains(o.Track, site.Html);
            // On the picking sheet, country, province and city are joined with no spaces before
            // the street.
            Assert.Contains("中国广东广州 天河路1号", site.Html);
            site.Get("/manager/order/print_oginfo.aspx?ids=" + o.ParcelId);
            Assert.Contains(o.Track, site.Html);
            Assert.Contains(o.User.StorageNo, site.Html);
        }

        /// <summary>Reads the bars of one pixel row of a bar code image (1 px per module) as "1" (bar) and "0" (space).</summary>
        private static string Modules(object image)
        {
            Type t = image.GetType();
            int width = (int)t.GetProperty("Width").GetValue(image, null);
            MethodInfo getPixel = t.GetMethod("GetPixel");
            char[] row = new char[width];
            for (int x = 0; x < width; x++)
            {
                object color = getPixel.Invoke(image, new object[] { x, 5 });
                row[x] = (byte)color.GetType().GetProperty("R").GetValue(color, null) < 128 ? '1' : '0';
            }
            return new string(row).Trim('0');
        }

        [Fact]
        public void BarCodesDrawTheStandardCode128AndCode93Symbols()
        {
            // Code 128 B "A": start B, 'A' (33), check (104 + 33) % 103 = 34, stop.
            Type code128 = typeof(Symevik.Core.Code128);
            object encoder = Activator.CreateInstance(code128);
            // The encoding set is the nested Encode enum, parsed by name.
            object setB = System.Enum.Parse(code128.GetNestedType("Encode"), "Code128B");
            object image128 = code128.GetMethod("GetCodeImage").Invoke(encoder, new[] { "A", setB });
            // Each Code 128 symbol is 11 modules wide and the stop symbol 13, so the expected
            // string is four symbols long.
            Assert.Equal("11010010000" + "10100011000" + "10001011000" + "1100011101011", Modules(image128));

            // Code 93 "TEST93": start, T E S T 9 3, check C '+' (41), check K '6', stop, closing bar.
            object image93 = typeof(Symevik.Core.Code93).GetMethod("TiaomaImage").Invoke(null, new object[] { "TEST93", 100d, 80d });
            // Each Code 93 symbol is 9 modules wide, and the single trailing 1 is the closing bar.
            Assert.Equal("101011110" + "110100110" + "110010010" + "110101100" + "110100110" + "100001010" + "101000010"
                + "101110110" + "100100010" + "101011110" + "1", Modules(image93));
        }

        // ---- 7. group buys, appraisals, services, ID cards

        [Fact]
        public void AppraisalIsAnsweredAndDeleted()
        {
            Order o = NewOrder();
            string title = Unique("AP");
            // An appraisal on the order (ItemType 1) with Appraise 2 and StatusId 0.
            Db.Scalar("INSERT INTO [Symevik_Appraise] ([ItemId],[ItemType],[UserId],[UserName],[Title],[Message],[Appraise],[AddTime],[StatusId]) VALUES (@p0,1,@p1,@p2,@p3,'很好',2,@p4,0)",
                o.OrderId, o.User.Id, o.User.Name, title, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            int id = Int("SELECT [AppraiseId] FROM [Symevik_Appraise] WHERE [Title]=@p0", title);
            Site site = Admin();
            site.Get("/manager/order/admin_appraise.aspx?id=" + o.OrderId);
            Assert.Contains(title, site.Html);
            // The list renders the Appraise value 2 as its label text.
            Assert.Contains("好评", site.Html);
            site.Get("/manager/order/edit_appraise.aspx?id=" + id);
            site.PostBack("/manager/order/edit_appraise.aspx?id=" + id, new Dictionary<string, string> { { "rmsgtb", "谢谢" }, { "statuscb", "99" }, { "addbtn", "回复" } });
            Assert.Contains("订单评论已成功回复", site.Html);
            // A reply stores the seller's message and the posted status 99.
            Assert.Equal("谢谢|99", Str("SELECT CONCAT([SalerMessage],'|',[StatusId]) FROM [Symevik_Appraise] WHERE [AppraiseId]=@p0", id));
            site.Get("/manager/order/admin_appraise.aspx?id=" + o.OrderId);
            // The row checkbox's posted name is read from the page with NameOf, then the row is
            // deleted with the delete button.
            site.PostBack("/manager/order/admin_appraise.aspx?id=" + o.OrderId, new Dictionary<string, string> { { site.NameOf("CheckBox1"), "on" }, { "delbtn", "删除选中" } });
            Assert.Equal(0, Int("SELECT COUNT(*) FROM [Symevik_Appraise] WHERE [AppraiseId]=@p0", id));
        }

        /// <summary>The member's request, as usercenter/addService stores it, of the seeded service of that name on a parcel; returns its id.</summary>
        private static int ServiceRequest(Member m, int parcel, string track, string service)
        {
            string record = Unique("RS");
            Db.Scalar("INSERT INTO [Symevik_OrderService] ([RecordNo],[UserId],[ItemId],[ItemType],[Module],[ShippingOrder],[HouseId],[HouseName],[ServiceId],[ServiceName],[ServicePrice],[Description],[StatusId],[AddTime]) "
                + "VALUES (@p0,@p1,@p2,2,'service',@p3,1,'美国洛杉矶仓',(SELECT [ServiceId] FROM [Symevik_Service] WHERE [ServiceName]=@p4),@p4,5,'请处理',0,NOW())", record, m.Id, parcel, track, service);
            return Int("SELECT [RecordId] FROM [Symevik_OrderService] WHERE [RecordNo]=@p0", record);
        }

        [Fact]
        public void ApprovedReturnServiceCancelsTheParcel()
        {
            Member m = NewMember();
            string track = Unique("TRK");
            int parcel = NewParcel(m, track, true);
            int id = ServiceRequest(m, parcel, track, "退货");
            Site site = Admin();
            site.Get("/manager/order/edit_orderservice.aspx?id=" + id);
            Assert.Contains(track, site.Html);
            // Processing without a description is refused, and nothing is stored.
            site.PostBack("/manager/order/edit_orderservice.aspx?id=" + id, new Dictionary<string, string> { { "refundcb", "1" }, { "addbtn", "处理" } });
            Assert.Contains("请填写处理说明", site.Html);
            site.PostBack("/manager/order/edit_orderservice.aspx?id=" + id, new Dictionary<string, string> { { "descriptiontb", "已退回卖家" }, { "refundcb", "1" }, { "addbtn", "处理" } });
            Assert.Contains("增值服务更新成功", site.Html);
            // A processed return stores its description in Attach and sets StatusId 1.
            Assert.Equal("1|已退回卖家", Str("SELECT CONCAT([StatusId],'|',[Attach]) FROM [Symevik_OrderService] WHERE [RecordId]=@p0", id));
            // Approving the return cancels the parcel: IsCenceled 1, IsConfirmed 0, IsFinished 1.
            Assert.Equal("1|0|1", Str("SELECT CONCAT([IsCenceled],'|',[IsConfirmed],'|',[IsFinished]) FROM [Symevik_OrderGoods] WHERE [OrderGoodsId]=@p0", parcel));
        }

        [Fact]
        public void PhotoServiceIsProcessedAsPhotosAndKeepsTheParcel()
        {
            Member m = NewMember();
            string track = Unique("TRK");
            int parcel = NewParcel(m, track, true);
            int id = ServiceRequest(m, parcel, track, "验货拍照");
            Site site = Admin();
            // The page for this service offers sample photos in place of a text answer.
            Assert.Contains("样照", site.Get("/manager/order/edit_orderservice.aspx?id=" + id));
            // Photo paths are posted as one |-separated value, and that value is stored as Attach.
            site.PostBack("/manager/order/edit_orderservice.aspx?id=" + id, new Dictionary<string, string> { { "attListtb", "/upfiles/service/a.jpg|/upfiles/service/b.jpg" }, { "addbtn", "处理" } });
            Assert.Contains("增值服务更新成功", site.Html);
            Assert.Equal("1|/upfiles/service/a.jpg|/upfiles/service/b.jpg", Str("SELECT CONCAT([StatusId],'|',[Attach]) FROM [Symevik_OrderService] WHERE [RecordId]=@p0", id));
            // Unlike a return, processing photos leaves the parcel uncancelled.
            Assert.Equal("0", Str("SELECT [IsCenceled] FROM [Symevik_OrderGoods] WHERE [OrderGoodsId]=@p0", parcel));
        }

        [Fact]
        public void ServiceAndPickUpRequestsAreListedWithTheirEditPages()
        {
            Member m = NewMember();
            string record = Unique("RS"), name = Unique("PK");
            Db.Scalar("INSERT INTO [Symevik_OrderService] ([RecordNo],[UserId],[ServiceId],[ServiceName],[AddTime]) VALUES (@p0,@p1,13,'退货',NOW())", record, m.Id);
            Db.Scalar("INSERT INTO [Symevik_Packages] ([UserId],[RealName],[Address],[Numbers],[AddTime]) VALUES (@p0,@p1,'天河路1号',2,NOW())", m.Id, name);
            int id = Int("SELECT [RecordId] FROM [Symevik_OrderService] WHERE [RecordNo]=@p0", record);
            int package = Int("SELECT [PackageId] FROM [Symevik_Packages] WHERE [RealName]=@p0", name);
            Site site = Admin();
            // An id that matches no record (0 or int.MaxValue) shows the list, with an edit link
            // for each request.
            site.Get("/manager/order/edit_orderservice.aspx?id=0");
            Assert.Contains("edit_orderservice.aspx?id=" + id + "\"", site.Html);
            Assert.Contains(record, site.Html);
            site.Get("/manager/order/edit_packages.aspx?id=" + int.MaxValue);
            Assert.Contains("edit_packages.aspx?id=" + package + "\"", site.Html);
            Assert.Contains(name, site.Html);
        }

        [Fact]
        public void GroupBuyGoodsRebateIsOfferedThenPaidOnce()
        {
            Member m = NewMember();
            // RoleId 4 is the role under which this group-buy line earns a rebate.
            Db.Scalar("UPDATE [Symevik_User] SET [RoleId]=4 WHERE [UserId]=@p0", m.Id);
            Db.Scalar("INSERT INTO [Symevik_OrderGoods] ([OrderId],[ModelId],[UserId],[GoodsName],[Quantity],[ListPrice],[ItemAdjustedPrice],[IsPayed],[AddTime]) VALUES (-1,3,@p0,'团购',2,100,100,1,NOW())", m.Id);
            int id = Int("SELECT MAX([OrderGoodsId]) FROM [Symevik_OrderGoods] WHERE [UserId]=@p0", m.Id);
            Site site = Admin();
            // The list's rebate call carries the quantity and the IsDiscount state, 0 before
            // paying and 1 after.
            Assert.Contains("checkRebate(" + id + ", 2, 0)", site.Get("/manager/order/admin_GrouporderGoods.aspx"));
            string ask = "/manager/inc/rebate.aspx?id=" + id + "&cost=80&num=2&s=0";
            Assert.Contains("onclick=\"rebate()\"", site.Get(ask));
            Assert.EndsWith("|success", site.Get(ask + "&rebate=1"));
            Assert.Equal("1|80.00", Str("SELECT CONCAT([IsDiscount],'|',[CostPrice]) FROM [Symevik_OrderGoods] WHERE [OrderGoodsId]=@p0", id));
            // SUM over all of the member's account logs is 1, so the rebate was paid once.
            Assert.Equal(1m, Convert.ToDecimal(Db.Scalar("SELECT SUM([FrozenMoney]) FROM [Symevik_AcountLog] WHERE [UserId]=@p0", m.Id)));
            Assert.Contains("checkRebate(" + id + ", 2, 1)", site.Get("/manager/order/admin_GrouporderGoods.aspx"));
            // Once IsDiscount is set, s=1 only reports that the rebate is already paid.
            Assert.Equal("已返利", site.Get("/manager/inc/rebate.aspx?id=" + id + "&cost=80&num=2&s=1"));
        }

        [Fact]
        public void IdCardImagesOfADeliveryAreZipped()
        {
            Order o = NewOrder();
            string no = Unique("DN");
            string folder = Path.Combine(Site.RepoRoot, "src", "upfiles", "idcard");
            Directory.CreateDirectory(folder);
            string front = no + "_a.jpg", back = no + "_b.jpg";
            // The fake images are only three bytes with a JPEG start, enough to be zipped.
            File.WriteAllBytes(Path.Combine(folder, front), new byte[] { 0xFF, 0xD8, 1 });
            File.WriteAllBytes(Path.Combine(folder, back), new byte[] { 0xFF, 0xD8, 2 });
            try
            {
                Db.Scalar("UPDATE [Symevik_Delivery] SET [DeliveryNo]=@p0,[IdCard]='110101199001011234',[IdPositive]=@p1,[IdObverse]=@p2 WHERE [DeliveryId]=@p3",
                    no, "/upfiles/idcard/" + front, "/upfiles/idcard/" + back, o.DeliveryId);
                Site site = Admin();
                // ZIP entry names are stored uncompressed, so decoding the bytes as ASCII is
                // enough to search them. Every ZIP starts with "PK".
                string zip = System.Text.Encoding.ASCII.GetString(site.GetBytes("/manager/order/get_idcard.aspx?ids=" + no));
                Assert.StartsWith("PK", zip);
                Assert.Contains(front, zip);
                // Entries are named by file name only, without the upfiles path.
                Assert.DoesNotContain("upfiles", zip);
                zip = System.Text.Encoding.ASCII.GetString(site.GetBytes("/manager/order/get_idcard.aspx?type=1&ids=" + o.OrderId));
                // With type=1 the ids are order ids, and entries sit in a folder named after the
                // delivery number.
                Assert.Contains(no + "/" + back, zip);
            }
            finally
            {
                // The finally block removes the fake files even when an assertion fails.
                File.Delete(Path.Combine(folder, front));
                File.Delete(Path.Combine(folder, back));
            }
        }

        // ---- 8. receipt import

        [Fact]
        public async System.Threading.Tasks.Task ReceiptImportStoresTheSheetsRowsAndRefusesOtherFiles()
        {
            Member m = NewMember();
            string added = Unique("IMP"), known = Unique("IMP");
            // known is an announced, unstored parcel that the import must update. added has no row
            // yet.
            int parcel = NewParcel(m, known, false);
            Site site = Admin();
            string upfiles = Path.Combine(Site.RepoRoot, "src", "upfiles");
            // One second of slack so that uploads written right at the start still count as this
            // test's files.
            DateTime start = DateTime.Now.AddSeconds(-1);
            // HttpClient shares the Site's cookies, so the multipart post runs in the admin
            // session.
            using (HttpClient http = new HttpClient(new HttpClientHandler { CookieContainer = site.Cookies }))
            {
                foreach (string file in new[] { "list.txt", "list.xls" })
                {
                    site.Get("/manager/order/impor_receipt.aspx");
                    MultipartFormDataContent form = new MultipartFormDataContent();
                    // Hidden form fields are copied from a fresh GET for each post, with HTML
                    // entities decoded back to their values.
                    foreach (Match m2 in Regex.Matches(site.Html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                        form.Add(new StringContent(WebUtility.HtmlDecode(m2.Groups[2].Value)), m2.Groups[1].Value);
                    form.Add(new StringContent("导入"), "addbtn");
                    // The same spreadsheet bytes are posted as list.txt and as list.xls. Only the
                    // .xls name is accepted.
                    form.Add(new ByteArrayContent(Site.Xls(new object[] { "运单", "客户编号", "重量", "国内目的地", "仓库" },
                        new object[] { added, m.StorageNo, 2.5, "美国", "美国洛杉矶仓" }, new object[] { known, m.StorageNo, 3.0, "美国", "美国洛杉矶仓" })), "fileUp", file);
                    HttpResponseMessage r = await http.PostAsync(Site.Root + "/manager/order/impor_receipt.aspx", form);
                    string html = await r.Content.ReadAsStringAsync();
                    Assert.Contains(file == "list.txt" ? "指定的文件不是正确的excel文件类型" : "导入成功", html);
                }
            }
            // Removes the uploads this run saved under src/upfiles.
            foreach (string f in Directory.GetFiles(upfiles, "*.xls"))
                if (File.GetLastWriteTime(f) >= start)
                    File.Delete(f);
            // The new tracking number becomes a stored row for the member, matched through its
            // StorageNo.
            Assert.Equal(2.5m, Convert.ToDecimal(Db.Scalar("SELECT [Weight] FROM [Symevik_OrderGoods] WHERE [ShippingOrder]=@p0 AND [UserId]=@p1 AND [EnumId]=1 AND [IsConfirmed]=1", added, m.Id)));
            Assert.Equal("3.00|1", Str("SELECT CONCAT([Weight],'|',[IsConfirmed]) FROM [Symevik_OrderGoods] WHERE [ShippingOrder]=@p0", known));
            // The highest id is still the original parcel, so the import updated it rather than
            // adding a second row.
            Assert.Equal(parcel, Int("SELECT MAX([OrderGoodsId]) FROM [Symevik_OrderGoods] WHERE [ShippingOrder]=@p0", known));
        }
    }
}
