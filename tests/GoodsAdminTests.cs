/*
 * Drives the back-office pages end to end: each test logs in through Site, fills a form, posts it
 * back, then checks both the page's message and the rows read straight from the database through
 * Db.Scalar. The private helpers form one path: Save requests a page and posts it back as a click
 * of addbtn, Id and Str read back keys and values, and Row finds a grid row's link button or check
 * box in the returned HTML so that Delete and DeleteTicked can click it. Names are made unique per
 * run with Tag, so lookups by name find the row just created. Most tests remove what they created
 * at the end, either through the list pages or directly in SQL.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Symevik.Tests
{
    /// <summary>
    /// The back office: brands, goods categories, goods types and attributes, goods with SKU, group buying,
    /// asks, SMS (through the stand-in of stubs/SmsGateway), coupons, payments and currencies.
    /// </summary>
    public class GoodsAdminTests
    {
        /// <summary>
        /// Each test gets its own Site logged in as the administrator. User-side checks build a
        /// second Site, so the two sessions never share a login.
        /// </summary>
        private static Site Admin()
        {
            Site site = new Site();
            site.LoginAdmin();
            return site;
        }

        /// <summary>
        /// The "N" format gives the Guid's 32 hex digits with no hyphens, and only the first 10 are
        /// kept. Tests prefix a letter, for example "B" plus ten hex digits, so names are unique
        /// and short enough for a currency code cut down further to six characters.
        /// </summary>
        private static string Tag()
        {
            return Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        /// <summary>
        /// Reads the arguments as name, value pairs. The loop stops when no value follows, so an
        /// odd last name is dropped: Form("a","1","b") gives only a=1. A repeated name keeps its
        /// last value, and Form() gives an empty form.
        /// </summary>
        private static Dictionary<string, string> Form(params string[] pairs)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();
            for (int i = 0; i + 1 < pairs.Length; i += 2)
                d[pairs[i]] = pairs[i + 1];
            return d;
        }

        /// <summary>Opens a form page and posts it back with the values and its save button (addbtn).</summary>
        private static string Save(Site site, string path, params string[] pairs)
        {
            // The page is always fetched before it is posted back to the same path.
            site.Get(path);
            Dictionary<string, string> form = Form(pairs);
            // Set after the pairs, so every Save posts as an addbtn click whatever the pairs hold.
            // Pages whose button has another name, or needs no button, are driven with PostBack
            // directly.
            form["addbtn"] = "x";
            return site.PostBack(path, form);
        }

        private static int Int(string sql, params object[] args)
        {
            // A null scalar reads as 0, so a missing row gives 0 instead of throwing.
            // Convert.ToInt32 also accepts the long that a COUNT returns.
            object o = Db.Scalar(sql, args);
            return o == null ? 0 : Convert.ToInt32(o);
        }

        private static string Str(string sql, params object[] args)
        {
            // A null scalar becomes the empty string here.
            return Convert.ToString(Db.Scalar(sql, args));
        }

        /// <summary>The key (first column) of the row of [Symevik_table] whose column holds the value; 0 when none.</summary>
        private static int Id(string table, string column, object value)
        {
            // Only the value is a parameter, while the table and column names are joined into the
            // text. SELECT * makes the result the first column, which is taken to be the key.
            // LIMIT 1 picks a single row when a value repeats, and the Tag suffix keeps the test
            // names unique.
            return Int("SELECT * FROM [Symevik_" + table + "] WHERE [" + column + "]=@p0 LIMIT 1", value);
        }

        private static bool Gone(string table, string column, object value)
        {
            // True when no row of the table holds the value, which is how each delete is checked.
            return Int("SELECT COUNT(*) FROM [Symevik_" + table + "] WHERE [" + column + "]=@p0", value) == 0;
        }

        /// <summary>In the grid row with a cell holding exactly the text: the link button's postback target or the input's name.</summary>
        private static string Row(string html, string cell, string id)
        {
            // Splitting on "<tr" gives one chunk per table row plus the text before the first row.
            // A cell must match the whole text between ">" and "</td>", so the cell "12" does not
            // pick the row of "123".
            foreach (string row in Regex.Split(html, "<tr"))
            {
                if (!row.Contains(">" + cell + "</td>"))
                    continue;
                // The first alternative finds a WebForms __doPostBack call, whose quotes appear
                // HTML-encoded as &#39;, and captures a target ending in "$" plus the id, such as
                // "ctl00$grid$ctl03$delLb". The second captures an input's name ending the same
                // way. The id goes into the pattern unescaped.
                Match m = Regex.Match(row, "__doPostBack\\(&#39;([^&]*\\$" + id + ")&#39;|name=\"([^\"]*\\$" + id + ")\"");
                if (m.Success)
                    return m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value;
            }
            // Null when no row holds the cell, or when the row has no matching control.
            return null;
        }

        /// <summary>Opens the list and clicks the row's link button.</summary>
        private static void Delete(Site site, string path, object cell, string id = "delLb")
        {
            // ToString lets callers pass an integer key or a text value as the cell.
            string target = Row(site.Get(path), cell.ToString(), id);
            // Stops the test here if the row or its link is missing, instead of posting an empty
            // target.
            Assert.NotNull(target);
            // Posting the control's full name as __EVENTTARGET with an empty __EVENTARGUMENT is
            // how a WebForms link button click reaches the page.
            site.PostBack(path, Form("__EVENTTARGET", target, "__EVENTARGUMENT", ""));
        }

        /// <summary>Ticks the rows' CheckBox1 and clicks delbtn.</summary>
        private static void DeleteTicked(Site site, string path, params object[] cells)
        {
            // Row below reads site.Html, which is this freshly fetched list.
            site.Get(path);
            Dictionary<string, string> form = Form("delbtn", "x");
            foreach (object cell in cells)
                form[Row(site.Html, cell.ToString(), "CheckBox1")] = "on";
            site.PostBack(path, form);
        }

        [Fact]
        public void BrandsAreListedAddedEditedAndDeleted()
        {
            Site s = Admin();
            // Posting to the bare edit page adds a record, while adding "?id=" to the path edits
            // that record.
            string name = "B" + Tag(), edit = "/manager/goods/edit_brand.aspx";
            // An empty name is refused with the page's validation message and adds no row.
            Assert.Contains("请填写品牌名称", Save(s, edit, "brandNametb", ""));
            Assert.Contains("品牌信息已成功添加", Save(s, edit, "brandNametb", name, "brandurltb", "http://brand.example/"));
            // The new key is found by the unique name, because the page does not show it.
            int id = Id("Brand", "BrandName", name);
            Assert.Contains("品牌信息已成功更新", Save(s, edit + "?id=" + id, "brandNametb", name + "b"));
            Assert.Equal(name + "b", Str("SELECT [BrandName] FROM [Symevik_Brand] WHERE [BrandId]=@p0", id));
            // Brands are removed through the ticked-box bulk delete, not a per-row link.
            DeleteTicked(s, "/manager/goods/admin_brand.aspx", id);
            Assert.True(Gone("Brand", "BrandId", id));
        }

        [Fact]
        public void GoodsColumnsFormATreeThatCannotLoop()
        {
            Site s = Admin();
            string t = Tag(), edit = "/manager/goods/edit_goodsCategory.aspx", list = "/manager/goods/admin_goodsCategory.aspx";
            // Category rows are filtered on Module 'majshop', so only the goods columns are
            // queried.
            string sql = "SELECT [CategoryId] FROM [Symevik_Category] WHERE [Module]='majshop' AND [StaticPath]=@p0";
            // A parent of "0" makes a top-level column.
            Assert.Contains("已成功添加", Save(s, edit, "catelistdpl", "0", "categoryNametb", "a" + t, "staticpathtb", "a" + t));
            int top = Int(sql, "a" + t);
            Assert.Contains("已成功添加", Save(s, edit, "catelistdpl", top.ToString(), "categoryNametb", "b" + t, "staticpathtb", "b" + t));
            int child = Int(sql, "b" + t);
            // ParentPath lists the ancestors from the root, so a child of top reads "0," followed
            // by top's key.
            Assert.Equal("0," + top, Str("SELECT [ParentPath] FROM [Symevik_Category] WHERE [Module]='majshop' AND [CategoryId]=@p0", child));
            // A static path already taken, and a parent inside the category's own subtree, are refused.
            Assert.Contains("指定的静态目录已存在", Save(s, edit, "catelistdpl", "0", "categoryNametb", "c" + t, "staticpathtb", "b" + t));
            // Moving top under its own child would form a loop, so the save is refused.
            Assert.Contains("分类不可以设置为自身子类的子类", Save(s, edit + "?id=" + top, "catelistdpl", child.ToString()));
            // The child may not take a static path that another column already holds.
            Assert.Contains("指定的静态目录已存在", Save(s, edit + "?id=" + child, "staticpathtb", "a" + t));
            // An edit keeps the type and model that the form does not show.
            Db.Scalar("UPDATE [Symevik_Category] SET [CType]=1,[ModelId]=2 WHERE [Module]='majshop' AND [CategoryId]=@p0", child);
            Assert.Contains("已成功更新", Save(s, edit + "?id=" + child, "catelistdpl", top.ToString(), "categoryNametb", "d" + t));
            Assert.Contains("d" + t, s.Get(list));
            // Expects "1|2|b..." because the edit kept CType 1, ModelId 2 and the old static path,
            // since no staticpathtb was posted.
            Assert.Equal("1|2|b" + t, Str("SELECT CONCAT([CType],'|',[ModelId],'|',[StaticPath]) FROM [Symevik_Category] WHERE [Module]='majshop' AND [CategoryId]=@p0", child));
            // Only the parent is deleted, and the count below expects the child to be gone as
            // well.
            Delete(s, list, top, "DelLink");
            Assert.Equal(0, Int("SELECT COUNT(*) FROM [Symevik_Category] WHERE [Module]='majshop' AND [StaticPath] IN (@p0,@p1)", "a" + t, "b" + t));
        }

        [Fact]
        public void GoodsCategoriesKeepTheirPathsAndChildren()
        {
            Site s = Admin();
            string t = Tag(), edit = "/manager/goods/edit_gcategory.aspx";
            Assert.Contains("请填写分类名称", Save(s, edit, "categorynametb", ""));
            Assert.Contains("商品分类信息已成功添加", Save(s, edit, "catedpl", "0", "categorynametb", "p" + t));
            int top = Id("GoodsCategory", "CategoryName", "p" + t);
            // Ticking "top" in the positioncb list stores ShowInTop as 1. No message is checked,
            // because the row lookup that follows proves the add.
            Save(s, edit, "catedpl", top.ToString(), "categorynametb", "c" + t, "positioncb$0", "top");
            int child = Id("GoodsCategory", "CategoryName", "c" + t);
            // The child's ParentPath is "0," plus the parent key, and its Depth is 1.
            Assert.Equal("0," + top + "|1|1", Str("SELECT CONCAT([ParentPath],'|',[Depth],'|',[ShowInTop]) FROM [Symevik_GoodsCategory] WHERE [CategoryId]=@p0", child));
            // The parent records its child's key in Children and counts it in SubCount.
            Assert.Equal(child + "|1", Str("SELECT CONCAT([Children],'|',[SubCount]) FROM [Symevik_GoodsCategory] WHERE [CategoryId]=@p0", top));
            // The "├ " prefix marks the child indented in the tree list, both on a first load and
            // after an empty postback.
            Assert.Contains("├ c" + t, s.Get("/manager/goods/admin_gcategory.aspx"));
            Assert.Contains("├ c" + t, s.PostBack("/manager/goods/admin_gcategory.aspx", Form()));
            // The edit form comes back prefilled with the stored name.
            Assert.Contains("value=\"c" + t + "\"", s.Get(edit + "?id=" + child));
            // An edit saves the form and moves the category with its tree columns.
            Assert.Contains("商品分类信息已成功更新", Save(s, edit + "?id=" + child, "catedpl", "0", "categorynametb", "e" + t));
            // After the move the child's ParentPath is "0" and its Depth is 0.
            Assert.Equal("e" + t + "|0|0", Str("SELECT CONCAT([CategoryName],'|',[ParentPath],'|',[Depth]) FROM [Symevik_GoodsCategory] WHERE [CategoryId]=@p0", child));
            // The former parent is left with an empty Children, a SubCount of 0 and LastIs 1.
            Assert.Equal("|0|1", Str("SELECT CONCAT([Children],'|',[SubCount],'|',[LastIs]) FROM [Symevik_GoodsCategory] WHERE [CategoryId]=@p0", top));
            // Cleared directly in SQL, since no list delete is exercised here.
            Db.Scalar("DELETE FROM [Symevik_GoodsCategory] WHERE [CategoryId] IN (@p0,@p1)", top, child);
        }

        [Fact]
        public void GoodsTypesAndTheirAttributes()
        {
            Site s = Admin();
            string t = Tag(), edit = "/manager/goods/edit_goodsType.aspx";
            Assert.Contains("请填写类型名称", Save(s, edit, "typenametb", ""));
            // The group list is posted one group per line, separated by CRLF, so this type gets
            // two groups.
            Assert.Contains("商品类型添加成功", Save(s, edit, "typenametb", "T" + t, "grouplisttb", "基本\r\n规格"));
            int type = Id("GoodsType", "TypeName", "T" + t);
            string ty = type.ToString();
            Assert.Contains("商品类型更新成功", Save(s, edit + "?id=" + ty, "typenametb", "U" + t, "grouplisttb", "基本\r\n规格"));

            // The group list follows the chosen type; choosing "from a list" shows the values box.
            edit = "/manager/goods/edit_attribute.aspx?typeid=" + ty;
            s.Get(edit);
            // Posting typeiddpl as __EVENTTARGET acts like an auto-postback change of the type
            // dropdown, which refills the group dropdown with the type's groups.
            Assert.Contains(">规格</option>", s.PostBack(edit, Form("__EVENTTARGET", "typeiddpl", "typeiddpl", ty)));
            // Choosing the second InputTypecb radio option brings the AttrValuetb values box into
            // the page.
            Assert.Contains("AttrValuetb", s.PostBack(edit, Form("__EVENTTARGET", "InputTypecb$1", "typeiddpl", ty, "InputTypecb", "1")));
            // No addbtn-only Save here, because the type and input choices must stay in the posted
            // form.
            Assert.Contains("请填写属性名称", s.PostBack(edit, Form("typeiddpl", ty, "InputTypecb", "1", "attrNametb", "", "addbtn", "x")));
            s.PostBack(edit, Form("typeiddpl", ty, "groupiddpl", "2", "attrNametb", "尺码", "InputTypecb", "1", "AttrTypecb", "1",
                "formatTypedpl", "nvarchar", "AttrValuetb", "S\r\nM", "addbtn", "x"));
            Assert.Contains("商品属性添加成功", s.Html);
            // The type has just this one attribute, so the single scalar is its key.
            int attr = Int("SELECT [AttrId] FROM [Symevik_Attribute] WHERE [TypeId]=@p0", type);
            // The three digits that follow the name are AttrType, InputType and GroupId, and the
            // stored values follow after the bar.
            string sql = "SELECT CONCAT([AttrName],[AttrType],[InputType],[GroupId],'|',[AttrValue]) FROM [Symevik_Attribute] WHERE [AttrId]=@p0";
            Assert.Equal("尺码111|S\r\nM", Str(sql, attr));
            // The update renames the attribute and changes its values, while the digits in the
            // check below stay the same.
            Assert.Contains("商品属性更新成功", Save(s, "/manager/goods/edit_attribute.aspx?id=" + attr + "&typeid=" + ty, "typeiddpl", ty, "attrNametb", "尺寸", "AttrValuetb", "S\r\nL"));
            Assert.Equal("尺寸111|S\r\nL", Str(sql, attr));

            // The attribute grid row is found by the cell holding the attribute's key.
            Delete(s, "/manager/goods/admin_attribute.aspx?typeid=" + ty, attr);
            Assert.True(Gone("Attribute", "AttrId", attr));
            Delete(s, "/manager/goods/admin_goodsType.aspx", type);
            Assert.True(Gone("GoodsType", "TypeId", type));
        }

        [Fact]
        public void AlbumPictureBecomesTheGoodsPictureAndDeletedOnesGo()
        {
            Site s = Admin();
            string t = Tag(), a = "/upfiles/images/a" + t + ".jpg", b = "/upfiles/images/b" + t + ".jpg";
            // The type and goods are inserted directly, so the test depends only on the goods edit
            // page.
            Db.Scalar("INSERT INTO [Symevik_GoodsType] ([TypeName]) VALUES (@p0)", "T" + t);
            int type = Id("GoodsType", "TypeName", "T" + t);
            // The goods start with status 99 and a placeholder thumbnail. The same key is stored
            // as both GoodsType and TypeId.
            Db.Scalar("INSERT INTO [Symevik_Goods] ([GoodsName],[GoodsType],[TypeId],[Message],[GoodsThumb],[StatusId]) VALUES (@p0,@p1,@p1,'x','/upfiles/images/t.jpg',99)", "G" + t, type);
            int goods = Id("Goods", "GoodsName", "G" + t);
            // Two album pictures are attached to the goods through CntId.
            Db.Scalar("INSERT INTO [Symevik_Attachment] ([CntId],[FilePath],[IsImage]) VALUES (@p0,@p1,1),(@p0,@p2,1)", goods, a, b);
            string edit = "/manager/goods/edit_goods.aspx?id=" + goods;
            string html = s.Get(edit);
            Assert.Contains("<script type=\"text/javascript\" src=\"/javascript/jquery/jquery.min.js\">", html);
            Assert.Contains("jQuery", s.Get("/javascript/jquery/jquery.min.js"));
            // Each album picture carries a link that passes its path to SetThumb.
            Assert.Contains("onclick='SetThumb(\"" + a + "\")'", html);
            Assert.Contains("function SetThumb(path)", html);
            // The hidden fields as SetThumb (the picture clicked) and FillFields (the album left after a delete) fill them.
            Save(s, edit, "typedpl", type.ToString(), "goodsNametb", "G" + t, "messagetb", "x", "thumbtb", a, "attListtb", a);
            Assert.Contains("商品更新成功", s.Html);
            // The clicked picture becomes the goods' main image.
            Assert.Equal(a, Str("SELECT [GoodsImage] FROM [Symevik_Goods] WHERE [GoodsId]=@p0", goods));
            // Only a is left attached, so the attachment row of b was removed on save.
            Assert.Equal(a, Str("SELECT GROUP_CONCAT([FilePath]) FROM [Symevik_Attachment] WHERE [CntId]=@p0", goods));
        }

        [Fact]
        public void GoodsAreSavedWithAttributesAndSkuRows()
        {
            Site s = Admin();
            string t = Tag(), edit = "/manager/goods/edit_goods.aspx", list = "/manager/goods/admin_goods.aspx";
            Db.Scalar("INSERT INTO [Symevik_GoodsType] ([TypeName]) VALUES (@p0)", "T" + t);
            int type = Id("GoodsType", "TypeName", "T" + t);
            // One attribute per AttrType: type 0 for the season, and type 1 for the colour whose
            // rows make SKUs. Each has two CRLF-separated values.
            Db.Scalar("INSERT INTO [Symevik_Attribute] ([TypeId],[AttrName],[AttrType],[InputType],[FormatType],[AttrValue]) VALUES (@p0,'季节',0,1,'nvarchar','春\r\n夏'),(@p0,'颜色',1,1,'nvarchar','红\r\n蓝')", type);
            string sql = "SELECT [AttrId] FROM [Symevik_Attribute] WHERE [TypeId]=@p0 AND [AttrType]=@p1";
            int season = Int(sql, type, 0), colour = Int(sql, type, 1);
            // SKU keys follow "set" plus the colour key plus an index: with a colour key of 57,
            // sku1 is "set57[0]".
            string ty = type.ToString(), c = colour.ToString(), sku1 = "set" + c + "[0]", sku2 = "set" + c + "[1]";

            // Type "0" means none is chosen, so the save is refused.
            Assert.Contains("请选择商品类型", Save(s, edit, "typedpl", "0", "goodsNametb", "G" + t, "messagetb", "x"));
            // The hidden fields as the page's script fills them from the attribute and SKU boxes.
            Save(s, edit, "typedpl", ty, "goodsNametb", "G" + t, "SKUtb", "K" + t, "salepricetb", "99", "messagetb", "<p>好</p>",
                "attrIdstb", "ctr" + season + "|set" + c + "|", "attrValuetb", "夏|红,蓝,|", "uniquetb", sku1 + "|" + sku2 + "|",
                "idsListtb", c + "|" + c + "|", "idsValuetb", "红|蓝|", "priceListtb", "10|11|", "storeListtb", "1|2|", "noListtb", "A|B|");
            Assert.Contains("商品已成功添加", s.Html);
            int goods = Id("Goods", "GoodsName", "G" + t);
            // One GoodsAttribute row per attribute in AttrId order. The colour keeps its two
            // values joined by a comma, with the trailing comma gone.
            Assert.Equal("夏|红,蓝", Str("SELECT GROUP_CONCAT([AttrValue] ORDER BY [AttrId] SEPARATOR '|') FROM [Symevik_GoodsAttribute] WHERE [GoodsId]=@p0", goods));
            Assert.Equal(11m, Convert.ToDecimal(Db.Scalar("SELECT [Price] FROM [Symevik_SKU] WHERE [GoodsId]=@p0 AND [UniqueSign]=@p1", goods, sku2)));
            // The edit page serialises the SKU rows as key|price|stock|number joined by "$", with
            // prices at two decimals.
            Assert.Contains(sku1 + "|10.00|1|A$" + sku2 + "|11.00|2|B", s.Get(edit + "?id=" + goods));

            // Resaves with only the colour attribute and the second SKU left.
            Save(s, edit + "?id=" + goods, "typedpl", ty, "goodsNametb", "H" + t, "messagetb", "x", "attrIdstb", "set" + c + "|", "attrValuetb", "蓝,|",
                "uniquetb", sku2 + "|", "idsListtb", c + "|", "idsValuetb", "蓝|", "priceListtb", "12|", "storeListtb", "3|", "noListtb", "B|");
            Assert.Contains("商品更新成功", s.Html);
            // Expects "H|1|1": the new name's first letter, one SKU row and one attribute row, so
            // rows left out of the post are removed.
            Assert.Equal("H|1|1", Str("SELECT CONCAT(LEFT([GoodsName],1),'|',(SELECT COUNT(*) FROM [Symevik_SKU] WHERE [GoodsId]=@p0),'|',"
                + "(SELECT COUNT(*) FROM [Symevik_GoodsAttribute] WHERE [GoodsId]=@p0)) FROM [Symevik_Goods] WHERE [GoodsId]=@p0", goods));

            s.Get(list);
            // Ticks the goods' check box and clicks storebtn, which the next line checks sets the
            // status to 0.
            s.PostBack(list, Form(Row(s.Html, goods.ToString(), "CheckBox1"), "on", "storebtn", "x"));
            Assert.Equal(0, Int("SELECT [StatusId] FROM [Symevik_Goods] WHERE [GoodsId]=@p0", goods));
            // The returned list now offers a SetStatus link with 99 for this goods.
            Assert.Contains("SetStatus(" + goods + ",99)", s.Html);
            Delete(s, list, goods);
            Assert.True(Gone("Goods", "GoodsId", goods));
            // The attributes and type were inserted directly, so they are removed directly.
            Db.Scalar("DELETE FROM [Symevik_Attribute] WHERE [TypeId]=@p0", type);
            Db.Scalar("DELETE FROM [Symevik_GoodsType] WHERE [TypeId]=@p0", type);
        }

        [Fact]
        public void GroupBuyingWithCategoriesShopsAndDeals()
        {
            Site s = Admin();
            string t = Tag(), url = "http://shop.example/" + t, g = "/manager/groupbuy/";
            Assert.Contains("团购分类已成功添加", Save(s, g + "edit_groupcate.aspx", "nametb", "C" + t));
            int cate = Id("GroupCategory", "CategoryName", "C" + t);
            Assert.Contains("团购分类已成功更新", Save(s, g + "edit_groupcate.aspx?id=" + cate, "nametb", "C" + t, "sortidtb", "3"));
            // The shop's address is unique per run, so it serves as the lookup key.
            Assert.Contains("团购商铺已成功添加", Save(s, g + "edit_shop.aspx", "storeNametb", "S" + t, "storeUrltb", url, "favRatetb", "98.5", "saleratedpl", "7"));
            int shop = Id("GroupStore", "StoreUrl", url);
            Assert.Contains("团购商铺已成功更新", Save(s, g + "edit_shop.aspx?id=" + shop, "storeNametb", "R" + t, "saleratedpl", "7"));

            // The deal form is kept as an array so one value can be changed and reposted. The last
            // element is the original price.
            string[] deal = { "groupcatedpl", cate.ToString(), "groupnametb", "G" + t, "goodsNametb", "T恤", "specialPricetb", "50",
                "storeNametb", "R" + t, "storeUrltb", url, "saleratedpl", "7", "oldpricetb", "0" };
            // An original price of 0 is refused.
            Assert.Contains("原价必须大于0", Save(s, g + "edit_goodsgroup.aspx", deal));
            // Only the original price changes, to 100, before the deal is posted again.
            deal[deal.Length - 1] = "100";
            Assert.Contains("团购信息添加成功", Save(s, g + "edit_goodsgroup.aspx", deal));
            int group = Id("GroupPurchasing", "GroupName", "G" + t);
            // Expects GroupType 0 for a goods deal, the shop and category keys made above, and
            // Discount 50/100 = 0.50 after rounding to two places.
            Assert.Equal(string.Format("0|{0}|{1}|0.50", shop, cate),
                Str("SELECT CONCAT([GroupType],'|',[ShopId],'|',[CategoryId],'|',ROUND([Discount],2)) FROM [Symevik_GroupPurchasing] WHERE [GroupId]=@p0", group));
            // The update sets the goods link. The sale rate is posted again along with it.
            Assert.Contains("团购信息更新成功", Save(s, g + "edit_goodsgroup.aspx?id=" + group, "goodsLinktb", "http://goods.example/1", "saleratedpl", "7"));
            Assert.Equal("http://goods.example/1", Str("SELECT [GoodsLink] FROM [Symevik_GroupPurchasing] WHERE [GroupId]=@p0", group));
            Assert.Contains("G" + t, s.Get(g + "admin_goodsgroup.aspx"));

            Assert.Contains("团购信息添加成功", Save(s, g + "edit_storegroup.aspx", "groupcatedpl", cate.ToString(), "groupnametb", "W" + t,
                "storeNametb", "R" + t, "storeUrltb", url, "saleratedpl", "7", "allgroupcb", "0"));
            // A store deal is stored with GroupType 1, and allgroupcb "0" gives AllGoods 0.
            int site = Int("SELECT [GroupId] FROM [Symevik_GroupPurchasing] WHERE [GroupName]=@p0 AND [GroupType]=1 AND [AllGoods]=0", "W" + t);
            Assert.Contains("W" + t, s.Get(g + "admin_storegroup.aspx"));

            // The combined list links a store deal to the store-deal editor.
            Assert.Contains("edit_storegroup.aspx?id=" + site, s.Get("/manager/goods/admin_groupbuy.aspx"));
            // Both kinds of deal are deleted from the combined list in one bulk post.
            DeleteTicked(s, "/manager/goods/admin_groupbuy.aspx", group, site);
            Assert.Equal(0, Int("SELECT COUNT(*) FROM [Symevik_GroupPurchasing] WHERE [GroupId] IN (@p0,@p1)", group, site));
            Delete(s, g + "admin_groupcate.aspx", cate);
            Assert.True(Gone("GroupCategory", "CategoryId", cate));
            Delete(s, g + "admin_shop.aspx", shop);
            Assert.True(Gone("GroupStore", "StoreId", shop));
        }

        [Fact]
        public void GroupBuyingListsPageFromOne()
        {
            string t = Tag();
            // Thirteen shops sharing one name are inserted, one more than the twelve expected on
            // the first page.
            for (int i = 0; i < 13; i++)
                Db.Scalar("INSERT INTO [Symevik_GroupStore] ([StoreName],[StoreUrl]) VALUES (@p0,@p1)", "p" + t, "http://p.example/" + t + i);
            Site s = Admin();
            // Counts the edit links on the page, one per listed shop.
            MatchCollection first = Regex.Matches(s.Get("/manager/groupbuy/admin_shop.aspx?page=1"), "edit_shop.aspx\\?id=(\\d+)\"");
            string second = s.Get("/manager/groupbuy/admin_shop.aspx?page=2");
            // page=1 is the first page and shows twelve shops.
            Assert.Equal(12, first.Count);
            Assert.Contains("edit_shop.aspx?id=", second);
            // No shop on the first page shows up again on the second.
            foreach (Match m in first)
                Assert.DoesNotContain(m.Value, second);
            Db.Scalar("DELETE FROM [Symevik_GroupStore] WHERE [StoreName]=@p0", "p" + t);
        }

        [Fact]
        public void AnAdminAnswersAUsersAskAndTheUserSeesIt()
        {
            Site user = new Site();
            // Controls on the user pages sit in a master page, so their posted names carry the
            // ctl00$MainHolder$ prefix.
            string name = user.NewUser("ask"), main = "ctl00$MainHolder$";
            user.LoginUser(name);
            user.Get("/usercenter/askList.aspx");
            user.PostBack("/usercenter/askList.aspx", Form(main + "titletb", "何时发货", main + "messagetb", "请问何时发货", main + "addbtn", "提交"));
            // The ask is found through the user who asked it.
            int ask = Id("Ask", "AddUserName", name);

            Site s = Admin();
            s.Get("/manager/ask/admin_ask.aspx");
            // Searching redirects to a list filtered by user name, as the next check on Location
            // shows.
            s.PostBack("/manager/ask/admin_ask.aspx", Form("usernametb", name, "searchbtn", "x"));
            Assert.Contains("user=" + name, s.Location.ToString());
            Assert.Contains("ask_detail.aspx?id=" + ask, s.Html);
            string detail = "/manager/ask/ask_detail.aspx?id=" + ask;
            // An empty reply is refused.
            Assert.Contains("请填写回复内容", Save(s, detail, "msgtb", ""));
            Assert.Contains("您的回复已成功提交", Save(s, detail, "msgtb", "明天发货" + name));
            // A saved reply sets the ask's ReplyStatus to 1.
            Assert.Equal(1, Int("SELECT [ReplyStatus] FROM [Symevik_Ask] WHERE [AskId]=@p0", ask));
            // The reply shows on the asking user's own detail page.
            Assert.Contains("明天发货" + name, user.Get("/usercenter/ask_detail.aspx?id=" + ask));
            s.Get(detail);
            // The back button returns to the ask list.
            s.PostBack(detail, Form("backbtn", "x"));
            Assert.EndsWith("/manager/ask/admin_ask.aspx", s.Location.AbsolutePath);
        }

        [Fact]
        public void SmsApisAccountsAndTemplatesAreManaged()
        {
            Site s = Admin();
            string t = Tag(), edit = "/manager/sms/edit_smsapi.aspx";
            Assert.Contains("请填写接口名称", Save(s, edit, "apinametb", "", "serviceurltb", "http://x/"));
            // The service address carries a {mobile} tag, and isDefaultcb "0" leaves the new API
            // as not the default.
            Assert.Contains("短信接口API添加成功", Save(s, edit, "apinametb", "A" + t, "serviceurltb", "http://127.0.0.1:8080/smsgateway.do?m={mobile}", "isDefaultcb", "0"));
            int api = Id("SMSAPI", "ApiName", "A" + t);
            Assert.Contains("短信接口API更新成功", Save(s, edit + "?id=" + api, "apinametb", "B" + t, "isDefaultcb", "0"));
            Assert.Contains("B" + t, s.Get("/manager/sms/admin_smsapi.aspx"));
            // The key is posted through HiddenField1 with delbtn rather than through a row link.
            s.PostBack("/manager/sms/admin_smsapi.aspx", Form("HiddenField1", api.ToString(), "delbtn", "x"));
            Assert.True(Gone("SMSAPI", "ApiId", api));
            // The API with key 1 is still the default after the delete.
            Assert.Equal(1, Int("SELECT [IsDefault] FROM [Symevik_SMSAPI] WHERE [ApiId]=1"));

            Assert.Contains("接口信息已成功添加", Save(s, "/manager/sms/edit_sms.aspx", "smsnametb", "N" + t, "corpidtb", "c", "corpwdtb", "pw"));
            int sms = Id("SMS", "SMSName", "N" + t);
            // Only the corp id is posted, yet the name and password stay as they were.
            Assert.Contains("接口信息已成功更新", Save(s, "/manager/sms/edit_sms.aspx?id=" + sms, "corpidtb", "d"));
            Assert.Equal("N" + t + "|d|pw", Str("SELECT CONCAT([SMSName],'|',[CorpId],'|',[CorpPwd]) FROM [Symevik_SMS] WHERE [SMSId]=@p0", sms));
            Delete(s, "/manager/sms/admin_sms.aspx", sms);
            Assert.True(Gone("SMS", "SMSId", sms));

            // Template 10's subject and body are read first so they can be posted back and
            // restored at the end.
            string subject = Str("SELECT [Subject] FROM [Symevik_MailTemplate] WHERE [TemplateId]=10");
            string body = Str("SELECT [MsgBody] FROM [Symevik_MailTemplate] WHERE [TemplateId]=10");
            edit = "/manager/sms/edit_smsTemplate.aspx?id=10";
            // The subject field is named sujecttb on the page. An empty body is refused.
            Assert.Contains("请填写短信内容", Save(s, edit, "sujecttb", subject, "msgtb", ""));
            Assert.Contains("模板信息已更新", Save(s, edit, "sujecttb", subject + t, "msgtb", body));
            Assert.Equal(subject + t, Str("SELECT [Subject] FROM [Symevik_MailTemplate] WHERE [TemplateId]=10"));
            // The template list also links template 11.
            Assert.Contains("edit_smsTemplate.aspx?id=11", s.Get("/manager/sms/admin_smsTemplate.aspx"));
            // Restores the subject this test changed.
            Db.Scalar("UPDATE [Symevik_MailTemplate] SET [Subject]=@p0 WHERE [TemplateId]=10", subject);
        }

        [Fact]
        public void AnSmsIsFilledFromItsTemplateAndKeptByTheGatewayStandIn()
        {
            // "139" followed by eight digits from 10000000 to 99999999 makes an 11-digit mobile
            // number, random enough to find this test's line in the outbox.
            string name = new Site().NewUser("sms"), mobile = "139" + new Random().Next(10000000, 99999999), no = "S" + Tag();
            Db.Scalar("UPDATE [Symevik_User] SET [RoleId]=3,[Mobile]=@p1 WHERE [UserName]=@p0", name, mobile);
            // A bare order with shipping 1 is inserted for the user.
            Db.Scalar("INSERT INTO [Symevik_Order] ([OrderNo],[UserId],[UserName],[OrderTime],[ShippingId]) VALUES (@p0,@p1,@p2,NOW(),1)", no, Id("User", "UserName", name), name);

            // Setting the payment status from the admin side replies "1" and sends the SMS checked
            // below.
            Assert.Equal("1", Admin().Get("/manager/order/setPaymentStatus.ashx?orderid=" + Id("Order", "OrderNo", no)).Trim());
            string line = null;
            // The outbox is read from App_Data under Site.RepoRoot. When several lines match the
            // mobile, the last one is kept.
            foreach (string l in File.ReadAllLines(Path.Combine(Site.RepoRoot, "src/App_Data/sms-outbox.txt")))
                if (l.Contains("mobile=" + mobile))
                    line = l;
            Assert.NotNull(line);
            // The template's tags are replaced: user name, order number, the note and the site's title.
            Assert.Contains("\tcontent=" + name + "您好，您的订单" + no + "：订单费用已由管理员admin", line);
            // No "{" remains after "content=", so every template tag was replaced.
            Assert.DoesNotContain("{", line.Substring(line.IndexOf("content=")));
        }

        [Fact]
        public void CouponsAreHandedOutWithSerialNumbersAndSeenByTheUser()
        {
            Site s = Admin();
            string t = Tag(), edit = "/manager/coupon/edit_coupon.aspx";
            // An empty face value is refused.
            Assert.Contains("请填写不小于0的面值", Save(s, edit, "couponnametb", "Q" + t, "couponvaluetb", ""));
            Assert.Contains("优惠券/折扣码添加成功", Save(s, edit, "couponnametb", "Q" + t, "couponvaluetb", "10", "minamounttb", "100"));
            int id = Id("Coupon", "CouponName", "Q" + t);
            string cid = id.ToString();
            Assert.Contains("优惠券/折扣码更新成功", Save(s, edit + "?id=" + cid, "couponvaluetb", "12"));
            // The update posted only the value, and the new value 12 is stored.
            Assert.Equal(12m, Convert.ToDecimal(Db.Scalar("SELECT [CouponValue] FROM [Symevik_Coupon] WHERE [CouponId]=@p0", id)));

            Site user = new Site();
            string name = user.NewUser("cp"), give = "/manager/coupon/edit_usercoupon.aspx?id=" + cid;
            int uid = Id("User", "UserName", name);
            // Handing out to an unknown user name is refused.
            Assert.Contains("指定的用户不存在", Save(s, give, "coupondpl", cid, "owneridtb", "nobody" + t));
            // Two coupons are handed to the user, each valid for seven days.
            Assert.Contains("用户优惠券添加成功", Save(s, give, "coupondpl", cid, "owneridtb", name, "numbertb", "2", "daystb", "7"));
            // Each coupon handed out gets its own 16-character serial number, valid (99) for the given days.
            Assert.Equal("2|7", Str("SELECT CONCAT(COUNT(DISTINCT [SN]),'|',MIN(DATEDIFF([ExpireTime],[CreateTime]))) FROM [Symevik_UserCoupon] "
                + "WHERE [OwnerId]=@p0 AND [CouponId]=@p1 AND [StatusId]=99 AND [SN] REGEXP '^[A-Za-z0-9]{16}$'", uid, id));
            // The lowest serial is kept to find the user's coupon later.
            string sn = Str("SELECT MIN([SN]) FROM [Symevik_UserCoupon] WHERE [OwnerId]=@p0", uid);

            // Handing out to a member group reaches its members.
            Db.Scalar("INSERT INTO [Symevik_Role] ([RoleName]) VALUES (@p0)", "R" + t);
            string other = new Site().NewUser("cq"), role = Id("Role", "RoleName", "R" + t).ToString();
            Db.Scalar("UPDATE [Symevik_User] SET [RoleId]=@p1 WHERE [UserName]=@p0", other, role);
            s.Get(give);
            // Posting rolecb as the event target switches the form to hand out by member group.
            s.PostBack(give, Form("__EVENTTARGET", "rolecb", "target", "rolecb", "coupondpl", cid));
            // One coupon goes to the group that holds the other user.
            Assert.Contains("用户优惠券添加成功", s.PostBack(give, Form("coupondpl", cid, "roledpl", role, "numbertb", "1", "addbtn", "x")));
            // The group's member now owns exactly one coupon.
            Assert.Equal(1, Int("SELECT COUNT(*) FROM [Symevik_UserCoupon] WHERE [OwnerId]=@p0", Id("User", "UserName", other)));

            user.LoginUser(name);
            // The user sees the serial on the user's own coupon page.
            Assert.Contains(sn, user.Get("/usercenter/my_coupon.aspx"));
            // The handed-out coupon is deleted from its list by the serial cell.
            Delete(s, "/manager/coupon/admin_usercoupon.aspx?couponid=" + cid, sn);
            Assert.True(Gone("UserCoupon", "SN", sn));
            s.Get("/manager/coupon/admin_coupon.aspx");
            // The coupon itself is deleted by posting its key through HiddenField1.
            s.PostBack("/manager/coupon/admin_coupon.aspx", Form("HiddenField1", cid, "delbtn", "x"));
            Assert.True(Gone("Coupon", "CouponId", id));
        }

        [Fact]
        public void PaymentsAndCurrenciesAreManaged()
        {
            Site s = Admin();
            string t = Tag(), edit = "/manager/payment/edit_payment.aspx";
            // Gateway "0" means none is chosen, so the save is refused.
            Assert.Contains("请选择支付接口", Save(s, edit, "paymentnametb", "P" + t, "gatewaydpl", "0"));
            s.Get(edit);
            // Choosing this gateway by postback leaves the Emailtb field out of the form.
            Assert.DoesNotContain("Emailtb", s.PostBack(edit, Form("__EVENTTARGET", "gatewaydpl", "gatewaydpl", "chinabank")));
            s.PostBack(edit, Form("gatewaydpl", "chinabank", "paymentnametb", "P" + t, "MerchantCodetb", "m1", "SecretKeytb", "k1", "chargetb", "1.5", "addbtn", "x"));
            Assert.Contains("支付方式添加成功", s.Html);
            // The new payment is online with status 1, and it is found by name and gateway.
            int id = Int("SELECT [PaymentId] FROM [Symevik_Payment] WHERE [PaymentName]=@p0 AND [Gateway]='chinabank' AND [IsOnline]=1 AND [StatusId]=1", "P" + t);
            Assert.Contains("支付方式更新成功", Save(s, edit + "?id=" + id, "paymentnametb", "Q" + t, "chargetb", "2"));
            // The partial update changed only the charge to 2.00, keeping the merchant code and
            // key.
            Assert.Equal("m1|k1|2.00", Str("SELECT CONCAT([MerchantCode],'|',[SecretKey],'|',[Charge]) FROM [Symevik_Payment] WHERE [PaymentId]=@p0", id));
            Site user = new Site();
            user.LoginUser(user.NewUser("pm"));
            // A logged-in user's pay page lists the renamed payment.
            Assert.Contains("Q" + t, user.Get("/usercenter/pay.aspx"));
            Delete(s, "/manager/payment/admin_payment.aspx", id);
            Assert.True(Gone("Payment", "PaymentId", id));

            // "C" plus the first six characters of the tag makes a seven-character code.
            string code = "C" + t.Substring(0, 6);
            edit = "/manager/payment/edit_currency.aspx";
            // A rate that is not a number is refused.
            Assert.Contains("汇率须为大于0的数", Save(s, edit, "nametb", code, "codetb", code, "exchangeRatetb", "abc"));
            Assert.Contains("货币添加成功", Save(s, edit, "nametb", code, "codetb", code, "symboltb", "¥", "exchangeRatetb", "0.05"));
            int cur = Id("Currency", "Code", code);
            Assert.Contains("货币更新成功", Save(s, edit + "?id=" + cur, "exchangeRatetb", "0.06"));
            // The rate is compared as a double to four decimal places.
            Assert.Equal(0.06, Convert.ToDouble(Db.Scalar("SELECT [ExchangeRate] FROM [Symevik_Currency] WHERE [CId]=@p0", cur)), 4);
            DeleteTicked(s, "/manager/payment/admin_currency.aspx", cur);
            Assert.True(Gone("Currency", "CId", cur));
        }
    }
}
