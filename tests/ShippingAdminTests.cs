/*
 * Exercises the back-office shipping pages from end to end. Each test seeds rows with SQL helpers,
 * drives admin pages by fetching them and posting name/value pairs, then checks both the returned
 * HTML and the stored rows. Tag gives every run unique names and numbers, so a test can find its
 * own rows among existing data. Save fetches a page before posting it, while Post reuses whatever
 * page was loaded last. Export and Upload build their form from Fields, the hidden and text inputs
 * of the last fetched page, and send it with the site's cookies. Several tests delete their rows
 * at the end.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Symevik.Tests
{
    /// <summary>Back office areas, shipping methods, deliveries, tracks, warehouses, services, statistics.</summary>
    public class ShippingAdminTests
    {
        private static string Tag()
        {
            // Ten hex characters of a fresh GUID, used as a suffix so names and numbers from this
            // run do not collide with earlier runs or with other tests.
            return Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        private static int Insert(string sql, params object[] args)
        {
            // SELECT LAST_INSERT_ID() is appended so the same call returns the id of the row just
            // inserted. In MySQL that id is per connection, so both statements must run together.
            return Db.Int(sql + "; SELECT LAST_INSERT_ID()", args);
        }

        private static Site Admin()
        {
            // A new Site per test keeps cookies and the last page apart between tests.
            Site site = new Site();
            site.LoginAdmin();
            return site;
        }

        /// <summary>Opens a page and posts it back with the given name/value pairs (a button among them).</summary>
        private static string Save(Site site, string path, params string[] pairs)
        {
            // The GET comes first, so the postback is made against the page just served.
            site.Get(path);
            return Post(site, path, pairs);
        }

        private static string Post(Site site, string path, params string[] pairs)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            // Pairs are read two at a time as name then value. The i + 1 bound drops an odd
            // trailing entry, and a repeated name keeps its last value.
            for (int i = 0; i + 1 < pairs.Length; i += 2)
                form[pairs[i]] = pairs[i + 1];
            return site.PostBack(path, form);
        }

        private static int TopArea(string name)
        {
            // A top-level area has parent 0, depth 1 and path '0,', the root shape the tree test
            // builds on. Sort 99 is fixed.
            return Insert("INSERT INTO [Symevik_Area] ([ParentId],[Name],[Depth],[SortId],[ParentPath]) VALUES (0,@p0,1,99,'0,')", name);
        }

        // ---- job 1: areas and area groups ----

        [Fact]
        public void AreasAndGroupsAreAddedEditedAndDeleted()
        {
            string t = Tag();
            Site site = Admin();
            Assert.Contains("区域分组添加成功", Save(site, "/manager/shipping/edit_areagroup.aspx", "nametb", "组" + t, "addbtn", "x"));
            // Posting the same group name a second time must fail, so group names are expected to
            // be unique.
            Assert.Contains("区域分组添加失败", Save(site, "/manager/shipping/edit_areagroup.aspx", "nametb", "组" + t, "addbtn", "x"));
            int gid = Db.Int("SELECT [GroupId] FROM [Symevik_AreaGroup] WHERE [GroupName]=@p0", "组" + t);
            // With ?id= the same page updates instead of adding. The new name lets later checks
            // see that the rename happened.
            Assert.Contains("区域分组更新成功", Save(site, "/manager/shipping/edit_areagroup.aspx?id=" + gid, "nametb", "新组" + t, "addbtn", "x"));

            // Parentdpl 0 makes a top-level area, and areagroupdpl ties it to the new group, whose
            // link is checked again after the group is deleted.
            Assert.Contains("区域信息已成功添加", Save(site, "/manager/shipping/edit_area.aspx", "Nametb", "国" + t, "Parentdpl", "0", "areagroupdpl", gid.ToString(), "addbtn", "x"));
            int top = Db.Int("SELECT [Id] FROM [Symevik_Area] WHERE [Name]=@p0", "国" + t);
            Assert.Contains("区域信息已成功添加", Save(site, "/manager/shipping/edit_area.aspx", "Nametb", "省" + t, "Parentdpl", top.ToString(), "addbtn", "x"));
            // The same name twice under one parent is refused; an empty name is asked for again.
            Assert.Contains("区域信息已存在", Save(site, "/manager/shipping/edit_area.aspx", "Nametb", "省" + t, "Parentdpl", top.ToString(), "addbtn", "x"));
            Assert.Contains("此项不能为空", Save(site, "/manager/shipping/edit_area.aspx", "Nametb", "", "addbtn", "x"));
            int sub = Db.Int("SELECT [Id] FROM [Symevik_Area] WHERE [Name]=@p0", "省" + t);
            // Editing by id renames the child under the same parent; the parent's list must then
            // show the new name.
            Assert.Contains("区域信息已成功更新", Save(site, "/manager/shipping/edit_area.aspx?id=" + sub, "Nametb", "州" + t, "Parentdpl", top.ToString(), "addbtn", "x"));

            Assert.Contains("州" + t, site.Get("/manager/shipping/admin_area.aspx?pid=" + top));
            // An anonymous Site must see the top area as an option on the public estimate page,
            // with its id as the value.
            Assert.Contains("<option value=\"" + top + "\">国" + t, new Site().Get("/estimates.aspx"));
            Assert.Contains("新组" + t, site.Get("/manager/shipping/admin_areagroup.aspx"));

            // Ticked groups are deleted; their areas are left without a group.
            Post(site, "/manager/shipping/admin_areagroup.aspx", Site.RowCheckBox(site.Html, "新组" + t), "on", "delbtn", "x");
            Assert.DoesNotContain("新组" + t, site.Html);
            Assert.Equal(0, Db.Int("SELECT [GroupId] FROM [Symevik_Area] WHERE [Id]=@p0", top));

            // The list is fetched again so the delete link is taken from the current page. It is
            // posted as __EVENTTARGET, the WebForms way of firing a link button.
            site.Get("/manager/shipping/admin_area.aspx");
            Post(site, "/manager/shipping/admin_area.aspx", "__EVENTTARGET", Site.RowLink(site.Html, "pid=" + top + "\"", "delLb"));
            // Deleting the top area also removes its child, so both ids count zero.
            Assert.Equal(0, Db.Int("SELECT COUNT(*) FROM [Symevik_Area] WHERE [Id] IN (@p0,@p1)", top, sub));
        }

        [Fact]
        public void AreaTreeKeepsDepthPathAndGroupOfSubtrees()
        {
            string t = Tag();
            Site site = Admin();
            // Only 丁 gets the group, so a move under it can show the group being passed on.
            int g = Insert("INSERT INTO [Symevik_AreaGroup] ([GroupName]) VALUES (@p0)", "树" + t);
            int a = TopArea("甲" + t), d = TopArea("丁" + t);
            Db.Scalar("UPDATE [Symevik_Area] SET [GroupId]=@p0 WHERE [Id]=@p1", g, d);
            // 乙 and 丙 are added through the page so that the page computes their depth and path: 甲
            // at depth 1, then 乙, then 丙.
            Save(site, "/manager/shipping/edit_area.aspx", "Nametb", "乙" + t, "Parentdpl", a.ToString(), "addbtn", "x");
            int b = Db.Int("SELECT [Id] FROM [Symevik_Area] WHERE [Name]=@p0", "乙" + t);
            Save(site, "/manager/shipping/edit_area.aspx", "Nametb", "丙" + t, "Parentdpl", b.ToString(), "addbtn", "x");
            int c = Db.Int("SELECT [Id] FROM [Symevik_Area] WHERE [Name]=@p0", "丙" + t);
            // 丙 must read depth 3 and the path of its ancestor ids; with 甲=5 and 乙=6 the string is
            // 3|0,5,6,.
            Assert.Equal("3|0," + a + "," + b + ",", Db.Scalar("SELECT CONCAT([Depth],'|',[ParentPath]) FROM [Symevik_Area] WHERE [Id]=@p0", c));

            // Moving 乙 under 丁 moves 丙 along and gives both 丁's group.
            Save(site, "/manager/shipping/edit_area.aspx?id=" + b, "Parentdpl", d.ToString(), "addbtn", "x");
            // After the move, 丁 replaces 甲 in 丙's path while the depth stays 3, and 丙's GroupId
            // now equals 丁's group.
            Assert.Equal("3|0," + d + "," + b + ",|" + g, Db.Scalar("SELECT CONCAT([Depth],'|',[ParentPath],'|',[GroupId]) FROM [Symevik_Area] WHERE [Id]=@p0", c));
            // The value 1 means SubCount counts only the direct child 乙, not 丙 one level lower.
            Assert.Equal(1, Db.Int("SELECT [SubCount] FROM [Symevik_Area] WHERE [Id]=@p0", d));
            // An area cannot move below its own child.
            Save(site, "/manager/shipping/edit_area.aspx?id=" + b, "Parentdpl", c.ToString(), "addbtn", "x");
            // 乙's ParentId still being 丁 shows that the refused move left the row as it was.
            Assert.Equal(d, Db.Int("SELECT [ParentId] FROM [Symevik_Area] WHERE [Id]=@p0", b));

            // Deleting 丁 deletes its whole subtree.
            site.Get("/manager/shipping/admin_area.aspx");
            Post(site, "/manager/shipping/admin_area.aspx", "__EVENTTARGET", Site.RowLink(site.Html, "pid=" + d + "\"", "delLb"));
            Assert.Equal(0, Db.Int("SELECT COUNT(*) FROM [Symevik_Area] WHERE [Id] IN (@p0,@p1,@p2)", d, b, c));
            // 甲 lost its child and was never deleted through the page, so it is removed here
            // together with the group.
            Db.Scalar("DELETE FROM [Symevik_Area] WHERE [Id]=@p0; DELETE FROM [Symevik_AreaGroup] WHERE [GroupId]=@p1", a, g);
        }

        // ---- job 2: shipping methods and their route configs ----

        [Fact]
        public void ShippingMethodWithRouteIsPricedByTheEstimate()
        {
            string t = Tag(), name = "线" + t;
            int origin = TopArea("起" + t), dest = TopArea("终" + t);
            // The estimate is asked for by warehouse id and destination, not by origin, so the
            // warehouse is placed in the origin area.
            int house = Insert("INSERT INTO [Symevik_Warehouse] ([HouseName],[AreaId],[AreaName],[CurrencyId],[CurrencyCode]) VALUES (@p0,@p1,'',1,'$')", "仓" + t, origin);
            Site site = Admin();
            // First weight 1 at 10, each added 0.5 at 3, volume divisor 100 at 2 per unit, and
            // discount 1.5, which sits third from the end of the array.
            string[] form = { "shippingnametb", name, "origindpl", origin.ToString(), "destinationdpl", dest.ToString(), "currencydpl", "1",
                "weighttb", "1", "addweighttb", "0.5", "pricetb", "10", "addpricetb", "3", "heavyVolumetb", "100", "volumePricetb", "2",
                "discounttb", "1.5", "addbtn", "x" };
            // A discount above 1 is refused; a valid one saves the method with its route.
            Assert.Contains("折扣须在0到1之间", Save(site, "/manager/shipping/edit_shipping.aspx", form));
            // The array ends with discounttb, its value, addbtn and x, so index Length - 3 is the
            // discount value.
            form[form.Length - 3] = "0.8";
            // Post without a new GET posts back against the page that carried the discount error.
            Assert.Contains("配送线路添加成功", Post(site, "/manager/shipping/edit_shipping.aspx", form));
            int sid = Db.Int("SELECT [ShippingId] FROM [Symevik_Shipping] WHERE [ShippingName]=@p0", name);
            Assert.Equal(1, Db.Int("SELECT COUNT(*) FROM [Symevik_ShippingConfig] WHERE [ShippingId]=@p0 AND [Origin]=@p1 AND [Destination]=@p2", sid, origin, dest));

            // Weight 2, 10 x 10 x 10: (10 + 2 x 3 + 8 x 2) x 0.8 = 25.6.
            string estimate = new Site().Get("/tools/load_estimate.aspx?hid=" + house + "&dest=" + dest + "&w=2&l=10&wi=10&h=10");
            // The 2 x 3 term is the 1 above the first weight, split into two 0.5 steps. The 8 x 2
            // term is the volume weight 1000 / 100 = 10 minus the weight 2, at 2 per unit.
            Assert.Contains("<td>" + name + "</td><td>$25.6</td>", estimate);

            // The update posts only the price and the select lists; the stored Price is then read
            // back as 20.
            Assert.Contains("配送线路更新成功", Save(site, "/manager/shipping/edit_shipping.aspx?id=" + sid, "pricetb", "20", "origindpl", origin.ToString(), "destinationdpl", dest.ToString(), "currencydpl", "1", "addbtn", "x"));
            Assert.Equal(20m, Convert.ToDecimal(Db.Scalar("SELECT [Price] FROM [Symevik_Shipping] WHERE [ShippingId]=@p0", sid)));
            // The method list shows the route as the origin name, an arrow and the destination
            // name.
            Assert.Contains("起" + t + " → 终" + t, site.Get("/manager/shipping/admin_shipping.aspx"));

            Post(site, "/manager/shipping/admin_shipping.aspx", "__EVENTTARGET", Site.RowLink(site.Html, name, "delLb"));
            // Summing both counts checks in one assertion that the method and its route config are
            // both gone.
            Assert.Equal(0, Db.Int("SELECT COUNT(*) FROM [Symevik_ShippingConfig] WHERE [ShippingId]=@p0", sid) + Db.Int("SELECT COUNT(*) FROM [Symevik_Shipping] WHERE [ShippingId]=@p0", sid));
            // Warehouse and areas were inserted directly, so they are removed directly.
            Db.Scalar("DELETE FROM [Symevik_Warehouse] WHERE [HouseId]=@p0; DELETE FROM [Symevik_Area] WHERE [Id] IN (@p1,@p2)", house, origin, dest);
        }

        // ---- job 3: deliveries ----

        private static int PaidOrder(string no)
        {
            // PaymentStatus 1, user 1 'admin' and shipping method 1 are fixed; only the order
            // number varies.
            return Insert("INSERT INTO [Symevik_Order] ([OrderNo],[UserId],[UserName],[OrderTime],[ShippingId],[ShippingName],[PaymentStatus],[TotalPrice])"
                + " VALUES (@p0,1,'admin',NOW(),1,'经济线',1,10)", no);
        }

        private static int Parcel(int orderId, string orderNo, string deliveryNo, string shipTo)
        {
            // StatusId is 0 when the delivery number is empty and 1 otherwise. The unnumbered
            // parcels are the ones listed with statusid=0 in the send flow.
            return Insert("INSERT INTO [Symevik_Delivery] ([OrderId],[OrderNo],[DeliveryNo],[UserId],[UserName],[ShippingId],[ShippingName],[StatusId],[AddTime],[ShipTo])"
                + " VALUES (@p0,@p1,@p2,1,'admin',1,'经济线',@p3,NOW(),@p4)", orderId, orderNo, deliveryNo, deliveryNo == "" ? 0 : 1, shipTo);
        }

        [Fact]
        public void DeliveriesAreAddedEditedExportedAndDeleted()
        {
            string t = Tag(), path = "/manager/shipping/edit_delivery.aspx";
            Site site = Admin();
            site.Get(path);
            // __EVENTTARGET set to countrydpl fires the country list's postback. The next post
            // does the same for provinces, and the answer must then offer 上海.
            Post(site, path, "__EVENTTARGET", "countrydpl", "countrydpl", "2");
            Assert.Contains(">上海</option>", Post(site, path, "__EVENTTARGET", "provincedpl", "countrydpl", "2", "provincedpl", "7"));
            // Country 2, province 7 and city 10 are posted together with the order number and
            // recipient to add the delivery.
            Assert.Contains("运单添加成功", Post(site, path, "countrydpl", "2", "provincedpl", "7", "citydpl", "10", "orderNotb", "O" + t, "shiptotb", "收" + t, "addbtn", "x"));
            // The stored row must carry City 10 and StatusId 0.
            int id = Db.Int("SELECT [DeliveryId] FROM [Symevik_Delivery] WHERE [OrderNo]=@p0 AND [City]=10 AND [StatusId]=0", "O" + t);
            Assert.Contains("收" + t, site.Get("/manager/shipping/admin_delivery.aspx"));

            // A parcel marked sent needs a waybill number.
            string[] edit = { "deliverynotb", "", "statuscb", "1", "countrydpl", "2", "provincedpl", "7", "citydpl", "10", "addbtn", "x" };
            Assert.Contains("运单号不能为空", Save(site, path + "?id=" + id, edit));
            // edit[1] is the waybill value. It is empty on the first save and then set to a unique
            // number for the second.
            edit[1] = "N" + t;
            Assert.Contains("运单更新成功", Save(site, path + "?id=" + id, edit));
            Assert.Equal(1, Db.Int("SELECT [StatusId] FROM [Symevik_Delivery] WHERE [DeliveryId]=@p0", id));

            site.Get("/manager/shipping/admin_delivery.aspx");
            // idstb carries the id of the row to export. Export checks the OLE2 signature before
            // returning the bytes.
            byte[] xls = Export(site, "/manager/shipping/admin_delivery.aspx", "exportbtn", "x", "idstb", id.ToString());
            // ASCII decoding is enough because the waybill number is the letter N plus hex
            // characters.
            Assert.Contains("N" + t, Encoding.ASCII.GetString(xls));

            site.Get("/manager/shipping/admin_delivery.aspx");
            // The same idstb field with delbtn deletes the listed row.
            Post(site, "/manager/shipping/admin_delivery.aspx", "idstb", id.ToString(), "delbtn", "x");
            Assert.Equal(0, Db.Int("SELECT COUNT(*) FROM [Symevik_Delivery] WHERE [DeliveryId]=@p0", id));
        }

        /// <summary>The hidden and text fields of the last page fetched.</summary>
        private static Dictionary<string, string> Fields(Site site)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            // Matches input tags whose type is hidden or text in double quotes; the name and value
            // are taken from inside the tag.
            foreach (Match m in Regex.Matches(site.Html, "<input[^>]*type=\"(?:hidden|text)\"[^>]*>"))
            {
                // A failed value match yields an empty group value, so an input without a value
                // posts an empty string.
                Match v = Regex.Match(m.Value, "value=\"([^\"]*)\""), n = Regex.Match(m.Value, "name=\"([^\"]*)\"");
                // Inputs without a name are skipped.
                if (n.Success)
                    form[n.Groups[1].Value] = System.Web.HttpUtility.HtmlDecode(v.Groups[1].Value);
            }
            return form;
        }

        /// <summary>Posts the page's form with the given pairs and returns the raw answer, an .xls file (OLE2 signature).</summary>
        private static byte[] Export(Site site, string path, params string[] pairs)
        {
            // The page's own fields, such as WebForms view state, come first; the given pairs then
            // override or add to them.
            Dictionary<string, string> form = Fields(site);
            for (int i = 0; i + 1 < pairs.Length; i += 2)
                form[pairs[i]] = pairs[i + 1];
            // A separate HttpClient shares the site's cookie container, so the post runs in the
            // logged-in session and the raw bytes are kept.
            using (HttpClient http = new HttpClient(new HttpClientHandler { CookieContainer = site.Cookies }))
            {
                // .Result blocks on each async step in turn.
                byte[] data = http.PostAsync(Site.Root + path, new FormUrlEncodedContent(form)).Result.Content.ReadAsByteArrayAsync().Result;
                // D0 CF 11 E0 starts an OLE2 compound file such as a legacy .xls. An answer
                // shorter than four bytes throws an index error before the comparison.
                Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }, new[] { data[0], data[1], data[2], data[3] });
                return data;
            }
        }

        [Fact]
        public void ParcelsOfAnOrderGetTheirNumberAndShowInPublicTracking()
        {
            string t = Tag();
            int order = PaidOrder("G" + t);
            // Both parcels start without a number, hence with StatusId 0.
            int a = Parcel(order, "G" + t, "", "甲" + t), b = Parcel(order, "G" + t, "", "乙" + t);
            Site site = Admin();
            // create_delivery loads the order's parcels and gives one its carrier and number.
            Assert.Contains("orderNotb", site.Get("/manager/shipping/create_delivery.aspx"));
            // The order's parcel list must offer a CreateDelivery call for the first parcel's id.
            Assert.Contains("CreateDelivery(" + a + ")", site.Get("/manager/inc/load_orderDelivery.aspx?orderno=G" + t));
            // set_delivery answers 1. With one of the two parcels numbered, the order's
            // ShippingStatus then reads 3; it reads 1 once both are.
            Assert.Equal("1", site.Get("/tools/set_delivery.aspx?did=" + a + "&ship=1&number=GN" + t));
            Assert.Equal(3, Db.Int("SELECT [ShippingStatus] FROM [Symevik_Order] WHERE [OrderId]=@p0", order));

            // The list's "确认发货" (paid, unsent parcels) numbers and sends the other one: the order is shipped.
            string list = "/manager/shipping/admin_delivery.aspx?pay=1&statusid=0";
            Assert.Contains("sendbtn", site.Get(list));
            // Posting idstb with sendbtn numbers parcel b. Its generated number must start with DN
            // and its status become 1.
            Post(site, list, "idstb", b.ToString(), "sendbtn", "x");
            string no = (string)Db.Scalar("SELECT [DeliveryNo] FROM [Symevik_Delivery] WHERE [DeliveryId]=@p0 AND [StatusId]=1", b);
            Assert.StartsWith("DN", no);
            Assert.Equal(1, Db.Int("SELECT [ShippingStatus] FROM [Symevik_Order] WHERE [OrderId]=@p0", order));
            Assert.DoesNotContain("sendbtn", site.Get("/manager/shipping/admin_delivery.aspx"));

            Site visitor = new Site();
            // A visitor without login can track by the number GN plus tag, and by the order number
            // on the order track.
            Assert.Contains("您的运单已打包出库。", visitor.Get("/tools/get_track.aspx?delivery=GN" + t));
            Assert.Contains("运单号：" + no, visitor.Get("/tools/get_orderTrack.aspx?t=1&orderno=G" + t));
        }

        // ---- job 4: tracks ----

        [Fact]
        public void TracksAreAddedEditedDeletedAndShownToVisitors()
        {
            string t = Tag();
            // The parcel gets the waybill number KN plus tag, so it is stored with StatusId 1.
            int order = PaidOrder("K" + t), parcel = Parcel(order, "K" + t, "KN" + t, "收" + t);
            Site site = Admin();
            // did and orderid in the query tie a new track to the parcel and its order.
            string add = "/manager/shipping/edit_track.aspx?did=" + parcel + "&orderid=" + order;
            Assert.Contains("此项不能为空", Save(site, add, "messagetb", "", "addbtn", "x"));
            Assert.Contains("物流跟踪添加成功", Post(site, add, "messagetb", "到达上海" + t, "actionCodedpl", "ARRIVED", "addbtn", "x"));
            // The row is found by parcel, order number and action code, which shows that the page
            // stored all three.
            int id = Db.Int("SELECT [TackId] FROM [Symevik_Delivery_Track] WHERE [DeliverId]=@p0 AND [OrderNo]=@p1 AND [ActionCode]='ARRIVED'", parcel, "K" + t);
            // Editing by id changes both the message and the action code.
            Assert.Contains("物流跟踪更新成功", Save(site, "/manager/shipping/edit_track.aspx?id=" + id, "messagetb", "已签收" + t, "actionCodedpl", "SIGNED", "addbtn", "x"));
            Assert.Contains("已签收" + t, new Site().Get("/tools/get_track.aspx?delivery=KN" + t));

            // quick_track adds one message to every listed waybill; unknown numbers add nothing.
            string quick = "/manager/shipping/quick_track.aspx";
            Assert.Contains("物流跟踪添加成功", Save(site, quick, "deliveryNotb", "KN" + t, "messagetb", "运输中" + t, "addbtn", "x"));
            Assert.Contains("运单不存在", Save(site, quick, "deliveryNotb", "NONE" + t, "messagetb", "x", "addbtn", "x"));
            Assert.Contains("运输中" + t, site.Get("/manager/shipping/admin_track.aspx?did=" + parcel));

            // The checkbox is picked by the row that shows the edited message, so only that track
            // is posted for deletion.
            Post(site, "/manager/shipping/admin_track.aspx?did=" + parcel, Site.RowCheckBox(site.Html, "已签收" + t), "on", "delbtn", "x");
            Assert.Equal(0, Db.Int("SELECT COUNT(*) FROM [Symevik_Delivery_Track] WHERE [TackId]=@p0", id));

            // A partner's waybill shows what the partner's page says as text. The partner page here is the site's own
            // order track, which shows a log's markup as it is.
            int partner = Insert("INSERT INTO [Symevik_Partner] ([PartnerName],[PartnerCode],[ActionUrl],[Method],[ParamList],[Encoding],[ItemList]) VALUES (@p0,'T',@p1,'POST','orderno={0}','utf-8',@p2)",
                "P" + t, Site.Root + "/tools/get_orderTrack.aspx", "<td>(?<date>[^<]*)</td><td style=\"width:400px;text-align:left\">(?<status>.*?)</td>");
            // The log remark holds markup, which the order track page prints unescaped.
            Db.Scalar("INSERT INTO [Symevik_OrderLog] ([ActionCode],[ActionTime],[ItemType],[ItemId],[Remark],[UserName]) VALUES ('X','2026-01-01',0,@p0,'<b>揽收</b>','x')", order);
            // PartnerNo is the order number because the partner URL is the order track page, which
            // takes orderno={0}.
            Db.Scalar("UPDATE [Symevik_Delivery] SET [PartnerId]=@p0,[PartnerNo]=@p1 WHERE [DeliveryId]=@p2", partner, "K" + t, parcel);
            // The visitor page must show the partner text HTML-escaped.
            Assert.Contains("&lt;b&gt;揽收&lt;/b&gt;", new Site().Get("/tools/get_track.aspx?delivery=KN" + t));
        }

        [Fact]
        public void TrackImportTakesOnlyExcelAndAddsItsRows()
        {
            string t = Tag();
            int order = PaidOrder("X" + t), parcel = Parcel(order, "X" + t, "XN" + t, "收" + t);
            // A header row, then two rows for the same waybill with the codes ARRIVED and SIGNED.
            byte[] sheet = Site.Xls(new object[] { "运单号", "状态", "信息" }, new object[] { "XN" + t, "ARRIVED", "到达" + t }, new object[] { "XN" + t, "SIGNED", "签收" + t });
            Site site = Admin();
            site.Get("/manager/shipping/quick_track.aspx");
            // The same bytes sent under a .txt name are refused, so the name of the upload
            // decides.
            Assert.Contains("指定的文件不是正确的excel文件类型", Upload(site, "tracks.txt", sheet));
            // The page is fetched again so that Upload reads fresh hidden fields.
            site.Get("/manager/shipping/quick_track.aspx");
            Assert.Contains("物流跟踪添加成功", Upload(site, "tracks.xls", sheet));
            // GROUP_CONCAT ordered by TackId gives the tracks in insert order joined by commas:
            // ARRIVED|到达… then SIGNED|签收….
            Assert.Equal("ARRIVED|到达" + t + ",SIGNED|签收" + t, Db.Scalar("SELECT GROUP_CONCAT(CONCAT([ActionCode],'|',[Message]) ORDER BY [TackId]) FROM [Symevik_Delivery_Track] WHERE [DeliverId]=@p0", parcel));
        }

        private static string Upload(Site site, string fileName, byte[] file)
        {
            // Multipart is needed for the file part. It carries the page's fields, the import
            // button and the file under fileUp with the given name.
            MultipartFormDataContent form = new MultipartFormDataContent();
            foreach (KeyValuePair<string, string> f in Fields(site))
                form.Add(new StringContent(f.Value), f.Key);
            form.Add(new StringContent("x"), "importbtn");
            form.Add(new ByteArrayContent(file), "fileUp", fileName);
            using (HttpClient http = new HttpClient(new HttpClientHandler { CookieContainer = site.Cookies }))
                return System.Web.HttpUtility.HtmlDecode(http.PostAsync(Site.Root + "/manager/shipping/quick_track.aspx", form).Result.Content.ReadAsStringAsync().Result);
        }

        // ---- job 5: warehouses and services ----

        [Fact]
        public void WarehousesAndServiceSettingsAreKeptAndOfferedToUsers()
        {
            string t = Tag();
            int area = TopArea("区" + t);
            Site site = Admin();
            string edit = "/manager/storage/edit_warehouse.aspx";
            Assert.Contains("此项不能为空", Save(site, edit, "housenametb", "", "addbtn", "x"));
            // The row is then found by name, by the area name the page copies from area, and by
            // currency code $ for currency 1.
            Assert.Contains("仓库添加成功", Post(site, edit, "housenametb", "仓" + t, "areadpl", area.ToString(), "currencydpl", "1", "storagetb", "0.2", "addresstb", "1 Main St", "addbtn", "x"));
            int house = Db.Int("SELECT [HouseId] FROM [Symevik_Warehouse] WHERE [HouseName]=@p0 AND [AreaName]=@p1 AND [CurrencyCode]='$'", "仓" + t, "区" + t);
            // The update changes only the city; area and currency are posted again with it.
            Assert.Contains("仓库更新成功", Save(site, edit + "?id=" + house, "citytb", "Los Angeles", "areadpl", area.ToString(), "currencydpl", "1", "addbtn", "x"));
            Assert.Equal("Los Angeles", Db.Scalar("SELECT [City] FROM [Symevik_Warehouse] WHERE [HouseId]=@p0", house));
            // The public estimate page must list the new warehouse.
            Assert.Contains("仓" + t, new Site().Get("/estimates.aspx"));

            Assert.Contains("服务类型添加成功", Save(site, "/manager/storage/edit_service.aspx", "servicenametb", "服" + t, "moduledpl", "order", "addbtn", "x"));
            int service = Db.Int("SELECT [ServiceId] FROM [Symevik_Service] WHERE [ServiceName]=@p0", "服" + t);
            string setting = "/manager/storage/edit_servicesSetting.aspx?sid=" + service;
            // An empty price is refused even with a warehouse chosen.
            Assert.Contains("此项不能为空", Save(site, setting, "warehousedpl", house.ToString(), "pricetb", "", "addbtn", "x"));
            Assert.Contains("服务设置列表添加成功", Post(site, setting, "warehousedpl", house.ToString(), "pricetb", "3.5", "unitcb", "1", "addbtn", "x"));
            // load_services prints the price with two decimals and the unit as stored.
            Assert.Contains("price=\"3.50\" unit=\"1\" />", site.Get("/tools/load_services.aspx?id=" + house));
            Assert.Contains("3.50 / 件", site.Get("/manager/storage/admin_serviceSetting.aspx?sid=" + service));
            // A disabled setting is no longer offered.
            Assert.Contains("服务设置列表更新成功", Save(site, setting + "&wid=" + house, "pricetb", "4", "statuscb", "0", "addbtn", "x"));
            Assert.DoesNotContain("服" + t, site.Get("/tools/load_services.aspx?id=" + house));

            site.Get("/manager/storage/admin_service.aspx");
            Post(site, "/manager/storage/admin_service.aspx", "__EVENTTARGET", Site.RowLink(site.Html, "服" + t, "delLb"));
            // Deleting the service also removes its settings.
            Assert.Equal(0, Db.Int("SELECT COUNT(*) FROM [Symevik_ServicesSetting] WHERE [ServiceId]=@p0", service));
            site.Get("/manager/storage/admin_warehouse.aspx");
            // HiddenField1 carries the warehouse id for delbtn.
            Post(site, "/manager/storage/admin_warehouse.aspx", "HiddenField1", house.ToString(), "delbtn", "x");
            Assert.Equal(0, Db.Int("SELECT COUNT(*) FROM [Symevik_Warehouse] WHERE [HouseId]=@p0", house));
            Db.Scalar("DELETE FROM [Symevik_Area] WHERE [Id]=@p0", area);
        }

        // ---- job 6: statistics ----

        private static string Chart(string html, string name)
        {
            // Chart markup writes quotes as &#39;. The name is regex-escaped, and a point that is
            // not found gives an empty string.
            return Regex.Match(html, "name=&#39;" + Regex.Escape(name) + "&#39; value=&#39;([0-9.]*)&#39;").Groups[1].Value;
        }

        [Fact]
        public void StatisticsCountOrdersAndParcelsOfTheDateRangeAndExportThem()
        {
            string t = Tag();
            // Next(60) gives 0 to 59, so the year lies between 1901 and 1960, which keeps these
            // orders apart from other data in date-range queries.
            int y = 1901 + new Random(Guid.NewGuid().GetHashCode()).Next(60);
            // Parameters are order number, time, shipping name, payment status and refund status;
            // ShippingStatus 1, weight 2.5 and total 10 are fixed.
            string ins = "INSERT INTO [Symevik_Order] ([OrderNo],[UserId],[UserName],[OrderTime],[ShippingName],[PaymentStatus],[ShippingStatus],[RefundStatus],[StatusId],[Weight],[TotalPrice])"
                + " VALUES (@p0,1,'admin',@p1,@p2,@p3,1,@p4,0,2.5,10)";
            // Paid on the 5th, refunded on the 6th, paid on the 10th at 09:00, paid the day after the range.
            int a = Insert(ins, "SA" + t, y + "-03-05 10:00:00", "S" + t, 1, 0);
            int b = Insert(ins, "SB" + t, y + "-03-06 10:00:00", "S" + t, 1, 1);
            int c = Insert(ins, "SC" + t, y + "-03-10 09:00:00", "S" + t, 1, 0);
            int d = Insert(ins, "SD" + t, y + "-03-11 10:00:00", "S" + t, 1, 0);
            Parcel(a, "SA" + t, "PA" + t, "甲");
            // The parcel of the first order is updated at 18:00 on the 10th, the end day of the
            // range.
            Db.Scalar("UPDATE [Symevik_Delivery] SET [UpTime]=@p0 WHERE [OrderId]=@p1", y + "-03-10 18:00:00", a);
            string range = "?time1=" + y + "-03-01&time2=" + y + "-03-10";
            Site site = Admin();

            // order_stats and its carrier chart take the whole end day.
            string stats = site.Get("/manager/statisitic/order_stats.aspx" + range);
            // 已成交 counts the two paid, unrefunded orders in the range, c included at 09:00 on the
            // end day. The order on the 11th is outside.
            Assert.Equal("2", Chart(stats, "已成交"));
            // The refunded order is the only one counted as invalid or cancelled.
            Assert.Equal("1", Chart(stats, "无效或已撤消"));
            // All three orders inside the range count for this run's carrier name.
            Assert.Equal("3", Chart(stats, "S" + t));
            // Only the OLE2 signature of the order export is checked.
            Export(site, "/manager/statisitic/order_stats.aspx" + range, "__EVENTTARGET", "createExcelbtn");

            // sale_general lists paid, shipped, unrefunded orders of the range.
            string sales = site.Get("/manager/statisitic/sale_general.aspx" + range);
            Assert.Contains("SA" + t, sales);
            // The refunded order and the order after the range are both left out.
            Assert.DoesNotContain("SB" + t, sales);
            Assert.DoesNotContain("SD" + t, sales);
            Assert.Contains("SA" + t, Encoding.ASCII.GetString(Export(site, "/manager/statisitic/sale_general.aspx" + range, "__EVENTTARGET", "createExcelbtn")));

            // delivery_static lists sent parcels updated within the range, the end day included.
            Assert.Contains("PA" + t, site.Get("/manager/statisitic/delivery_static.aspx" + range));
            Assert.Contains("PA" + t, Encoding.ASCII.GetString(Export(site, "/manager/statisitic/delivery_static.aspx" + range, "__EVENTTARGET", "createExcelbtn")));
            // Starting on the 11th with no time2, the parcel updated on the 10th is left out.
            Assert.DoesNotContain("PA" + t, site.Get("/manager/statisitic/delivery_static.aspx?time1=" + y + "-03-11"));
            // The parcel is deleted before its orders.
            Db.Scalar("DELETE FROM [Symevik_Delivery] WHERE [OrderId]=@p0; DELETE FROM [Symevik_Order] WHERE [OrderId] IN (@p0,@p1,@p2,@p3)", a, b, c, d);
        }
    }
}
