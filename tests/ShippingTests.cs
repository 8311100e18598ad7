/*
 * Checks the public shipping side and several AJAX helpers: estimates, route and warehouse
 * lookups, freight sums, tracking pages, order detail, cart and order-goods edits, and attribute
 * loading. Route seeds a whole origin-to-destination route with known prices and removes it in
 * Dispose, so the tests that use it wrap it in using. Member registers and logs in a fresh user
 * and returns the user's id, which NewOrder and the inserted rows use for ownership checks. The
 * price-rule tests call ShippingCenter.CalShippingPrice directly with small numbers.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using Symevik.Core;
using Xunit;

namespace Symevik.Tests
{
    /// <summary>Shipping estimate, delivery tracking, order detail and the cart / order-goods helpers.</summary>
    public class ShippingTests
    {
        private static string Tag()
        {
            return Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        private static int Insert(string sql, params object[] args)
        {
            // Converting the scalar of SELECT LAST_INSERT_ID() gives the new row's id as an int.
            return Convert.ToInt32(Db.Scalar(sql + "; SELECT LAST_INSERT_ID()", args));
        }

        /// <summary>
        /// Own route: a warehouse in a new origin area and a shipping method to a new destination area. First 1 for
        /// 10, every started 0.5 above it 3, volume divisor 100, 2 per unit of volume weight above the weight,
        /// discount 0.8; the warehouse charges 0.1 storage per weight unit and 1 operation per parcel.
        /// </summary>
        private class Route : IDisposable
        {
            /// <summary>
            /// The field initialiser runs before the constructor body, so every row inserted there
            /// can carry Name.
            /// </summary>
            public string Name = "线路" + Tag();
            public int Origin, Dest, HouseId, ShippingId;

            /// <summary>
            /// mustAgree and agreement only reach the ShippingConfig row.
            /// </summary>
            public Route(int mustAgree = 0, string agreement = "")
            {
                Origin = Insert("INSERT INTO [Symevik_Area] ([ParentId],[Name],[Depth],[SortId]) VALUES (0,@p0,1,99)", "始发" + Name);
                Dest = Insert("INSERT INTO [Symevik_Area] ([ParentId],[Name],[Depth],[SortId]) VALUES (0,@p0,1,99)", "到达" + Name);
                // Storage 0.10 and Operate 1.00 are the warehouse fees the freight test sums.
                HouseId = Insert("INSERT INTO [Symevik_Warehouse] ([HouseName],[AreaId],[AreaName],[Storage],[StorageBM],[Operate],[OperateBM],[CurrencyId],[CurrencyCode])"
                    + " VALUES (@p0,@p1,@p2,0.10,0,1.00,0,1,'$')", "仓" + Name, Origin, "始发" + Name);
                // Code EST, currency ¥, unit kg and MaxWeight 30 reappear in the route lists and
                // in the estimate table.
                ShippingId = Insert("INSERT INTO [Symevik_Shipping] ([ShippingName],[ShippingCode],[Weight],[AddWeight],[Price],[AddPrice],[HeavyVolume],[VolumePrice],[Discount],[CurrencyId],[CurrencyCode],[WeightUnit],[MaxWeight])"
                    + " VALUES (@p0,'EST',1,0.5,10,3,100,2,0.8,1,'¥','kg',30)", Name);
                Db.Scalar("INSERT INTO [Symevik_ShippingConfig] ([ShippingId],[Origin],[Destination],[Agreement],[MustAgree]) VALUES (@p0,@p1,@p2,@p3,@p4)",
                    ShippingId, Origin, Dest, agreement, mustAgree);
            }

            /// <summary>Takes the route out of the site's public lists again.</summary>
            public void Dispose()
            {
                // Everything is deleted by the ids saved at construction; @p0 serves both the
                // config and the method.
                Db.Scalar("DELETE FROM [Symevik_ShippingConfig] WHERE [ShippingId]=@p0; DELETE FROM [Symevik_Shipping] WHERE [ShippingId]=@p0;"
                    + " DELETE FROM [Symevik_Warehouse] WHERE [HouseId]=@p1; DELETE FROM [Symevik_Area] WHERE [Id] IN (@p2,@p3)", ShippingId, HouseId, Origin, Dest);
            }
        }

        private static Site Member(out int userId, out string name)
        {
            Site site = new Site();
            name = site.NewUser("sh");
            site.LoginUser(name);
            // The id is read back by name for orders and carts that must belong to this user.
            userId = Convert.ToInt32(Db.Scalar("SELECT [UserId] FROM [Symevik_User] WHERE [UserName]=@p0", name));
            return site;
        }

        private static int NewOrder(int userId, string name, string orderNo, int shippingId)
        {
            // Recipient, address, paid status and the 42.50 total are fixed; the order detail test
            // expects that total.
            return Insert("INSERT INTO [Symevik_Order] ([OrderNo],[UserId],[UserName],[OrderTime],[ShippingId],[ShippingName],[ShipTo],[Address],[TotalPrice],[PaymentStatus])"
                + " VALUES (@p0,@p1,@p2,NOW(),@p3,'经济线','张三','人民路1号',42.50,1)", orderNo, userId, name, shippingId);
        }

        // ---- job 1: shipping estimate ----

        [Fact]
        public void EstimatePricesEachRouteOfWarehouseAndDestinationAndRefusesAMissingWeight()
        {
            using (Route r = new Route())
            {
                Site site = new Site();
                string page = site.Get("/estimates.aspx");
                Assert.Contains("仓" + r.Name, page);
                Assert.Contains("<option value=\"" + r.Dest + "\">到达" + r.Name, page);

                // Weight 2, 10 x 10 x 10: 10 + 2 steps x 3 = 16, volume weight 10 exceeds 2 by 8 -> +16, x 0.8 = 25.6;
                // the role columns apply the roles' discounts (0.95 and 0.9 in the seed).
                string table = site.Get("/tools/load_estimate.aspx?hid=" + r.HouseId + "&dest=" + r.Dest + "&w=2&l=10&wi=10&h=10");
                Assert.Contains("<td>" + r.Name + "</td><td>¥25.6</td>", table);
                Assert.Contains("<td>¥24.32</td><td>¥23.04</td>", table);

                // An empty w is invalid input.
                Assert.Equal("参数不合法！", site.Get("/tools/load_estimate.aspx?hid=" + r.HouseId + "&dest=" + r.Dest + "&w=&l=10&wi=10&h=10"));
                // No config leads from the warehouse to its own origin area, so the route is
                // refused.
                Assert.Equal("暂不支持该线路！", site.Get("/tools/load_estimate.aspx?hid=" + r.HouseId + "&dest=" + r.Origin + "&w=2&l=0&wi=0&h=0"));
            }
        }

        [Fact]
        public void RouteListsOfAWarehouseGiveItsMethodsAgreementAndAddress()
        {
            // The agreement is stored HTML-escaped and is expected back as markup.
            using (Route r = new Route(1, "&lt;b&gt;须知&lt;/b&gt;"))
            {
                int uid; string name;
                Site site = Member(out uid, out name);
                // The option carries MaxWeight 30 as rel and the weight unit.
                Assert.Contains("<option value=\"" + r.ShippingId + "\" rel=\"30\" unit=\"kg\">" + r.Name + "</option>", site.Get("/tools/load_shipping.aspx?hid=" + r.HouseId));
                Assert.Contains("symbol=\"¥\"", site.Get("/tools/load_shipping.aspx?origin=" + r.Origin + "&areaid=" + r.Dest));
                Assert.Contains("\"ShippingName\":\"" + r.Name + "\"", site.Get("/tools/load_shippinglist.aspx?hid=" + r.HouseId + "&dest=" + r.Dest));
                // A destination with no route gives an empty answer.
                Assert.Equal("", site.Get("/tools/load_shippinglist.aspx?hid=" + r.HouseId + "&dest=" + r.Origin));
                // The answer is form-encoded, so + is turned into a space before unescaping.
                Assert.Equal("<b>须知</b>", Uri.UnescapeDataString(site.Get("/tools/load_shippingAgreement.aspx?id=" + r.ShippingId).Replace('+', ' ')));
                Assert.Contains("\"HouseName\":\"仓" + r.Name + "\"", site.Get("/tools/get_warehouse.aspx?hid=" + r.HouseId));
                // An unknown warehouse id answers -1.
                Assert.Equal("-1", site.Get("/tools/get_warehouse.aspx?hid=999999"));
            }
        }

        [Fact]
        public void ParcelsFreightAddsEachParcelAndWarehouseFees()
        {
            using (Route r = new Route())
            {
                int uid; string name;
                Site site = Member(out uid, out name);
                string q = "/tools/cal_shippingPrice.aspx?hid=" + r.HouseId + "&s=" + r.ShippingId;
                // Parcels of 2 and 3: (16 + 22) x 0.8 = 30.4; storage 0.1 x 5 + operation 1 x 2 = 2.5.
                string[] parts = site.Get(q + "&w=2,3&vol=0,0&sign=1").Split('|');
                Assert.Equal(30.4m, decimal.Parse(parts[0]));
                Assert.Equal(2.5m, decimal.Parse(parts[1]));
                // A discount multiplies the freight; a missing weight is refused.
                Assert.Equal(15.2m, decimal.Parse(site.Get(q + "&w=2,3&vol=0,0&sign=1&dis=0.5").Split('|')[0]));
                // An empty weight answers -2, and a missing method s answers -1.
                Assert.Equal("-2", site.Get(q + "&w=&vol=&sign=1"));
                Assert.Equal("-1", site.Get("/tools/cal_shippingPrice.aspx?hid=" + r.HouseId + "&w=2&vol=0"));
                // Unsigned: the cost (32.9) divided by the method's currency rate, and whether the user's balance covers it.
                parts = site.Get(q + "&w=2,3&vol=0,0").Split('|');
                decimal rate = Convert.ToDecimal(Db.Scalar("SELECT [ExchangeRate] FROM [Symevik_Currency] WHERE [CId]=1"));
                // 32.9 is the freight 30.4 plus the fees 2.5. The expected value divides in double
                // and rounds to two places.
                Assert.Equal(decimal.Round((decimal)(32.9 / (double)rate), 2), decimal.Parse(parts[0]));
                Assert.Equal("0", parts[1]);
            }
        }

        [Fact]
        public void OrderShippingPriceUsesTheMethodsFirstAndAddedWeight()
        {
            using (Route r = new Route())
            {
                int uid; string name;
                Site site = Member(out uid, out name);
                int orderId = NewOrder(uid, name, "SP" + Tag(), r.ShippingId);
                // 2.5: 10 + 3 started halves x 3 = 19, x 0.8 = 15.2.
                string answer = site.Get("/include/get_shippingprice.aspx?id=" + orderId + "&sid=" + r.ShippingId + "&weight=2.5");
                // The answer ends with the price after its last bar and names the method in
                // brackets.
                Assert.Equal(15.2m, decimal.Parse(answer.Substring(answer.LastIndexOf('|') + 1)));
                Assert.Contains("[" + r.Name + "]", answer);
                // An unknown order id answers 0.
                Assert.Equal("0", site.Get("/include/get_shippingprice.aspx?id=999999&sid=" + r.ShippingId + "&weight=2.5"));
            }
        }

        // ---- price rules ----

        [Fact]
        public void FirstWeightCoversUpToItThenEachStartedAddedWeightCosts()
        {
            // The arguments here are weight, first and added weight (both 1), price 8, added price
            // 4 and discount 1, then allowance, volume weight and volume price, all 0. 6 is the
            // comparison's decimal precision. 1.2 is one started step, so 12; 3 is two steps, so
            // 16; 0.3 stays at 8.
            Assert.Equal(8, ShippingCenter.CalShippingPrice(1, 1, 1, 8, 4, 1, 0, 0, 0), 6);
            Assert.Equal(12, ShippingCenter.CalShippingPrice(1.2, 1, 1, 8, 4, 1, 0, 0, 0), 6);
            Assert.Equal(16, ShippingCenter.CalShippingPrice(3, 1, 1, 8, 4, 1, 0, 0, 0), 6);
            Assert.Equal(8, ShippingCenter.CalShippingPrice(0.3, 1, 1, 8, 4, 1, 0, 0, 0), 6);
        }

        [Fact]
        public void VolumeWeightAboveTheWeightAndItsAllowanceCostsTheVolumePrice()
        {
            // Weight 2 costs 12. Volume weight 5 exceeds it by 3, at 2 each, so 18. An allowance
            // of 1 leaves 2 units, so 16. Volume 1.5 below the weight adds nothing.
            Assert.Equal(18, ShippingCenter.CalShippingPrice(2, 1, 1, 8, 4, 1, 0, 5, 2), 6);
            Assert.Equal(16, ShippingCenter.CalShippingPrice(2, 1, 1, 8, 4, 1, 1, 5, 2), 6);
            Assert.Equal(12, ShippingCenter.CalShippingPrice(2, 1, 1, 8, 4, 1, 0, 1.5, 2), 6);
        }

        [Fact]
        public void DiscountMultipliesTheWholeFreight()
        {
            Assert.Equal(9, ShippingCenter.CalShippingPrice(2, 1, 1, 8, 4, 0.5, 0, 5, 2), 6);
            // Discount 0 leaves the full 18, so zero acts as no discount.
            Assert.Equal(18, ShippingCenter.CalShippingPrice(2, 1, 1, 8, 4, 0, 0, 5, 2), 6);
        }

        // ---- job 2: tracking ----

        private static string NewDelivery(int orderId, string orderNo, params string[] messages)
        {
            // Each message gets an ActionTime one day later, from 2024-03-01, so message order is
            // also time order; the date pattern holds for up to nine messages.
            string no = "DN" + Tag();
            // StatusId 1 stores the delivery as sent.
            int id = Insert("INSERT INTO [Symevik_Delivery] ([DeliveryNo],[OrderId],[OrderNo],[ShippingName],[ShipTo],[Address],[StatusId],[AddTime]) VALUES (@p0,@p1,@p2,'经济线','李四','北京路2号',1,NOW())", no, orderId, orderNo);
            for (int i = 0; i < messages.Length; i++)
                Db.Scalar("INSERT INTO [Symevik_Delivery_Track] ([DeliverId],[DeliveryNo],[OrderId],[OrderNo],[ActionTime],[Message],[Operator]) VALUES (@p0,@p1,@p2,@p3,@p4,@p5,'op')",
                    id, no, orderId, orderNo, "2024-03-0" + (i + 1) + " 10:00:00", messages[i]);
            return no;
        }

        [Fact]
        public void HomeSearchTracksSeveralWaybillsInOrderAndNamesAnUnknownOne()
        {
            string no1 = NewDelivery(0, "", "已揽收" + Tag(), "已到达" + Tag());
            string no2 = NewDelivery(0, "", "已签收" + Tag());
            Site site = new Site();
            site.Get("/");
            // The verification code is read from the site and posted with the search form.
            string code = site.VerifyCode();
            // Three numbers separated by CRLF, the last one unknown; the post must end on
            // check_delivery.
            site.PostBack("/", new Dictionary<string, string> { { site.NameOf("ordernotb"), no1 + "\r\n" + no2 + "\r\nNOSUCH" }, { site.NameOf("codetb"), code }, { site.NameOf("searchbtn"), "查询" } });
            Assert.Contains("check_delivery.aspx", site.Location.ToString());
            Assert.Contains("<div id=\"o-" + no1 + "\" rel=\"" + no1 + "\">", site.Html);
            Assert.Contains("<div id=\"o-" + no2 + "\" rel=\"" + no2 + "\">", site.Html);

            string first = (string)Db.Scalar("SELECT [Message] FROM [Symevik_Delivery_Track] WHERE [DeliveryNo]=@p0 ORDER BY [TackId] LIMIT 1", no1);
            string second = (string)Db.Scalar("SELECT [Message] FROM [Symevik_Delivery_Track] WHERE [DeliveryNo]=@p0 ORDER BY [TackId] DESC LIMIT 1", no1);
            string track = site.Get("/tools/get_track.aspx?delivery=" + no1);
            // The first inserted message must appear on the track page before the last one.
            Assert.True(track.IndexOf(first) >= 0 && track.IndexOf(first) < track.IndexOf(second));
            Assert.Equal("运单NOSUCH不存在！", site.Get("/tools/get_track.aspx?delivery=NOSUCH"));
        }

        [Fact]
        public void OrderTrackShowsTheOrderLogAndItsWaybills()
        {
            int uid; string name;
            Site site = Member(out uid, out name);
            string orderNo = "SE" + Tag();
            int orderId = NewOrder(uid, name, orderNo, 1);
            Db.Scalar("INSERT INTO [Symevik_OrderLog] ([ActionTime],[ItemId],[ItemType],[Remark],[UserName]) VALUES ('2024-03-01 09:00:00',@p0,0,'订单已提交',@p1)", orderId, name);
            string msg = "航班起飞" + Tag();
            string no = NewDelivery(orderId, orderNo, msg);

            // The trailing bar in no= makes an empty entry, which must not break the page.
            Assert.Contains("<div id=\"orderno-" + orderNo + "\" rel=\"" + orderNo + "\">", site.Get("/order_track.aspx?no=" + orderNo + "|"));
            string log = site.Get("/tools/get_orderTrack.aspx?t=1&orderno=" + orderNo);
            Assert.Contains("订单已提交", log);
            Assert.Contains("运单号：" + no, log);
            Assert.Contains(msg, log);
            // An unknown order number gives an empty answer.
            Assert.Equal("", site.Get("/tools/get_orderTrack.aspx?t=1&orderno=NOSUCH"));
            // With t=1, get_track takes an order number and shows its waybills' messages.
            Assert.Contains(msg, site.Get("/tools/get_track.aspx?t=1&delivery=" + orderNo));
            Assert.Contains("/check_delivery.aspx?no=" + no, site.Get("/tools/get_deliveryNo.aspx?id=" + orderId));
        }

        [Fact]
        public void DeliveryInfoAnswersTheCompanysNumberAsJson()
        {
            string msg = "派送中" + Tag();
            string no = NewDelivery(0, "", msg);
            Site site = new Site();
            string json = site.Get("/tools/get_delivery_info.aspx?transfer_company_name=" + Uri.EscapeDataString("Symevik Express") + "&order_number=" + no);
            // code 0 is answered for this company and a known number, with the latest message as
            // content.
            Assert.Contains("\"code\":\"0\"", json);
            Assert.Contains("\"status\":\"2\"", json);
            Assert.Contains("\"content\":\"" + msg + "\"", json);
            // An unknown number answers code 2, and another company name answers code 1.
            Assert.Contains("\"code\":\"2\"", site.Get("/tools/get_delivery_info.aspx?transfer_company_name=" + Uri.EscapeDataString("Symevik Express") + "&order_number=NOSUCH"));
            Assert.Contains("\"code\":\"1\"", site.Get("/tools/get_delivery_info.aspx?transfer_company_name=other&order_number=" + no));
        }

        [Fact]
        public void SeveralNumbersSplitOnBarsAndSkipEmptyOnes()
        {
            Site site = new Site();
            string html = site.Get("/check_delivery.aspx?type=1&no=A1||B2|");
            Assert.Contains("<div id=\"orderno-A1\" rel=\"A1\">", html);
            Assert.Contains("<div id=\"orderno-B2\" rel=\"B2\">", html);
            // Splitting on the label counts the order blocks; two means the empty segments between
            // and after the bars were dropped.
            Assert.Equal(2, html.Split(new[] { "订单号：" }, StringSplitOptions.None).Length - 1);
        }

        // ---- job 3: order detail ----

        [Fact]
        public void OrderDetailShowsWaybillsParcelsShippingAndLogToItsOwner()
        {
            int uid; string name;
            Site site = Member(out uid, out name);
            string orderNo = "SE" + Tag();
            int orderId = NewOrder(uid, name, orderNo, 1);
            string no = NewDelivery(orderId, orderNo);
            string tracking = "1Z" + Tag();
            // ShippingOrder on the goods row holds a tracking number that the detail page must
            // show.
            Db.Scalar("INSERT INTO [Symevik_OrderGoods] ([OrderId],[ModelId],[UserId],[GoodsName],[ShippingOrder],[Quantity]) VALUES (@p0,2,@p1,'鞋子',@p2,1)", orderId, uid, tracking);
            Db.Scalar("INSERT INTO [Symevik_OrderLog] ([ActionTime],[ItemId],[ItemType],[Remark],[UserName]) VALUES ('2024-03-01 09:00:00',@p0,0,'订单已付款',@p1)", orderId, name);

            string html = site.Get("/orderdetail.aspx?orderid=" + orderId);
            Assert.Contains("订单" + orderNo, html);
            Assert.Contains(no, html);
            Assert.Contains(tracking, html);
            Assert.Contains("订单已付款", html);
            // The code of method 1 is read from the table.
            Assert.Contains((string)Db.Scalar("SELECT [ShippingCode] FROM [Symevik_Shipping] WHERE [ShippingId]=1"), html);
            Assert.Contains("合计费用： $42.50", html);

            int other; string otherName;
            Site stranger = Member(out other, out otherName);
            // A second member opening the same order id must not see its number.
            stranger.Get("/orderdetail.aspx?orderid=" + orderId);
            Assert.DoesNotContain(orderNo, stranger.Html);
        }

        // ---- job 4: cart and order-goods helpers ----

        [Fact]
        public void AjaxCartChangesAndRemovesMemberLinesAndAnswersTotals()
        {
            int uid; string name;
            Site site = Member(out uid, out name);
            Guid a = Guid.NewGuid(), b = Guid.NewGuid();
            Db.Scalar("INSERT INTO [Symevik_UserCart] ([CartId],[UserId],[GoodsId],[GoodsName],[Price],[Quantity],[Enabled],[AddTime]) VALUES (@p0,@p1,1,'A',5,2,1,'2024-01-01'),(@p2,@p1,2,'B',3,1,1,'2024-01-02')", a.ToString(), uid, b.ToString());
            // Quantity 4 for A gives 4 x 5 = 20 plus B's 3 = 23.00. The answer is the total, the
            // total again without decimals, then 20.00 for line A.
            Assert.Equal("23.00|23|20.00", site.Get("/include/ajax_cart.aspx?type=0&cartid=" + a + "&number=4&index=0"));
            Assert.Equal(4, Convert.ToInt32(Db.Scalar("SELECT [Quantity] FROM [Symevik_UserCart] WHERE [CartId]=@p0", a.ToString())));
            Assert.Equal("20.00|20|20.00", site.Get("/include/ajax_cart.aspx?type=1&cartid=" + b + "&index=0"));
            // Removing B clears Enabled and keeps the row.
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("SELECT [Enabled] FROM [Symevik_UserCart] WHERE [CartId]=@p0", b.ToString())));
        }

        [Fact]
        public void EditOrderGoodsComparesTheNewPriceWithTheOld()
        {
            int uid; string name;
            Site site = Member(out uid, out name);
            int ogId = Insert("INSERT INTO [Symevik_OrderGoods] ([OrderId],[ModelId],[UserId],[GoodsName],[ItemAdjustedPrice],[Quantity]) VALUES (0,1,@p0,'杯子',10,2)", uid);
            string answer = site.Get("/include/edit_og.aspx?id=" + ogId + "&price=12&num=3");
            // Old 10 x 2 = 20, new 12 x 3 = 36, so 16 more is to be paid.
            Assert.Equal(16m, decimal.Parse(answer.Substring(answer.LastIndexOf('|') + 1)));
            Assert.Contains("还需另外支付", answer);
            // A non-numeric price answers -1. An unknown id, or a row of another user, answers 0.
            Assert.Equal("-1", site.Get("/include/edit_og.aspx?id=" + ogId + "&price=abc&num=3"));
            Assert.Equal("0", site.Get("/include/edit_og.aspx?id=999999&price=12&num=3"));
            int other; string otherName;
            Assert.Equal("0", Member(out other, out otherName).Get("/include/edit_og.aspx?id=" + ogId + "&price=12&num=3"));
        }

        [Fact]
        public async System.Threading.Tasks.Task LoadAttrBuildsTheTypesAttributesWithTheGoodsValuesForTheSitesOwnPages()
        {
            int typeId = Insert("INSERT INTO [Symevik_GoodsType] ([TypeName]) VALUES (@p0)", "型" + Tag());
            // The choices are split by CRLF; AttrType 0 renders as a select, and 1 renders as
            // check boxes.
            int attr = Insert("INSERT INTO [Symevik_Attribute] ([TypeId],[AttrName],[AttrType],[AttrValue],[InputType]) VALUES (@p0,'颜色',0,'红\r\n蓝',1)", typeId);
            int spec = Insert("INSERT INTO [Symevik_Attribute] ([TypeId],[AttrName],[AttrType],[AttrValue],[FormatType]) VALUES (@p0,'尺码',1,'S\r\nM','nvarchar')", typeId);
            // A high random goods id keeps these attribute rows apart from real goods.
            int goodsId = 900000 + new Random().Next(99999);
            Db.Scalar("INSERT INTO [Symevik_GoodsAttribute] ([GoodsId],[AttrId],[AttrValue]) VALUES (@p0,@p1,'蓝'),(@p0,@p2,'M')", goodsId, attr, spec);

            try
            {
                HttpClient http = new HttpClient();
                // The referrer names an admin page. The same request from a new Site, sent without
                // that referrer, answers empty.
                http.DefaultRequestHeaders.Referrer = new Uri(Site.Root + "/manager/goods/edit_goods.aspx");
                string attrs = await http.GetStringAsync(Site.Root + "/include/load_attr.aspx?gid=" + goodsId + "&id=" + typeId);
                Assert.Contains("<select name=\"ctr" + attr + "\" id=\"ctr" + attr + "\"><option value='红'>红</option><option value='蓝' selected=\"selected\">蓝</option></select>", attrs);
                string specs = await http.GetStringAsync(Site.Root + "/include/load_attr.aspx?gid=" + goodsId + "&id=" + typeId + "&s=1");
                Assert.Contains("value=\"M\" name=\"set" + spec + "[1]\" onclick=\"ReloadParam()\" checked=\"checked\"", specs);
                // [1] is M's index among S and M, and the LoadParam call lists that checked box.
                Assert.Contains("LoadParam('#param" + typeId + "','set" + spec + "[1],|','" + spec + ",')", specs);
                Assert.Equal("", new Site().Get("/include/load_attr.aspx?gid=" + goodsId + "&id=" + typeId));
            }
            finally
            {
                Db.Scalar("DELETE FROM [Symevik_GoodsAttribute] WHERE [GoodsId]=@p0; DELETE FROM [Symevik_Attribute] WHERE [TypeId]=@p1; DELETE FROM [Symevik_GoodsType] WHERE [TypeId]=@p1", goodsId, typeId);
            }
        }

        [Fact]
        public void LoadSetParamAnswersNothing()
        {
            Site site = new Site();
            Assert.Equal("", site.Get("/include/load_setParam.aspx?el=a|b&ov=&aid=1,2"));
            // The empty answer must still come with status OK.
            Assert.Equal(System.Net.HttpStatusCode.OK, site.Status);
        }
    }
}
