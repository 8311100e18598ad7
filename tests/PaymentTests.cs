/*
 * Exercises the user centre's money pages with a new signed-in user per test. Each test seeds
 * orders, currencies, coupons, cards and records directly with SQL, then drives the pages by
 * loading them and posting their forms back. Results are checked both in the HTML and in the
 * tables: balance and points, the pay flags of orders and order lines, and account log rows whose
 * change type marks the kind of record. NewOrder gives each order a currency of its own, so the
 * yuan due is TotalPrice divided by that rate, and Config reads general.config so the point limits
 * the pages use can be predicted.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace Symevik.Tests
{
    /// <summary>
    /// The user centre's money pages: paying an order, offline top-up, prepaid and credit cards, coupons, points,
    /// account records, asks and complaints, consultations and reviews.
    /// </summary>
    public class PaymentTests
    {
        /// <summary>
        /// Prefix of the posted names of the controls in the page's MainHolder area; each field key
        /// below is this prefix plus the control id.
        /// </summary>
        private const string Main = "ctl00$MainHolder$";

        /// <summary>A new signed-in user; returns its id.</summary>
        private static int SignedIn(Site site, out string name)
        {
            // The name is returned through out for tests that store it on orders or look for it in
            // pages.
            name = site.NewUser("pay");
            site.LoginUser(name);
            return Convert.ToInt32(Db.Scalar("SELECT [UserId] FROM [Symevik_User] WHERE [UserName]=@p0", name));
        }

        private static decimal Money(int userId)
        {
            return Convert.ToDecimal(Db.Scalar("SELECT [UserMoney] FROM [Symevik_User] WHERE [UserId]=@p0", userId));
        }

        private static int Points(int userId)
        {
            return Convert.ToInt32(Db.Scalar("SELECT [PayPoints] FROM [Symevik_User] WHERE [UserId]=@p0", userId));
        }

        /// <summary>
        /// Parses the element's text with the invariant culture, so "0.5" reads as a half whatever
        /// the machine's culture is.
        /// </summary>
        private static decimal Config(string element)
        {
            XDocument doc = XDocument.Load(System.IO.Path.Combine(Site.RepoRoot, "src/config/general.config"));
            return decimal.Parse(doc.Root.Element(element).Value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// An unpaid order of the user in a currency of its own (1 unit = 1/rate yuan), shipped by the seeded shipping
        /// method 1, with one order line; returns the order id.
        /// </summary>
        private static int NewOrder(int userId, string userName, decimal rate, decimal total, decimal shipping)
        {
            // A 10-hex-digit tag makes the currency name, its code and the order number unique, so
            // the order can be found again by its number.
            string tag = Guid.NewGuid().ToString("N").Substring(0, 10);
            Db.Scalar("INSERT INTO [Symevik_Currency] ([Name],[Code],[Symbol],[ExchangeRate]) VALUES (@p0,@p1,'$',@p2)", "C" + tag, "C" + tag, rate);
            // TotalPrice and ActualShippingPrice are in the new currency. With rate 0.3 and total
            // 10, the yuan due is 10 / 0.3 = 33.33. Shipping method 1 is always used.
            Db.Scalar("INSERT INTO [Symevik_Order] ([OrderNo],[UserId],[UserName],[OrderTime],[ShippingId],[CurrencyCode],[CurrencyName],"
                + "[ActualShippingPrice],[TotalPrice]) VALUES (@p0,@p1,@p2,NOW(),1,@p3,@p3,@p4,@p5)", "P" + tag, userId, userName, "C" + tag, shipping, total);
            int orderId = Convert.ToInt32(Db.Scalar("SELECT [OrderId] FROM [Symevik_Order] WHERE [OrderNo]=@p0", "P" + tag));
            // One unpaid order line, which a successful payment is expected to mark IsPayed 1.
            Db.Scalar("INSERT INTO [Symevik_OrderGoods] ([OrderId],[OrderNo],[UserId],[GoodsName],[IsPayed]) VALUES (@p0,@p1,@p2,'parcel',0)", orderId, "P" + tag, userId);
            return orderId;
        }

        /// <summary>A coupon kind of the given value and one issued coupon of it owned by ownerId; returns its SN.</summary>
        private static string NewCoupon(int ownerId, decimal value, int status, int daysLeft, int usedBy = 0)
        {
            // Each call also creates its own coupon kind, named after the SN, so the kind's id can
            // be read back by that name.
            string sn = "SN" + Guid.NewGuid().ToString("N").Substring(0, 14);
            Db.Scalar("INSERT INTO [Symevik_Coupon] ([CouponName],[CouponValue],[StatusId]) VALUES (@p0,@p1,1)", "券" + sn, value);
            object couponId = Db.Scalar("SELECT [CouponId] FROM [Symevik_Coupon] WHERE [CouponName]=@p0", "券" + sn);
            // The expiry is daysLeft days from now, so a negative value gives a coupon that has
            // already expired. UserId and LastUse record a use only when usedBy is above 0;
            // otherwise they are 0 and empty. status is stored as given: the tests use 99 for
            // issued and unused, 1 for used, and 0 in the expired and stale cases.
            Db.Scalar("INSERT INTO [Symevik_UserCoupon] ([SN],[CouponId],[OwnerId],[UserId],[CreateTime],[ExpireTime],[LastUse],[StatusId]) "
                + "VALUES (@p0,@p1,@p2,@p3,NOW(),DATE_ADD(NOW(),INTERVAL @p4 DAY),@p5,@p6)",
                sn, couponId, ownerId, usedBy, daysLeft, usedBy > 0 ? "2020-01-01 10:00:00" : "", status);
            return sn;
        }

        private static string PayOrder(Site site, int orderId, string couponSN = "", string points = "0")
        {
            // Loads the pay page first so that its form is what gets posted back. An empty
            // couponSN and "0" points mean the order is paid from the balance alone.
            string path = "/usercenter/pay_order.aspx?order=" + orderId;
            site.Get(path);
            return site.PostBack(path, new Dictionary<string, string> {
                { Main + "couponSNtb", couponSN }, { Main + "paypointstb", points }, { Main + "paybtn", "确认支付" } });
        }

        [Fact]
        public void PayOrderFromTheBalance()
        {
            Site site = new Site();
            string name;
            int uid = SignedIn(site, out name);
            Db.Scalar("UPDATE [Symevik_User] SET [UserMoney]=100 WHERE [UserId]=@p0", uid);
            // Rate 0.3 and total 10: 10 / 0.3 = 33.333..., shown and charged as 33.33.
            int orderId = NewOrder(uid, name, 0.3m, 10m, 10m);

            string form = site.Get("/usercenter/pay_order.aspx?order=" + orderId);
            Assert.Contains("33.33", form);
            PayOrder(site, orderId);

            Assert.Contains("订单支付成功", site.Html);
            // 100 - 33.33 = 66.67.
            Assert.Equal(66.67m, Money(uid));
            Assert.Equal(1, Convert.ToInt32(Db.Scalar("SELECT [PaymentStatus] FROM [Symevik_Order] WHERE [OrderId]=@p0", orderId)));
            Assert.Equal(1, Convert.ToInt32(Db.Scalar("SELECT [IsPayed] FROM [Symevik_OrderGoods] WHERE [OrderId]=@p0", orderId)));
            // The payment is logged as a PAY row of change type 3 for -33.33 against the order id,
            // and as an ORDERPAY row in the order log with item type 0.
            Assert.Equal(-33.33m, Convert.ToDecimal(Db.Scalar("SELECT [UserMoney] FROM [Symevik_AcountLog] WHERE [UserId]=@p0 AND [ActionCode]='PAY' AND [ChangeType]=3 AND [ItemId]=@p1", uid, orderId)));
            Assert.Equal("ORDERPAY", Db.Scalar("SELECT [ActionCode] FROM [Symevik_OrderLog] WHERE [ItemId]=@p0 AND [ItemType]=0", orderId));
            // A paid order is not offered again, and its form sent again from a page opened before takes nothing more.
            site.Get("/usercenter/pay_order.aspx?order=" + orderId);
            Assert.DoesNotContain("pay_order.aspx", site.Location.ToString());
            // Puts the page loaded before payment back as the current HTML, so the postback
            // resends that old form, and the balance must stay at 66.67.
            site.Html = form;
            site.PostBack("/usercenter/pay_order.aspx?order=" + orderId, new Dictionary<string, string> { { Main + "paybtn", "确认支付" } });
            Assert.Equal(66.67m, Money(uid));
        }

        [Fact]
        public void BankTransferOfAnOrderAndOrdersNotFoundLeadToTheOrderList()
        {
            Site site = new Site();
            string name;
            int uid = SignedIn(site, out name);
            // Rate 1, because this test checks only the order's status.
            int orderId = NewOrder(uid, name, 1m, 10m, 10m);
            string path = "/usercenter/pay.aspx?orderid=" + orderId;
            site.Get(path);
            site.PostBack(path, new Dictionary<string, string> {
                { Main + "paytypeListcb", Db.Scalar("SELECT [PaymentId] FROM [Symevik_Payment] WHERE [Gateway]='bank'").ToString() }, { Main + "paybtn", "确认支付" } });
            Assert.Equal("/usercenter/myOrder.aspx", site.Location.AbsolutePath);
            Assert.Equal(System.Net.HttpStatusCode.OK, site.Status);
            Assert.Equal(99, Convert.ToInt32(Db.Scalar("SELECT [PaymentStatus] FROM [Symevik_Order] WHERE [OrderId]=@p0", orderId)));

            foreach (string page in new[] { "/usercenter/pay.aspx?orderid=", "/usercenter/confirmOrder.aspx?id=" })
            {
                // int.MaxValue is an id no seeded order has. Both pages must send the user to the
                // order list with status 200.
                site.Get(page + int.MaxValue);
                Assert.Equal("/usercenter/myOrder.aspx", site.Location.AbsolutePath);
                Assert.Equal(System.Net.HttpStatusCode.OK, site.Status);
            }
        }

        [Fact]
        public void NotEnoughBalanceIsRefused()
        {
            Site site = new Site();
            string name;
            int uid = SignedIn(site, out name);
            // 33.32 is one cent below the 33.33 this order costs, the smallest shortfall there is.
            Db.Scalar("UPDATE [Symevik_User] SET [UserMoney]=33.32 WHERE [UserId]=@p0", uid);
            int orderId = NewOrder(uid, name, 0.3m, 10m, 10m);

            PayOrder(site, orderId);

            Assert.Contains("余额不足", site.Html);
            Assert.Equal(33.32m, Money(uid));
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("SELECT [PaymentStatus] FROM [Symevik_Order] WHERE [OrderId]=@p0", orderId)));
            // A refused payment writes no PAY log row at all.
            Assert.Null(Db.Scalar("SELECT [LogId] FROM [Symevik_AcountLog] WHERE [UserId]=@p0 AND [ActionCode]='PAY'", uid));
        }

        [Fact]
        public void PayOrderWithACouponOnceOnly()
        {
            Site site = new Site();
            string name;
            int uid = SignedIn(site, out name);
            // The coupon belongs to a different new user, yet after the payment it is recorded
            // against the payer.
            int owner = Convert.ToInt32(Db.Scalar("SELECT [UserId] FROM [Symevik_User] WHERE [UserName]=@p0", new Site().NewUser("own")));
            // A coupon worth 50 against the 33.33 due covers the whole order, so the payer's empty
            // balance is enough.
            string sn = NewCoupon(owner, 50m, 99, 30);
            int first = NewOrder(uid, name, 0.3m, 10m, 10m);
            int second = NewOrder(uid, name, 0.3m, 10m, 10m);

            PayOrder(site, first, sn);

            Assert.Contains("订单支付成功", site.Html);
            Assert.Equal(0m, Money(uid));
            Assert.Equal(1, Convert.ToInt32(Db.Scalar("SELECT [PaymentStatus] FROM [Symevik_Order] WHERE [OrderId]=@p0", first)));
            Assert.Equal(1, Convert.ToInt32(Db.Scalar("SELECT [StatusId] FROM [Symevik_UserCoupon] WHERE [SN]=@p0", sn)));
            Assert.Equal(uid, Convert.ToInt32(Db.Scalar("SELECT [UserId] FROM [Symevik_UserCoupon] WHERE [SN]=@p0", sn)));
            // The coupon's share is logged as change type 4, with -33.33 in FrozenMoney rather
            // than UserMoney.
            Assert.Equal(-33.33m, Convert.ToDecimal(Db.Scalar("SELECT [FrozenMoney] FROM [Symevik_AcountLog] WHERE [UserId]=@p0 AND [ChangeType]=4 AND [ItemId]=@p1", uid, first)));

            // The used coupon takes nothing off the second order, and the empty balance cannot pay it.
            PayOrder(site, second, sn);
            Assert.Contains("余额不足", site.Html);
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("SELECT [PaymentStatus] FROM [Symevik_Order] WHERE [OrderId]=@p0", second)));
        }

        [Fact]
        public void ExpiredOrUnknownCouponTakesNothingOff()
        {
            Site site = new Site();
            string name;
            int uid = SignedIn(site, out name);
            Db.Scalar("UPDATE [Symevik_User] SET [UserMoney]=10 WHERE [UserId]=@p0", uid);
            // One coupon has status 99 but expired a day ago, one has status 0 with 30 days left,
            // and the third SN does not exist. With 10 against 33.33, every attempt must fail on
            // the balance, which shows that none of them took anything off.
            string expired = NewCoupon(uid, 50m, 99, -1);
            string stale = NewCoupon(uid, 50m, 0, 30);
            int orderId = NewOrder(uid, name, 0.3m, 10m, 10m);

            foreach (string sn in new[] { expired, stale, "NO-SUCH-SN" })
            {
                PayOrder(site, orderId, sn);
                Assert.Contains("余额不足", site.Html);
            }
            Assert.Equal(10m, Money(uid));
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("SELECT [PaymentStatus] FROM [Symevik_Order] WHERE [OrderId]=@p0", orderId)));
            // The expired coupon is not assigned to this user.
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("SELECT [UserId] FROM [Symevik_UserCoupon] WHERE [SN]=@p0", expired)));
        }

        [Fact]
        public void PointsPayAPercentOfTheShippingPriceAtMost()
        {
            Site site = new Site();
            string name;
            int uid = SignedIn(site, out name);
            Db.Scalar("UPDATE [Symevik_User] SET [UserMoney]=100,[PayPoints]=100000 WHERE [UserId]=@p0", uid);
            // Shipping 40 sets the points cap: floor(40 × PointPercent), limited by
            // MaxPointPerOrder. If PointPercent were 0.5 and the maximum 100, the cap would be
            // min(20, 100) = 20.
            int orderId = NewOrder(uid, name, 0.3m, 10m, 40m);
            int max = Math.Min((int)(40m * Config("PointPercent")), (int)Config("MaxPointPerOrder"));

            site.Get("/usercenter/pay_order.aspx?order=" + orderId);
            // The page shows the cap as the value of the maxPointstb input.
            Assert.Contains("value=\"" + max + "\"", Regex.Match(site.Html, "<input[^>]*maxPointstb[^>]*>").Value);

            // More than the maximum is refused by the page's range check.
            site.PostBack("/usercenter/pay_order.aspx?order=" + orderId, new Dictionary<string, string> {
                { Main + "paypointstb", (max + 1).ToString() }, { Main + "paybtn", "确认支付" } });
            Assert.DoesNotContain("订单支付成功", site.Html);
            Assert.Equal(100m, Money(uid));

            PayOrder(site, orderId, "", max.ToString());
            Assert.Contains("订单支付成功", site.Html);
            Assert.Equal(100000 - max, Points(uid));
            // Each point is worth PayPoints yuan, so the balance falls by 33.33 minus max ×
            // PayPoints.
            Assert.Equal(100m - (33.33m - max * Config("PayPoints")), Money(uid));
        }

        [Fact]
        public void PayOfflineWithASavedCreditCard()
        {
            Site site = new Site();
            string name;
            int uid = SignedIn(site, out name);
            Db.Scalar("INSERT INTO [Symevik_CreditCard] ([UserId],[UserName],[CardType],[Cardholder],[CardNo],[ExpirationDate],[CVV],[Country],[Address],[ZipCode]) "
                + "VALUES (@p0,@p1,'Visa','Zhang San','4111111111111111','12/30','123',1,'1 Main St','90001')", uid, name);
            // The seeded card's id is the value posted for the card drop-down.
            string cardId = Db.Scalar("SELECT [CardId] FROM [Symevik_CreditCard] WHERE [UserId]=@p0", uid).ToString();

            Assert.Contains("4111111111111111", site.Get("/usercenter/pay_offline.aspx?amount=80"));
            site.PostBack("/usercenter/pay_offline.aspx?amount=80", new Dictionary<string, string> {
                { Main + "carddpl", cardId }, { Main + "addbtn", "提交充值申请" } });

            Assert.Contains("myAddinLog.aspx", site.Location.ToString());
            // An offline top-up only records an unpaid request for 80, with the card number in its
            // note. The balance is untouched.
            Assert.Equal(80m, Convert.ToDecimal(Db.Scalar("SELECT [Amount] FROM [Symevik_Acount] WHERE [UserId]=@p0 AND [IsPaid]=0", uid)));
            Assert.Contains("4111111111111111", (string)Db.Scalar("SELECT [UserNote] FROM [Symevik_Acount] WHERE [UserId]=@p0", uid));
            Assert.Equal(0m, Money(uid));
            Assert.Contains("80.00", site.Get("/usercenter/myAcountLog.aspx"));
        }

        [Fact]
        public void BuyAPrepaidCardFromTheBalance()
        {
            Site site = new Site();
            string name;
            int uid = SignedIn(site, out name);
            string card = "卡" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Price 90 and par value 100: buying takes 90 from the balance, and the card holds
            // 100.
            Db.Scalar("INSERT INTO [Symevik_Prepaid] ([CardName],[Price],[ParValue],[SortId]) VALUES (@p0,90,100,1)", card);
            string id = Db.Scalar("SELECT [PrepaidId] FROM [Symevik_Prepaid] WHERE [CardName]=@p0", card).ToString();
            Assert.Contains("prepaid_buyNow.aspx?id=" + id, site.Get("/usercenter/buy_prepaid.aspx"));

            // Without the money the page says so and offers no purchase.
            Assert.Contains("余额不足", site.Get("/usercenter/prepaid_buyNow.aspx?id=" + id));
            Assert.Matches("<input[^>]*buybtn[^>]*disabled", site.Html);

            // 95 covers the price of 90 and leaves 5.
            Db.Scalar("UPDATE [Symevik_User] SET [UserMoney]=95 WHERE [UserId]=@p0", uid);
            site.Get("/usercenter/prepaid_buyNow.aspx?id=" + id);
            site.PostBack("/usercenter/prepaid_buyNow.aspx?id=" + id, new Dictionary<string, string> { { Main + "buybtn", "确认购买" } });

            Assert.Contains("购卡成功", site.Html);
            Assert.Equal(5m, Money(uid));
            string cardNo = (string)Db.Scalar("SELECT [CardNo] FROM [Symevik_UserPrepaid] WHERE [UserId]=@p0 AND [Balance]=100", uid);
            // The purchase is logged as PREPAID for -90.
            Assert.Equal("PREPAID", Db.Scalar("SELECT [ActionCode] FROM [Symevik_AcountLog] WHERE [UserId]=@p0 AND [UserMoney]=-90", uid));
            Assert.Contains(cardNo, site.Get("/usercenter/my_prepaidCard.aspx"));
            Assert.Contains(card, site.Html);
        }

        [Fact]
        public void AddEditAndDeleteACreditCard()
        {
            Site site = new Site();
            string name;
            int uid = SignedIn(site, out name);
            site.Get("/usercenter/edit_creditCard.aspx");
            site.PostBack("/usercenter/edit_creditCard.aspx", new Dictionary<string, string> {
                { Main + "cardtypedpl", "MasterCard" }, { Main + "cardholdertb", "Zhang San" }, { Main + "cardNotb", "5500000000000004" },
                { Main + "cvvtb", "321" }, { Main + "expirationDatetb", "11/29" }, { Main + "addresstb", "1 Main St" }, { Main + "addbtn", "添加" } });
            object cardId = Db.Scalar("SELECT [CardId] FROM [Symevik_CreditCard] WHERE [UserId]=@p0 AND [CardNo]='5500000000000004'", uid);
            Assert.NotNull(cardId);
            Assert.Contains("5500000000000004", site.Get("/usercenter/creditCard.aspx"));

            string edit = "/usercenter/edit_creditCard.aspx?id=" + cardId;
            Assert.Contains("Zhang San", site.Get(edit));
            site.PostBack(edit, new Dictionary<string, string> { { Main + "cardholdertb", "Li Si" }, { Main + "addbtn", "编辑" } });
            Assert.Equal("Li Si", Db.Scalar("SELECT [Cardholder] FROM [Symevik_CreditCard] WHERE [CardId]=@p0", cardId));

            site.Get("/usercenter/creditCard.aspx");
            // The list's delete buttons have generated control names. The first one found is fired
            // through __EVENTTARGET, the way a link-style postback sends it.
            string target = Regex.Match(site.Html, "ctl00\\$MainHolder\\$dataView\\$ctl\\d+\\$delbtn").Value;
            site.PostBack("/usercenter/creditCard.aspx", new Dictionary<string, string> { { "__EVENTTARGET", target }, { "__EVENTARGUMENT", "" } });
            Assert.Null(Db.Scalar("SELECT [CardId] FROM [Symevik_CreditCard] WHERE [CardId]=@p0", cardId));
        }

        [Fact]
        public void CouponsAreListedByTypePageByPage()
        {
            Site site = new Site();
            string name;
            int uid = SignedIn(site, out name);
            List<string> unused = new List<string>();
            // Thirteen unused coupons, so the list has to spill onto a second page.
            for (int i = 0; i < 13; i++)
                unused.Add(NewCoupon(uid, 5m, 99, 30));
            string expired = NewCoupon(uid, 5m, 0, -1);
            // A coupon the owner has used, with status 1, so LastUse is set and the owner is
            // recorded as its user.
            string used = NewCoupon(uid, 5m, 1, 30, uid);

            string page1 = site.Get("/usercenter/my_coupon.aspx?type=0");
            string page2 = site.Get("/usercenter/my_coupon.aspx?type=0&page=2");
            Assert.Equal(13, unused.FindAll(sn => page1.Contains(sn) || page2.Contains(sn)).Count);
            // Page 1 holds 12 of them, and page 2 holds the thirteenth.
            Assert.Equal(12, unused.FindAll(sn => page1.Contains(sn)).Count);
            Assert.DoesNotContain(expired, page1 + page2);
            Assert.Contains(expired, site.Get("/usercenter/my_coupon.aspx?type=1"));
            Assert.DoesNotContain(used, site.Html);
            Assert.Contains(used, site.Get("/usercenter/my_coupon.aspx?type=2"));
            Assert.Contains(name, site.Html);
            Assert.Contains("已使用", site.Html);
        }

        [Fact]
        public void EachRecordListShowsItsKindOfRecord()
        {
            Site site = new Site();
            string name;
            int uid = SignedIn(site, out name);
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            string[] descs = { "addin" + tag, "pay" + tag, "points" + tag, "coupon" + tag };
            // Change types per record: 0 top-up, 3 order payment, 5 points, 4 coupon. The points
            // row carries 7 points and no money; the others carry 12.5.
            int[] types = { 0, 3, 5, 4 };
            for (int i = 0; i < descs.Length; i++)
                Db.Scalar("INSERT INTO [Symevik_AcountLog] ([UserId],[UserMoney],[PayPoints],[ChangeTime],[ChangeDesc],[ChangeType],[ActionCode],[ItemNo]) "
                    + "VALUES (@p0,@p1,@p2,NOW(),@p3,@p4,'',@p5)", uid, types[i] == 5 ? 0 : 12.5m, types[i] == 5 ? 7 : 0, descs[i], types[i], "NO" + tag);
            Db.Scalar("INSERT INTO [Symevik_Acount] ([UserId],[Amount],[Payment],[IsPaid],[AddTime],[UserNote]) VALUES (@p0,66,'银行汇款',0,NOW(),@p1)", uid, "req" + tag);

            // Every call loads the page again, so each check reads a fresh copy.
            Func<string, string, bool> shows = (page, desc) => site.Get("/usercenter/" + page).Contains(desc);
            Assert.True(shows("myAddinLog.aspx", descs[0]) && !shows("myAddinLog.aspx", descs[1]));
            // The operation log lists the money records of types 0, 3 and 4 but leaves out the
            // points record; the type query narrows it further.
            Assert.True(shows("myOpLog.aspx", descs[0]) && shows("myOpLog.aspx", descs[1]) && shows("myOpLog.aspx", descs[3]) && !shows("myOpLog.aspx", descs[2]));
            Assert.True(shows("myOpLog.aspx?type=3", descs[1]) && !shows("myOpLog.aspx?type=3", descs[0]));
            Assert.True(shows("myOpLog.aspx?type=0", descs[0]) && !shows("myOpLog.aspx?type=0", descs[1]));
            Assert.True(shows("points_log.aspx", descs[2]) && !shows("points_log.aspx", descs[1]));
            Assert.True(shows("points.aspx", descs[2]) && !shows("points.aspx", descs[0]));
            // myAcountLog lists the Symevik_Acount request, not the log rows.
            Assert.True(shows("myAcountLog.aspx", "req" + tag) && !shows("myAcountLog.aspx", descs[0]));
            Assert.Contains("可用积分: " + Points(uid), site.Get("/usercenter/myPaypoints.aspx"));

            object logId = Db.Scalar("SELECT [LogId] FROM [Symevik_AcountLog] WHERE [ChangeDesc]=@p0", descs[1]);
            Assert.Contains(descs[1], site.Get("/usercenter/log_detail.aspx?id=" + logId));
            Assert.Contains("订单扣款", site.Html);
            // Another user's record is not shown.
            Site other = new Site();
            SignedIn(other, out name);
            // Another signed-in user gets none of the record and ends on the operation log.
            Assert.DoesNotContain(descs[1], other.Get("/usercenter/log_detail.aspx?id=" + logId));
            Assert.Contains("myOpLog.aspx", other.Location.ToString());
        }

        [Fact]
        public void AskAboutAnOrderReadTheAnswerAndAnswerBack()
        {
            Site site = new Site();
            string name;
            int uid = SignedIn(site, out name);
            int orderId = NewOrder(uid, name, 0.3m, 10m, 10m);
            string orderNo = (string)Db.Scalar("SELECT [OrderNo] FROM [Symevik_Order] WHERE [OrderId]=@p0", orderId);
            site.Get("/usercenter/askList.aspx");
            site.PostBack("/usercenter/askList.aspx", new Dictionary<string, string> {
                { Main + "titletb", "何时发货" }, { Main + "ordernotb", orderNo }, { Main + "messagetb", "请问何时发货" }, { Main + "addbtn", "提交" } });
            Assert.Contains("您的提问已成功提交", site.Html);
            // Questions about an order are stored with ModelId 0; complaints are stored with
            // ModelId 1, as checked below.
            object askId = Db.Scalar("SELECT [AskId] FROM [Symevik_Ask] WHERE [AddUser]=@p0 AND [ModelId]=0 AND [OrderId]=@p1", uid, orderId);
            Assert.NotNull(askId);
            Assert.Contains(orderNo, site.Get("/usercenter/askList.aspx"));

            // The answer is inserted directly with IsAdmin 1.
            Db.Scalar("INSERT INTO [Symevik_AskAnswer] ([AskId],[AddUser],[AddUserName],[Message],[IsAdmin],[AddTime]) VALUES (@p0,1,'admin','明天发货',1,NOW())", askId);
            string detail = "/usercenter/ask_detail.aspx?id=" + askId;
            Assert.Contains("明天发货", site.Get(detail));
            site.PostBack(detail, new Dictionary<string, string> { { Main + "msgtb", "谢谢" }, { Main + "addbtn", "提交回复" } });
            Assert.Contains("您的回复已成功提交", site.Html);
            Assert.Equal("谢谢", Db.Scalar("SELECT [Message] FROM [Symevik_AskAnswer] WHERE [AskId]=@p0 AND [AddUser]=@p1", askId, uid));
            Assert.Contains("谢谢", site.Get(detail));

            // Someone else's question is not shown.
            Site other = new Site();
            SignedIn(other, out name);
            Assert.DoesNotContain("明天发货", other.Get(detail));
        }

        [Fact]
        public void ComplainAboutAParcelButNotAboutAnotherUsersOrder()
        {
            Site site = new Site();
            string name;
            int uid = SignedIn(site, out name);
            Site stranger = new Site();
            string strangerName;
            int strangerId = SignedIn(stranger, out strangerName);
            // An order of another user, whose number must be refused as not existing or not
            // allowed.
            string foreignNo = (string)Db.Scalar("SELECT [OrderNo] FROM [Symevik_Order] WHERE [OrderId]=@p0", NewOrder(strangerId, strangerName, 0.3m, 1m, 1m));

            site.Get("/usercenter/complaintsList.aspx");
            site.PostBack("/usercenter/complaintsList.aspx", new Dictionary<string, string> {
                { Main + "titletb", "包裹破损" }, { Main + "ordernotb", foreignNo }, { Main + "messagetb", "破损" }, { Main + "addbtn", "提交" } });
            Assert.Contains("单号不存在或非法", site.Html);
            Assert.Null(Db.Scalar("SELECT [AskId] FROM [Symevik_Ask] WHERE [AddUser]=@p0", uid));

            site.Get("/usercenter/complaintsList.aspx");
            site.PostBack("/usercenter/complaintsList.aspx", new Dictionary<string, string> {
                { Main + "titletb", "包裹破损" }, { Main + "shippingnotb", "SF" + uid }, { Main + "messagetb", "破损" }, { Main + "addbtn", "提交" } });
            Assert.Contains("您的投诉已成功提交", site.Html);
            Assert.Equal(1, Convert.ToInt32(Db.Scalar("SELECT [ModelId] FROM [Symevik_Ask] WHERE [AddUser]=@p0 AND [ShippingNo]=@p1", uid, "SF" + uid)));
            Assert.Contains("SF" + uid, site.Get("/usercenter/complaintsList.aspx"));
            Assert.DoesNotContain("SF" + uid, site.Get("/usercenter/askList.aspx"));
        }

        [Fact]
        public void ConsultationsAndReviewsOfTheUser()
        {
            Site site = new Site();
            string name;
            int uid = SignedIn(site, out name);
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            Db.Scalar("INSERT INTO [Symevik_Consultation] ([UserId],[Title],[Message],[AddTime],[Reply],[ReplyMessage],[ReplyTime]) "
                + "VALUES (@p0,@p1,'运费多少',NOW(),1,@p2,NOW()),(@p0+100000,@p3,'x',NOW(),0,'','')", uid, "mine" + tag, "answer" + tag, "theirs" + tag);
            Db.Scalar("INSERT INTO [Symevik_Appraise] ([UserId],[UserName],[ItemType],[Title],[Message],[Appraise],[AddTime]) VALUES (@p0,@p1,1,@p2,'很好',2,NOW())", uid, name, "review" + tag);

            Assert.Contains("mine" + tag, site.Get("/usercenter/myConsultations.aspx"));
            Assert.DoesNotContain("theirs" + tag, site.Html);
            object mine = Db.Scalar("SELECT [CommentId] FROM [Symevik_Consultation] WHERE [Title]=@p0", "mine" + tag);
            object theirs = Db.Scalar("SELECT [CommentId] FROM [Symevik_Consultation] WHERE [Title]=@p0", "theirs" + tag);
            Assert.Contains("answer" + tag, site.Get("/usercenter/view_consultations.aspx?id=" + mine));
            site.Get("/usercenter/view_consultations.aspx?id=" + theirs);
            Assert.Contains("myConsultations.aspx", site.Location.ToString());

            Assert.Contains("review" + tag, site.Get("/usercenter/myReviews.aspx"));
        }
    }
}
