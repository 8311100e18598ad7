/*
 * Drives the user centre's parcel, service, shipping-order, cancel, refund and receipt pages end
 * to end through Site sessions, posting forms and then checking with SQL the rows those pages
 * leave in the Symevik tables. The private helpers build state in a fixed order: User makes and
 * signs in a member with an address and an optional balance, Announce posts a parcel, Receive
 * books it as taken in by the warehouse, Stored does both, and Ship posts a shipping order for a
 * comma-separated list of parcel ids. Where a test needs a state that no user page produces, such
 * as a paid and shipped order, it writes that state with an UPDATE between page calls. Parcel and
 * tracking numbers come from GUIDs, so they don't clash with rows left by earlier runs. Prices,
 * fees and point factors are read from settings tables or the config file, so the assertions
 * follow whatever values are configured.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Symevik.Tests
{
    /// <summary>
    /// The user centre's parcels, services, shipping orders, cancel, refund and confirmation. A parcel the
    /// warehouse receives is set the way the back office's storage page sets it (quick_storage).
    /// </summary>
    public class OrderTests
    {
        /// <summary>
        /// House is posted as the warehouse in every form and tool query, while the SQL in the
        /// tests names the same warehouse with a literal 1 for WarehouseId and HouseId, so the two
        /// must stay equal.
        /// </summary>
        private const string House = "1";
        /// <summary>
        /// Route is posted as the shipping line, and the freight check reads ShippingId 1 from
        /// Symevik_Shipping, so both must name the same row.
        /// </summary>
        private const string Route = "1";

        /// <summary>A new user signed in, with a shipping address and (when given) money on the account.</summary>
        private static Site User(out int uid, decimal money = 0)
        {
            // The returned session is the one that is signed in; the account itself is made
            // through a separate Site instance, and only its user name is carried over to
            // LoginUser.
            Site site = new Site();
            string name = new Site().NewUser("o");
            site.LoginUser(name);
            // The id is looked up by the generated user name because every later SQL check on the
            // member's rows filters by UserId.
            uid = Int(Db.Scalar("SELECT [UserId] FROM [Symevik_User] WHERE [UserName]=@p0", name));
            // Each new member gets one shipping address, so a shipping order has a recipient; the
            // ShipTo check on Symevik_Order later reads back the name written here.
            Db.Scalar("INSERT INTO [Symevik_ShippingAddress] ([UserId],[TypeId],[AddressName],[ShipTo],[Country],[Province],[City],[CountryName],[ProvinceName],[CityName],[Address],[Zipcode],[Mobile])"
                + " VALUES (@p0,0,'家','张三',2,6,9,'中国','北京','北京市','长安街1号','100000','13800000000')", uid);
            // The balance is written only for a positive amount. Tests that call User without
            // money expect the balance checks on services and shipping to fail.
            if (money > 0)
                Db.Scalar("UPDATE [Symevik_User] SET [UserMoney]=@p1 WHERE [UserId]=@p0", uid, money);
            return site;
        }

        /// <summary>
        /// Convert.ToInt32 turns a null object into 0 but throws on a DBNull from a NULL column, so
        /// a missing row reads as 0 while a NULL value fails the test.
        /// </summary>
        private static int Int(object o)
        {
            return Convert.ToInt32(o);
        }

        /// <summary>
        /// Money assertions such as 100m - 2 * price stay in decimal, so they compare exactly with
        /// no floating-point rounding.
        /// </summary>
        private static decimal Dec(object o)
        {
            return Convert.ToDecimal(o);
        }

        private static string No(string prefix)
        {
            // The "N" format has no hyphens, so the result is the prefix plus the first 12 hex
            // digits of a new GUID, for example "T" followed by 12 characters, a 13-character
            // number unlikely to repeat between runs.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        /// <summary>Announces a parcel through addReceipt.aspx and returns its id (0 when none was stored).</summary>
        private static int Announce(Site site, string number, string weight = "2")
        {
            // Each postback in this file comes after a Get of a page, which gives the postback a
            // form to post from.
            site.Get("/usercenter/addReceipt.aspx");
            // The post fills the warehouse, carrier, tracking number, goods name, weight and
            // declared price; the first test then checks EnumId 1, ModelId 2, OrderId -1 and the
            // weight on the stored row.
            site.PostBack("/usercenter/addReceipt.aspx", new Dictionary<string, string> {
                { site.NameOf("enumIddpl"), House }, { site.NameOf("shippingNamedpl"), "SF" }, { site.NameOf("shippingOrdertb"), number },
                { site.NameOf("goodsNametb"), "鞋子" }, { site.NameOf("weighttb"), weight }, { site.NameOf("pricetb"), "50" },
                { site.NameOf("addbtn"), "提交" } });
            // COALESCE turns "no row" into 0. When the number already exists and the page refuses
            // it, the query still finds the earlier parcel and returns its id, which the duplicate
            // check in the first test expects.
            return Int(Db.Scalar("SELECT COALESCE(MAX([OrderGoodsId]),0) FROM [Symevik_OrderGoods] WHERE [ShippingOrder]=@p0", number));
        }

        /// <summary>The warehouse receives the parcel (as quick_storage books it), <paramref name="days"/> days ago.</summary>
        private static void Receive(int id, int days = 0)
        {
            // Receive skips the back office and writes the flags a received parcel has, with
            // CustodialTime set back by days as local time text. With days equal to the free
            // storage days plus 10, the parcel is 10 days past the free period when it is shipped.
            Db.Scalar("UPDATE [Symevik_OrderGoods] SET [IsPayed]=2,[IsShipped]=0,[IsConfirmed]=1,[CustodialTime]=@p1 WHERE [OrderGoodsId]=@p0",
                id, DateTime.Now.AddDays(-days).ToString("yyyy-MM-dd HH:mm:ss"));
        }

        /// <summary>
        /// Stored announces a parcel under a fresh S-number and books it as received, giving a
        /// parcel Ship will accept; its weight defaults to "2".
        /// </summary>
        private static int Stored(Site site, int days = 0, string weight = "2")
        {
            int id = Announce(site, No("S"), weight);
            Receive(id, days);
            return id;
        }

        /// <summary>Submits addShipp.aspx for the parcels and returns the new order's id (0 when none).</summary>
        private static int Ship(Site site, int uid, string ids, string services = "")
        {
            // The form is posted with the warehouse, the parcel id list, the route, the service
            // ids and a fixed goods price of "100"; an empty ids string is how the refusal test
            // submits no parcels.
            site.Get("/usercenter/addShipp.aspx");
            site.PostBack("/usercenter/addShipp.aspx", new Dictionary<string, string> {
                { site.NameOf("enumIddpl"), House }, { site.NameOf("goodsIdstb"), ids }, { site.NameOf("shippingtb"), Route },
                { site.NameOf("servicestb"), services }, { site.NameOf("goodsPricetb"), "100" }, { site.NameOf("addbtn"), "提交订单" } });
            // The result is the member's highest OrderId, so it is the new order after a
            // successful submit. A refused submit returns 0 only while the member has no orders at
            // all, which is the case in the refusal test.
            return Int(Db.Scalar("SELECT COALESCE(MAX([OrderId]),0) FROM [Symevik_Order] WHERE [UserId]=@p0", uid));
        }

        private static string Target(Site site)
        {
            // Matches the first __doPostBack call in the page, whether its quote is written as
            // &#39; or as a plain single quote; group 1 holds the target for the first form and
            // group 2 for the second.
            Match m = Regex.Match(site.Html, "__doPostBack\\(&#39;([^&]*)&#39;|__doPostBack\\('([^']*)'");
            // Only one of the two alternatives can match, so the successful group decides which
            // value is returned.
            return m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value;
        }

        /// <summary>
        /// Walks a parcel from announcement through list, detail, edit, duplicate refusal and
        /// deletion, all while it has not yet been received.
        /// </summary>
        [Fact]
        public void AnnounceParcelListShowEditDeleteAndRefuseTakenNumber()
        {
            int uid;
            Site site = User(out uid);
            string number = No("T");
            int id = Announce(site, number, "2.5");
            Assert.Contains("运单信息添加成功", site.Html);
            Assert.Equal(uid, Int(Db.Scalar("SELECT [UserId] FROM [Symevik_OrderGoods] WHERE [OrderGoodsId]=@p0", id)));
            // The single query checks several columns at once: it returns EnumId 1 only if
            // ModelId, OrderId -1, goods name and weight 2.5 all hold, and otherwise it returns
            // null and the comparison fails.
            Assert.Equal(1, Int(Db.Scalar("SELECT [EnumId] FROM [Symevik_OrderGoods] WHERE [OrderGoodsId]=@p0 AND [ModelId]=2 AND [OrderId]=-1 AND [GoodsName]='鞋子' AND [Weight]=2.5", id)));
            Assert.Contains(number, site.Get("/usercenter/myReceipt.aspx"));
            Assert.Contains(number, site.Get("/usercenter/show_receipt.aspx?id=" + id));

            // The id in the query string puts addReceipt.aspx into edit mode; only the name and
            // length are posted, and the success text and the two columns are checked afterwards.
            site.Get("/usercenter/addReceipt.aspx?id=" + id);
            site.PostBack("/usercenter/addReceipt.aspx?id=" + id, new Dictionary<string, string> {
                { site.NameOf("goodsNametb"), "靴子" }, { site.NameOf("lengthtb"), "10" }, { site.NameOf("addbtn"), "更新" } });
            Assert.Contains("运单信息更新成功", site.Html);
            Assert.Equal("靴子", Db.Scalar("SELECT [GoodsName] FROM [Symevik_OrderGoods] WHERE [OrderGoodsId]=@p0", id));
            Assert.Equal(10m, Dec(Db.Scalar("SELECT [Length] FROM [Symevik_OrderGoods] WHERE [OrderGoodsId]=@p0", id)));

            // Announcing the same number again returns the first parcel's id, proving no second
            // row was stored, and the page shows the existing-number message.
            Assert.Equal(id, Announce(site, number));
            Assert.Contains("指定的运单号已存在", site.Html);

            site.Get("/usercenter/myReceipt.aspx");
            // The ids field takes the parcels to delete; an unreceived parcel is removed from the
            // table outright.
            site.PostBack("/usercenter/myReceipt.aspx", new Dictionary<string, string> { { site.NameOf("idstb"), id.ToString() }, { site.NameOf("delbtn"), "删除所选" } });
            Assert.Null(Db.Scalar("SELECT [OrderGoodsId] FROM [Symevik_OrderGoods] WHERE [OrderGoodsId]=@p0", id));
        }

        /// <summary>
        /// A received parcel survives deletion from the list, shows its problem remark, and is
        /// hidden from other members.
        /// </summary>
        [Fact]
        public void ReceivedParcelStaysWhenDeletedAndOthersCannotSeeIt()
        {
            int uid;
            Site site = User(out uid);
            int id = Stored(site);
            site.Get("/usercenter/myReceipt.aspx?status=2");
            Assert.Contains("已入库", site.Html);
            // The same delete that removes an unreceived parcel leaves this one in place, because
            // it has been booked as received.
            site.PostBack("/usercenter/myReceipt.aspx?status=2", new Dictionary<string, string> { { site.NameOf("idstb"), id.ToString() }, { site.NameOf("delbtn"), "删除所选" } });
            Assert.NotNull(Db.Scalar("SELECT [OrderGoodsId] FROM [Symevik_OrderGoods] WHERE [OrderGoodsId]=@p0", id));
            // The problem flag and remark are written directly, as no user page sets them, and
            // Problems.aspx must then list the remark.
            Db.Scalar("UPDATE [Symevik_OrderGoods] SET [IsProblem]=1,[Remark]='外箱破损' WHERE [OrderGoodsId]=@p0", id);
            Assert.Contains("外箱破损", site.Get("/usercenter/Problems.aspx"));

            int other;
            Site stranger = User(out other);
            // Another member asking for this parcel's detail ends on his own parcel list, and the
            // goods-name tool answers "-2" for him, where the owner gets "1" in a later test.
            stranger.Get("/usercenter/show_receipt.aspx?id=" + id);
            Assert.EndsWith("/usercenter/myReceipt.aspx", stranger.Location.AbsolutePath);
            Assert.Equal("-2", stranger.Get("/tools/set_goodsname.aspx?ogid=" + id + "&name=x").Trim());
        }

        /// <summary>
        /// Two stored parcels get the same paid service in one post, and the test checks the
        /// charge, the list, the detail and the delete.
        /// </summary>
        [Fact]
        public void ServiceOnStoredParcelIsPaidListedShownAndDeleted()
        {
            int uid;
            Site site = User(out uid, 100);
            int id = Stored(site), second = Stored(site);
            // The service price is read from the warehouse's settings row, so the balance check
            // below holds whatever price is set.
            decimal price = Dec(Db.Scalar("SELECT [Price] FROM [Symevik_ServicesSetting] WHERE [ServiceId]=6 AND [WarehouseId]=1"));
            Assert.Contains("\"ServiceId\":6", site.Get("/tools/load_service.aspx?hid=" + House));
            Assert.Contains("value=\"1\"", site.Get("/tools/load_services.aspx?id=" + House));
            Assert.Contains("验货拍照", site.Get("/usercenter/serviceList.aspx"));

            site.Get("/usercenter/addService.aspx");
            site.PostBack("/usercenter/addService.aspx", new Dictionary<string, string> {
                { site.NameOf("warehousedpl"), House }, { site.NameOf("goodsIdstb"), id + "," + second }, { site.NameOf("serviceListcb"), "6" },
                { site.NameOf("teltb"), "123" }, { site.NameOf("addbtn"), "提交" } });
            Assert.Contains("附加服务提交成功", site.Html);
            // Only the second parcel's record is looked up; IsPaid=1 shows the service was charged
            // at submit time.
            int record = Int(Db.Scalar("SELECT [RecordId] FROM [Symevik_OrderService] WHERE [UserId]=@p0 AND [ItemId]=@p1 AND [IsPaid]=1", uid, second));
            Assert.Equal(price, Dec(Db.Scalar("SELECT [ServicePrice] FROM [Symevik_OrderService] WHERE [RecordId]=@p0", record)));
            // The post names two parcels, so one charge is taken per parcel: with 100 on the
            // account and a price of 5, for example, 90 remains.
            Assert.Equal(100m - 2 * price, Dec(Db.Scalar("SELECT [UserMoney] FROM [Symevik_User] WHERE [UserId]=@p0", uid)));
            // Each parcel's service order has a number of its own, though both were made in the same second.
            Assert.Equal(2, Int(Db.Scalar("SELECT COUNT(DISTINCT [RecordNo]) FROM [Symevik_OrderService] WHERE [UserId]=@p0", uid)));

            string recordNo = (string)Db.Scalar("SELECT [RecordNo] FROM [Symevik_OrderService] WHERE [RecordId]=@p0", record);
            Assert.Contains(recordNo, site.Get("/usercenter/myService.aspx"));
            Assert.Contains("验货拍照", site.Get("/usercenter/service_detail.aspx?id=" + record));

            site.Get("/usercenter/myService.aspx");
            // The first postback target on the service list is fired directly, with an empty
            // argument; the test expects it to delete the record it just found.
            site.PostBack("/usercenter/myService.aspx", new Dictionary<string, string> { { "__EVENTTARGET", Target(site) }, { "__EVENTARGUMENT", "" } });
            Assert.Null(Db.Scalar("SELECT [RecordId] FROM [Symevik_OrderService] WHERE [RecordId]=@p0", record));
        }

        /// <summary>
        /// A service post with no money is refused and stores nothing; with money it is stored, and
        /// its inspection photos then appear on the parcel's page.
        /// </summary>
        [Fact]
        public void ServiceNeedsBalanceAndInspectionPhotosShowOnTheReceipt()
        {
            int uid;
            Site site = User(out uid);
            int id = Stored(site);
            site.Get("/usercenter/addService.aspx");
            site.PostBack("/usercenter/addService.aspx", new Dictionary<string, string> {
                { site.NameOf("warehousedpl"), House }, { site.NameOf("goodsIdstb"), id.ToString() }, { site.NameOf("serviceListcb"), "6" }, { site.NameOf("addbtn"), "提交" } });
            Assert.Contains("余额不足", site.Html);
            Assert.Null(Db.Scalar("SELECT [RecordId] FROM [Symevik_OrderService] WHERE [ItemId]=@p0", id));

            // The balance of 10 is set after the refusal so the second post can be charged; the
            // test doesn't check the amount.
            Db.Scalar("UPDATE [Symevik_User] SET [UserMoney]=10 WHERE [UserId]=@p0", uid);
            site.Get("/usercenter/addService.aspx");
            site.PostBack("/usercenter/addService.aspx", new Dictionary<string, string> {
                { site.NameOf("warehousedpl"), House }, { site.NameOf("goodsIdstb"), id.ToString() }, { site.NameOf("serviceListcb"), "6" }, { site.NameOf("addbtn"), "提交" } });
            // The attachment path and StatusId 1 are written directly, standing for the
            // warehouse's inspection result, before the parcel page is read.
            Db.Scalar("UPDATE [Symevik_OrderService] SET [Attach]='/upfiles/images/p1.jpg',[StatusId]=1 WHERE [ItemId]=@p0", id);
            site.Get("/usercenter/show_receipt.aspx?id=" + id);
            Assert.Contains("验货单号", site.Html);
            Assert.Contains("/upfiles/images/p1.jpg", site.Html);
        }

        /// <summary>
        /// Two stored parcels, 2 and 1.5 in weight, are shipped with service 1, and the order's
        /// number, weight, freight, total, service line and delivery row are checked.
        /// </summary>
        [Fact]
        public void ShipOutPutsStoredParcelsIntoANumberedOrderWithItsPrices()
        {
            int uid;
            Site site = User(out uid, 1000);
            int a = Stored(site, 0, "2");
            int b = Stored(site, 0, "1.5");
            Assert.Contains("og-" + a, site.Get("/tools/load_orderGoods.aspx?e=" + House));
            Assert.Contains("value=\"" + Route + "\"", site.Get("/tools/load_shipping.aspx?hid=" + House));

            // The form page is kept before submitting, so the same form can be posted a second
            // time below.
            string form = site.Get("/usercenter/addShipp.aspx");
            int order = Ship(site, uid, a + "," + b, "1");
            Assert.Contains("订单提交成功", site.Html);
            // The same form sent again, as a refresh of the result sends it, makes no second order.
            site.Html = form;
            site.PostBack("/usercenter/addShipp.aspx", new Dictionary<string, string> {
                { site.NameOf("enumIddpl"), House }, { site.NameOf("goodsIdstb"), a + "," + b }, { site.NameOf("shippingtb"), Route },
                { site.NameOf("servicestb"), "1" }, { site.NameOf("goodsPricetb"), "100" }, { site.NameOf("addbtn"), "提交订单" } });
            Assert.Contains("请勿重复操作", site.Html);
            Assert.Equal(1, Int(Db.Scalar("SELECT COUNT(*) FROM [Symevik_Order] WHERE [UserId]=@p0", uid)));
            string orderNo = (string)Db.Scalar("SELECT [OrderNo] FROM [Symevik_Order] WHERE [OrderId]=@p0", order);
            // The number is SE, today's date as yyyyMMdd and four digits, ten characters of prefix
            // and then a sequence.
            Assert.Matches("^SE" + DateTime.Now.ToString("yyyyMMdd") + "\\d{4}$", orderNo);
            Assert.Equal(2, Int(Db.Scalar("SELECT COUNT(*) FROM [Symevik_OrderGoods] WHERE [OrderId]=@p0 AND [OrderNo]=@p1 AND [ModelId]=2", order, orderNo)));
            // Weight 3.5 is the sum of the two parcels, 2 + 1.5; the query returns the recipient
            // only if the route, weight and PaymentStatus 99 also match.
            Assert.Equal("张三", Db.Scalar("SELECT [ShipTo] FROM [Symevik_Order] WHERE [OrderId]=@p0 AND [ShippingId]=1 AND [Weight]=3.5 AND [PaymentStatus]=99", order));

            object[] r = Row("SELECT [Weight],[AddWeight],[Price],[AddPrice],[Discount],[FreeWeight],[HeavyVolume],[VolumePrice] FROM [Symevik_Shipping] WHERE [ShippingId]=1");
            // The freight is recomputed with the site's own ShippingCenter.CalShippingPrice from
            // the route's row, fed in the SELECT's column order, for the 3.5 weight.
            decimal freight = (decimal)Symevik.Core.ShippingCenter.CalShippingPrice(3.5, Convert.ToSingle(r[0]), Convert.ToSingle(r[1]), Convert.ToDouble(r[2]),
                Convert.ToDouble(r[3]), Convert.ToDouble(r[4]), Convert.ToSingle(r[5]), 0, Convert.ToDouble(r[6]), Convert.ToDouble(r[7]));
            decimal service = Dec(Db.Scalar("SELECT [Price] FROM [Symevik_ServicesSetting] WHERE [ServiceId]=1 AND [WarehouseId]=1"));
            // The stored shipping price is the freight rounded to two places, and the total adds
            // the price of service 1 from the warehouse's settings.
            Assert.Equal(Math.Round(freight, 2), Dec(Db.Scalar("SELECT [ShippingPrice] FROM [Symevik_Order] WHERE [OrderId]=@p0", order)));
            Assert.Equal(Math.Round(freight, 2) + service, Dec(Db.Scalar("SELECT [TotalPrice] FROM [Symevik_Order] WHERE [OrderId]=@p0", order)));
            // The chosen service is stored as an extra OrderGoods line with ModelId 4 and GoodsId
            // 1 under the order, and one delivery row is made for it.
            Assert.Equal(1, Int(Db.Scalar("SELECT COUNT(*) FROM [Symevik_OrderGoods] WHERE [OrderId]=@p0 AND [ModelId]=4 AND [GoodsId]=1", order)));
            Assert.Equal(1, Int(Db.Scalar("SELECT COUNT(*) FROM [Symevik_Delivery] WHERE [OrderId]=@p0", order)));

            Assert.Contains(orderNo, site.Get("/usercenter/myOrder.aspx"));
            Assert.Contains(orderNo, site.Get("/usercenter/myshipping.aspx"));
            Assert.Contains(orderNo, site.Get("/usercenter/myPackageLog.aspx"));
        }

        /// <summary>
        /// Storage fees past the free days go on the parcel and the order, and two orders of the
        /// same day share a prefix with a rising sequence.
        /// </summary>
        [Fact]
        public void OrderNumbersRunOnAndStorageBeyondTheFreeDaysIsCharged()
        {
            int uid;
            Site site = User(out uid, 1000);
            object[] house = Row("SELECT [Storage],[WarehousingFree] FROM [Symevik_Warehouse] WHERE [HouseId]=1");
            // Receiving the parcel ten days past the free period makes the fee ten times the
            // warehouse's daily Storage rate.
            int days = Int(house[1]) + 10;
            int old = Stored(site, days);
            int first = Ship(site, uid, old.ToString());
            // Example: with a Storage rate of 0.5, the fee is Math.Round(10 * 0.5, 2) = 5.00 on
            // both the parcel and the order.
            decimal fee = Math.Round(10 * Dec(house[0]), 2);
            Assert.Equal(fee, Dec(Db.Scalar("SELECT [CustodialFee] FROM [Symevik_OrderGoods] WHERE [OrderGoodsId]=@p0", old)));
            Assert.Equal(fee, Dec(Db.Scalar("SELECT [CustodialFee] FROM [Symevik_Order] WHERE [OrderId]=@p0", first)));

            int fresh = Stored(site);
            int second = Ship(site, uid, fresh.ToString());
            // A parcel received today is inside the free period, so the second order's custodial
            // fee is 0.
            Assert.Equal(0m, Dec(Db.Scalar("SELECT [CustodialFee] FROM [Symevik_Order] WHERE [OrderId]=@p0", second)));
            string no1 = (string)Db.Scalar("SELECT [OrderNo] FROM [Symevik_Order] WHERE [OrderId]=@p0", first);
            string no2 = (string)Db.Scalar("SELECT [OrderNo] FROM [Symevik_Order] WHERE [OrderId]=@p0", second);
            // The first ten characters are SE and the date; the remaining digits must grow, for
            // example 0001 then 0002.
            Assert.Equal(no1.Substring(0, 10), no2.Substring(0, 10));
            Assert.True(int.Parse(no2.Substring(10)) > int.Parse(no1.Substring(10)));
        }

        [Fact]
        public void ShipOutRefusesWithoutBalanceOrParcels()
        {
            int uid;
            Site site = User(out uid);
            int id = Stored(site);
            // With no money the shipment is refused; Ship returns 0 because the member has no
            // order yet.
            Assert.Equal(0, Ship(site, uid, id.ToString()));
            Assert.Contains("余额不足", site.Html);
            Db.Scalar("UPDATE [Symevik_User] SET [UserMoney]=1000 WHERE [UserId]=@p0", uid);
            // An empty id list after topping up the balance is refused with the message asking for
            // parcels and a route.
            Assert.Equal(0, Ship(site, uid, ""));
            Assert.Contains("请确保已选择打包商品及配送线路", site.Html);
        }

        /// <summary>
        /// Exercises the parcel tools for number lookup, renaming and remarks, then has an admin
        /// session set the delivery's tracking number.
        /// </summary>
        [Fact]
        public void OrderGoodsToolsAndAdminDispatch()
        {
            int uid;
            Site site = User(out uid, 1000);
            string number = No("G");
            int id = Announce(site, number);
            Assert.Equal(id.ToString(), site.Get("/tools/get_ogIdbyNo.aspx?no=" + number).Trim());
            // Passing the parcel's own id with its number makes the tool answer 0 instead of the
            // id.
            Assert.Equal("0", site.Get("/tools/get_ogIdbyNo.aspx?no=" + number + "&id=" + id).Trim());
            // The name is URL-encoded twice, and the stored name afterwards equals the plain text,
            // as the next assertion checks.
            Assert.Equal("1", site.Get("/tools/set_goodsname.aspx?ogid=" + id + "&name=" + HttpUtility.UrlEncode(HttpUtility.UrlEncode("新名字"))).Trim());
            Assert.Equal("1", site.Get("/tools/set_goodsremark.aspx?ogid=" + id + "&remark=" + HttpUtility.UrlEncode("易碎")).Trim());
            Assert.Equal("新名字|易碎", Db.Scalar("SELECT CONCAT([GoodsName],'|',[Attribute]) FROM [Symevik_OrderGoods] WHERE [OrderGoodsId]=@p0", id));

            // The parcel is only booked as received after the tool calls, so Ship accepts it.
            Receive(id);
            int order = Ship(site, uid, id.ToString());
            int delivery = Int(Db.Scalar("SELECT [DeliveryId] FROM [Symevik_Delivery] WHERE [OrderId]=@p0", order));
            Site admin = new Site();
            admin.LoginAdmin();
            string tracking = No("D");
            // The admin session sets the tracking number with ship=1, which marks the order and
            // the parcel as shipped; repeating the same call returns "-1".
            Assert.Equal("1", admin.Get("/tools/set_delivery.aspx?did=" + delivery + "&number=" + tracking + "&ship=1").Trim());
            Assert.Equal(1, Int(Db.Scalar("SELECT [ShippingStatus] FROM [Symevik_Order] WHERE [OrderId]=@p0", order)));
            Assert.Equal(1, Int(Db.Scalar("SELECT [IsShipped] FROM [Symevik_OrderGoods] WHERE [OrderGoodsId]=@p0", id)));
            Assert.Equal("-1", admin.Get("/tools/set_delivery.aspx?did=" + delivery + "&number=" + tracking + "&ship=1").Trim());
        }

        /// <summary>
        /// Covers the order lists by status, the listing and payment link of an order with ModelId
        /// 0, and the detail, edit and log of an order-goods line.
        /// </summary>
        [Fact]
        public void OrdersListByStatusAndOrderGoodsShowEditAndLog()
        {
            int uid;
            Site site = User(out uid, 1000);
            int order = Ship(site, uid, Stored(site).ToString());
            string orderNo = (string)Db.Scalar("SELECT [OrderNo] FROM [Symevik_Order] WHERE [OrderId]=@p0", order);
            Assert.Contains(orderNo, site.Get("/usercenter/myOrder.aspx?status=1"));
            // The new shipping order shows under status 1 but not under status 4 until
            // PaymentStatus and ShippingStatus are set to 1, after which its confirm link appears.
            Assert.DoesNotContain(orderNo, site.Get("/usercenter/myOrder.aspx?status=4"));
            Db.Scalar("UPDATE [Symevik_Order] SET [PaymentStatus]=1,[ShippingStatus]=1 WHERE [OrderId]=@p0", order);
            Assert.Contains(orderNo, site.Get("/usercenter/myOrder.aspx?status=4"));
            Assert.Contains("confirmOrder.aspx?id=" + order, site.Html);

            string shopNo = No("W");
            // An order with ModelId 0 is inserted directly; order.aspx lists it and not the
            // shipping order.
            Db.Scalar("INSERT INTO [Symevik_Order] ([OrderNo],[ModelId],[UserId],[OrderTime]) VALUES (@p0,0,@p1,NOW())", shopNo, uid);
            Assert.Contains(shopNo, site.Get("/usercenter/order.aspx"));
            Assert.DoesNotContain(orderNo, site.Html);
            int shopOrder = Int(Db.Scalar("SELECT [OrderId] FROM [Symevik_Order] WHERE [OrderNo]=@p0", shopNo));
            // The href of the pay link is followed as a path under /usercenter, and the session
            // must end on pay.aspx for that order with a pay button.
            site.Get("/usercenter/" + Regex.Match(site.Html, "href=\"([^\"]*)\">支付</a>").Groups[1].Value);
            Assert.Equal("/usercenter/pay.aspx?orderid=" + shopOrder, site.Location.PathAndQuery);
            Assert.Contains("paybtn", site.Html);

            // A product and an order-goods line for it, with ModelId 1, quantity 2 and attribute
            // 红色, are inserted directly, as this test reaches them through no user page.
            Db.Scalar("INSERT INTO [Symevik_Content] ([ModelId],[Title],[ProductName],[ProductNo],[Price],[AddTime]) VALUES (2,'代购商品','代购商品','P-7',30,'2026-01-01 00:00:00')");
            int product = Int(Db.Scalar("SELECT MAX([CntId]) FROM [Symevik_Content] WHERE [ProductNo]='P-7'"));
            Db.Scalar("INSERT INTO [Symevik_OrderGoods] ([OrderId],[ModelId],[UserId],[GoodsId],[GoodsName],[Quantity],[ListPrice],[ItemAdjustedPrice],[Attribute]) VALUES (-1,1,@p0,@p1,'代购商品',2,30,30,'红色')", uid, product);
            int line = Int(Db.Scalar("SELECT MAX([OrderGoodsId]) FROM [Symevik_OrderGoods] WHERE [UserId]=@p0 AND [ModelId]=1", uid));
            Assert.Contains("P-7", site.Get("/usercenter/order_goods_detail.aspx?id=" + line));

            site.Get("/usercenter/edit_orderGoods.aspx?id=" + line);
            site.PostBack("/usercenter/edit_orderGoods.aspx?id=" + line, new Dictionary<string, string> { { site.NameOf("attributetb"), "蓝色" }, { site.NameOf("addbtn"), "确认修改" } });
            Assert.Equal("蓝色", Db.Scalar("SELECT [Attribute] FROM [Symevik_OrderGoods] WHERE [OrderGoodsId]=@p0", line));
            site.Get("/usercenter/edit_orderGoods.aspx?id=" + line);
            // Lowering the quantity from 2 to 1 is refused; raising it to 3 with NeedPay 30 is
            // saved and takes money from the 1000 balance.
            site.PostBack("/usercenter/edit_orderGoods.aspx?id=" + line, new Dictionary<string, string> { { site.NameOf("quantitytb"), "1" }, { site.NameOf("addbtn"), "确认修改" } });
            Assert.Contains("更改的数量不得小于原始购买数量", site.Html);
            site.PostBack("/usercenter/edit_orderGoods.aspx?id=" + line, new Dictionary<string, string> {
                { site.NameOf("quantitytb"), "3" }, { site.NameOf("NeedPaytb"), "30" }, { site.NameOf("addbtn"), "确认修改" } });
            Assert.Equal(3, Int(Db.Scalar("SELECT [Quantity] FROM [Symevik_OrderGoods] WHERE [OrderGoodsId]=@p0", line)));
            Assert.True(Dec(Db.Scalar("SELECT [UserMoney] FROM [Symevik_User] WHERE [UserId]=@p0", uid)) < 1000m);

            // Each edit writes a log line: the attribute change shows on the line's detail page
            // and the quantity change on myLog.aspx.
            Assert.Contains("备注信息更改为蓝色", site.Get("/usercenter/order_goods_detail.aspx?id=" + line));
            Assert.Contains("商品数量更改为3", site.Get("/usercenter/myLog.aspx"));

            // Another member is sent back to his own list from these pages, and his postback changes nothing.
            int other;
            Site stranger = User(out other, 1000);
            // For each of the three pages the other member gets no product number and ends on his
            // own order list.
            foreach (string page in new[] { "order_goods_detail.aspx?id=" + line, "edit_orderGoods.aspx?id=" + line, "pay.aspx?orderid=" + shopOrder })
            {
                Assert.DoesNotContain("P-7", stranger.Get("/usercenter/" + page));
                Assert.Equal("/usercenter/myOrder.aspx", stranger.Location.AbsolutePath);
            }
            // The page is loaded without an id to get a form, then posted with the line's id; the
            // attribute stays 蓝色, so the post changed nothing.
            stranger.Get("/usercenter/edit_orderGoods.aspx");
            stranger.PostBack("/usercenter/edit_orderGoods.aspx?id=" + line, new Dictionary<string, string> {
                { stranger.NameOf("pricetb"), "30" }, { stranger.NameOf("quantitytb"), "3" }, { stranger.NameOf("attributetb"), "黑色" }, { stranger.NameOf("addbtn"), "确认修改" } });
            Assert.Equal("蓝色", Db.Scalar("SELECT [Attribute] FROM [Symevik_OrderGoods] WHERE [OrderGoodsId]=@p0", line));
        }

        /// <summary>
        /// A pick-up request form stores one row with the count, the contact name and StatusId 0,
        /// and the address then shows on the list page.
        /// </summary>
        [Fact]
        public void PickUpRequestIsStoredAndListed()
        {
            int uid;
            Site site = User(out uid);
            site.Get("/usercenter/addPackages.aspx");
            site.PostBack("/usercenter/addPackages.aspx", new Dictionary<string, string> {
                { site.NameOf("addresstb"), "长安街2号" }, { site.NameOf("nametb"), "李四" }, { site.NameOf("teltb"), "123" },
                { site.NameOf("numbertb"), "3" }, { site.NameOf("besttimetb"), "上午" }, { site.NameOf("addbtn"), "提交申请" } });
            Assert.Contains("取件申请已成功提交", site.Html);
            Assert.Equal(3, Int(Db.Scalar("SELECT [Numbers] FROM [Symevik_Packages] WHERE [UserId]=@p0 AND [RealName]='李四' AND [StatusId]=0", uid)));
            Assert.Contains("长安街2号", site.Get("/usercenter/myPackages.aspx"));
        }

        /// <summary>
        /// Cancelling through the tool works only for the owner and only while the order is not
        /// paid and shipped.
        /// </summary>
        [Fact]
        public void OwnerCancelsAnOpenOrderButNotAnotherOrAShippedOne()
        {
            int uid, other;
            Site site = User(out uid, 1000);
            Site stranger = User(out other);
            int parcel = Stored(site);
            int order = Ship(site, uid, parcel.ToString(), "1");
            // The other member's call answers "0" and the owner's "1"; the order then has StatusId
            // 1.
            Assert.Equal("0", stranger.Get("/tools/set_orderCancel.aspx?orderid=" + order).Trim());
            Assert.Equal("1", site.Get("/tools/set_orderCancel.aspx?orderid=" + order).Trim());
            Assert.Equal(1, Int(Db.Scalar("SELECT [StatusId] FROM [Symevik_Order] WHERE [OrderId]=@p0", order)));
            // Cancelling sets the parcel's OrderId back to -1, as when it was announced, and
            // removes the service line with ModelId 4.
            Assert.Equal(-1, Int(Db.Scalar("SELECT [OrderId] FROM [Symevik_OrderGoods] WHERE [OrderGoodsId]=@p0", parcel)));
            Assert.Equal(0, Int(Db.Scalar("SELECT COUNT(*) FROM [Symevik_OrderGoods] WHERE [OrderId]=@p0 AND [ModelId]=4", order)));

            // Since the parcel is free again it can be shipped a second time; once that order is
            // marked paid and shipped, the tool answers "0" and StatusId stays 0.
            int shipped = Ship(site, uid, parcel.ToString());
            Db.Scalar("UPDATE [Symevik_Order] SET [PaymentStatus]=1,[ShippingStatus]=1 WHERE [OrderId]=@p0", shipped);
            Assert.Equal("0", site.Get("/tools/set_orderCancel.aspx?orderid=" + shipped).Trim());
            Assert.Equal(0, Int(Db.Scalar("SELECT [StatusId] FROM [Symevik_Order] WHERE [OrderId]=@p0", shipped)));
        }

        /// <summary>
        /// Cancelling an order books a pending refund of its total, and cancelling the parcel logs
        /// an ORDERCANCEL entry; another member is kept out of both pages.
        /// </summary>
        [Fact]
        public void CancelOrderBooksTheRefundRequestAndCancelOrderGoodsIsLogged()
        {
            int uid;
            Site site = User(out uid, 1000);
            int parcel = Stored(site);
            int order = Ship(site, uid, parcel.ToString());
            decimal total = Dec(Db.Scalar("SELECT [TotalPrice] FROM [Symevik_Order] WHERE [OrderId]=@p0", order));
            // Another member is sent back from the order and his postback for the parcel is refused.
            int other;
            Site stranger = User(out other);
            stranger.Get("/usercenter/setOrderCancel.aspx?id=" + order);
            Assert.Equal("/usercenter/order.aspx", stranger.Location.AbsolutePath);
            stranger.Get("/usercenter/setCancel.aspx?id=" + parcel);
            Assert.Equal("/usercenter/myOrder.aspx", stranger.Location.AbsolutePath);
            stranger.Get("/usercenter/setCancel.aspx");
            // The other member's postback for the parcel is answered with the illegal-access
            // message, and IsCenceled stays 0.
            stranger.PostBack("/usercenter/setCancel.aspx?id=" + parcel, new Dictionary<string, string> { { stranger.NameOf("addbtn"), "确认退单" } });
            Assert.Contains("页面非法访问", stranger.Html);
            Assert.Equal(0, Int(Db.Scalar("SELECT [IsCenceled] FROM [Symevik_OrderGoods] WHERE [OrderGoodsId]=@p0", parcel)));

            site.Get("/usercenter/setOrderCancel.aspx?id=" + order);
            site.PostBack("/usercenter/setOrderCancel.aspx?id=" + order, new Dictionary<string, string> { { site.NameOf("usernotetb"), "不要了" }, { site.NameOf("addbtn"), "确认退单" } });
            Assert.Contains("退单申请已提交", site.Html);
            Assert.Equal(1, Int(Db.Scalar("SELECT [StatusId] FROM [Symevik_Order] WHERE [OrderId]=@p0", order)));
            // The refund row holds the order's full TotalPrice, with ProcessType 1, IsPaid 0 and
            // the refund payment text.
            Assert.Equal(total, Dec(Db.Scalar("SELECT [Amount] FROM [Symevik_Acount] WHERE [UserId]=@p0 AND [ProcessType]=1 AND [IsPaid]=0 AND [Payment]='订单退款'", uid)));

            site.Get("/usercenter/setCancel.aspx?id=" + parcel);
            site.PostBack("/usercenter/setCancel.aspx?id=" + parcel, new Dictionary<string, string> { { site.NameOf("addbtn"), "确认退单" } });
            Assert.Equal(1, Int(Db.Scalar("SELECT [IsCenceled] FROM [Symevik_OrderGoods] WHERE [OrderGoodsId]=@p0", parcel)));
            // The parcel's cancel is logged with ItemType 1 and the parcel's id, and opening
            // setCancel.aspx again sends the owner back to his order list.
            Assert.Equal("ORDERCANCEL", Db.Scalar("SELECT [ActionCode] FROM [Symevik_OrderLog] WHERE [ItemType]=1 AND [ItemId]=@p0", parcel));
            site.Get("/usercenter/setCancel.aspx?id=" + parcel);
            Assert.EndsWith("/usercenter/myOrder.aspx", site.Location.AbsolutePath);
        }

        /// <summary>
        /// A withdrawal above the balance is refused, one within it is stored, a second the same
        /// day is blocked, and the pending one can be withdrawn.
        /// </summary>
        [Fact]
        public void RefundRequestIsStoredOncePerDayAndCanBeWithdrawn()
        {
            int uid;
            Site site = User(out uid, 500);
            site.Get("/usercenter/refund.aspx");
            // Asking for 600 with 500 on the account stores no row at all.
            site.PostBack("/usercenter/refund.aspx", new Dictionary<string, string> {
                { site.NameOf("amounttb"), "600" }, { site.NameOf("check_codetb"), site.VerifyCode() }, { site.NameOf("addbtn"), "提交申请" } });
            Assert.Null(Db.Scalar("SELECT [Id] FROM [Symevik_Acount] WHERE [UserId]=@p0", uid));
            site.Get("/usercenter/refund.aspx");
            site.PostBack("/usercenter/refund.aspx", new Dictionary<string, string> {
                { site.NameOf("amounttb"), "150" }, { site.NameOf("usernotetb"), "提现" }, { site.NameOf("check_codetb"), site.VerifyCode() }, { site.NameOf("addbtn"), "提交申请" } });
            Assert.Equal(150m, Dec(Db.Scalar("SELECT [Amount] FROM [Symevik_Acount] WHERE [UserId]=@p0 AND [ProcessType]=1 AND [IsPaid]=0", uid)));
            Assert.Contains("处理中", site.Html);
            // A fresh session for the same member sees the once-per-day message on the form page.
            Site again = new Site();
            again.LoginUser((string)Db.Scalar("SELECT [UserName] FROM [Symevik_User] WHERE [UserId]=@p0", uid));
            Assert.Contains("今天您已经提交过提现申请", again.Get("/usercenter/refund.aspx"));

            // The first postback target on the refund page is fired, and the pending row's IsPaid
            // becomes 2.
            site.PostBack("/usercenter/refund.aspx", new Dictionary<string, string> { { "__EVENTTARGET", Target(site) }, { "__EVENTARGUMENT", "" } });
            Assert.Equal(2, Int(Db.Scalar("SELECT [IsPaid] FROM [Symevik_Acount] WHERE [UserId]=@p0", uid)));
        }

        /// <summary>
        /// Confirming receipt of a paid and shipped order sets StatusId 2, and the first appraisal
        /// is stored and earns points.
        /// </summary>
        [Fact]
        public void ConfirmReceiptFinishesTheOrderAndTheAppraisalBooksPoints()
        {
            int uid;
            Site site = User(out uid, 1000);
            int order = Ship(site, uid, Stored(site).ToString());
            Db.Scalar("UPDATE [Symevik_Order] SET [PaymentStatus]=1,[ShippingStatus]=1 WHERE [OrderId]=@p0", order);
            int points = Int(Db.Scalar("SELECT [PayPoints] FROM [Symevik_User] WHERE [UserId]=@p0", uid));
            string path = "/usercenter/confirmOrder.aspx?id=" + order;
            site.Get(path);
            // The confirm button, the appraise button and the appraisal post go in this order,
            // each posted to the page the last one left.
            site.PostBack(path, new Dictionary<string, string> { { site.NameOf("confirmBtn"), "确认收货" } });
            Assert.Equal(2, Int(Db.Scalar("SELECT [StatusId] FROM [Symevik_Order] WHERE [OrderId]=@p0", order)));
            site.PostBack(path, new Dictionary<string, string> { { site.NameOf("confirm2"), "评价订单" } });
            site.PostBack(path, new Dictionary<string, string> { { site.NameOf("appraiseCb"), "2" }, { site.NameOf("msgtb"), "很好" }, { site.NameOf("addappraiseBtn"), "提交评价" } });
            Assert.Contains("评论已成功提交", site.Html);
            Assert.Equal("很好", Db.Scalar("SELECT [Message] FROM [Symevik_Appraise] WHERE [ItemId]=@p0 AND [UserId]=@p1 AND [Appraise]=2", order, uid));
            decimal shipping = Dec(Db.Scalar("SELECT [ShippingPrice] FROM [Symevik_Order] WHERE [OrderId]=@p0", order));
            // AppraisePoints is read from src/config/general.config under the repository root, so
            // the test follows the configured factor.
            int factor = int.Parse(System.Xml.Linq.XDocument.Load(System.IO.Path.Combine(Site.RepoRoot, "src/config/general.config")).Root.Element("AppraisePoints").Value);
            // The points added are shipping price times the factor, cut to an integer: a shipping
            // price of 12.34 with a factor of 1 adds 12.
            Assert.Equal(points + (int)(shipping * factor), Int(Db.Scalar("SELECT [PayPoints] FROM [Symevik_User] WHERE [UserId]=@p0", uid)));
            Assert.Contains("很好", site.Get("/usercenter/myReviews.aspx"));

            // Going through the same steps again for the same order ends with the
            // already-appraised message.
            site.Get(path);
            site.PostBack(path, new Dictionary<string, string> { { site.NameOf("confirmBtn"), "确认收货" } });
            site.PostBack(path, new Dictionary<string, string> { { site.NameOf("confirm2"), "评价订单" } });
            site.PostBack(path, new Dictionary<string, string> { { site.NameOf("msgtb"), "再评" }, { site.NameOf("addappraiseBtn"), "提交评价" } });
            Assert.Contains("您已经提交过评价", site.Html);
        }

        private static object[] Row(string sql)
        {
            // Row reads the first row of any SELECT into an array in the SELECT's column order,
            // with its own connection; callers index it by that order.
            using (MySqlConnector.MySqlConnection conn = new MySqlConnector.MySqlConnection(Db.ConnectionString))
            {
                conn.Open();
                using (MySqlConnector.MySqlDataReader r = new MySqlConnector.MySqlCommand(sql, conn).ExecuteReader())
                {
                    // Only the first row is read, so each query passed here filters to a single
                    // row by key.
                    r.Read();
                    object[] values = new object[r.FieldCount];
                    r.GetValues(values);
                    return values;
                }
            }
        }
    }
}
