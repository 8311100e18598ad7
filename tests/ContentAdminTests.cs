/*
 * Exercises the back office as a logged-in administrator. Each test loads a management page with
 * Get, posts it back, and then checks the result in the returned HTML, in the database through Db,
 * on public pages fetched by a fresh Site, and on disk under Site.RepoRoot. Form turns control ids
 * into posted field names with NameOf, and Save posts them. Upload rebuilds the whole form from
 * site.Html for multipart posts that carry a file, so it must follow a Get of the same page. Click
 * raises a link's postback through __EVENTTARGET. Tests give their records unique titles with
 * Site.Unique and delete the rows and files they create.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Symevik.Tests
{
    /// <summary>
    /// The back office's content: articles and the other content kinds, consultations, help, focus pictures,
    /// links and shop sites.
    /// </summary>
    public class ContentAdminTests
    {
        /// <summary>A 40x30 JPEG.</summary>
        private static readonly byte[] Jpeg = Convert.FromBase64String(
            "/9j/4AAQSkZJRgABAQAAAQABAAD/2wBDAAgGBgcGBQgHBwcJCQgKDBQNDAsLDBkSEw8UHRofHh0aHBwgJC4nICIsIxwcKDcpLDAxNDQ0Hyc5PTgyPC4zNDL/2wBDAQkJCQwLDBgNDRgyIRwhMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjL/wAARCAAeACgDASIAAhEBAxEB/8QAHwAAAQUBAQEBAQEAAAAAAAAAAAECAwQFBgcICQoL/8QAtRAAAgEDAwIEAwUFBAQAAAF9AQIDAAQRBRIhMUEGE1FhByJxFDKBkaEII0KxwRVS0fAkM2JyggkKFhcYGRolJicoKSo0NTY3ODk6Q0RFRkdISUpTVFVWV1hZWmNkZWZnaGlqc3R1dnd4eXqDhIWGh4iJipKTlJWWl5iZmqKjpKWmp6ipqrKztLW2t7i5usLDxMXGx8jJytLT1NXW19jZ2uHi4+Tl5ufo6erx8vP09fb3+Pn6/8QAHwEAAwEBAQEBAQEBAQAAAAAAAAECAwQFBgcICQoL/8QAtREAAgECBAQDBAcFBAQAAQJ3AAECAxEEBSExBhJBUQdhcRMiMoEIFEKRobHBCSMzUvAVYnLRChYkNOEl8RcYGRomJygpKjU2Nzg5OkNERUZHSElKU1RVVldYWVpjZGVmZ2hpanN0dXZ3eHl6goOEhYaHiImKkpOUlZaXmJmaoqOkpaanqKmqsrO0tba3uLm6wsPExcbHyMnK0tPU1dbX2Nna4uPk5ebn6Onq8vP09fb3+Pn6/9oADAMBAAIRAxEAPwDi6KKK+ZP3EKKKKACiiigAooooAKKKKACiiigD/9k=");

        /// <summary>A 4x3 PNG.</summary>
        private static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAQAAAADCAIAAAA7ljmRAAAAEElEQVR4nGP4z8AARww4OQD1MQv1NXv7ggAAAABJRU5ErkJggg==");

        /// <summary>
        /// Every test starts from a new Site logged in as the administrator, so no test shares
        /// cookies with another.
        /// </summary>
        private static Site Founder()
        {
            Site site = new Site();
            site.LoginAdmin();
            return site;
        }

        /// <summary>
        /// Builds a postback form from id/value pairs. For example, ("titletb", "T") with button
        /// "addbtn" gives {NameOf("titletb"): "T", NameOf("addbtn"): "save"}. The pairs must come
        /// in twos, because an odd count throws IndexOutOfRangeException when the missing value is
        /// read. A repeated id keeps its last value. The button is posted with a value so the page
        /// can tell which button was pressed; a null button posts none.
        /// </summary>
        private static Dictionary<string, string> Form(Site site, string button, params string[] idsAndValues)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            for (int i = 0; i < idsAndValues.Length; i += 2)
                form[site.NameOf(idsAndValues[i])] = idsAndValues[i + 1];
            if (button != null)
                form[site.NameOf(button)] = "save";
            return form;
        }

        /// <summary>
        /// Posts the fields and button from Form to path; the tests then read the response from
        /// site.Html.
        /// </summary>
        private static void Save(Site site, string path, string button, params string[] idsAndValues)
        {
            site.PostBack(path, Form(site, button, idsAndValues));
        }

        /// <summary>Posts the page's form back as multipart, with a file in the named file field (an empty one when file is null).</summary>
        private static void Upload(Site site, string path, Dictionary<string, string> values, string fileField, string fileName, byte[] file)
        {
            // Collects every named input of the last loaded page the way a browser would submit
            // it. Buttons and file inputs are left out, and a checkbox or radio is sent only when
            // its tag contains checked, with on as the value when it has none. Select and textarea
            // elements are not read, so their values must come in values.
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(site.Html, "<input[^>]*>", RegexOptions.IgnoreCase))
            {
                // An input without a type attribute counts as text.
                string type = Attr(m.Value, "type") ?? "text", name = Attr(m.Value, "name");
                if (name == null || type == "submit" || type == "image" || type == "button" || type == "file")
                    continue;
                if ((type == "checkbox" || type == "radio") && !m.Value.Contains("checked"))
                    continue;
                // Attribute values are HTML-encoded in the markup, so they are decoded before
                // being posted again.
                fields[name] = HttpUtility.HtmlDecode(Attr(m.Value, "value") ?? "on");
            }
            // Entries in values are applied last and replace any scraped field of the same name.
            foreach (KeyValuePair<string, string> kv in values)
                fields[kv.Key] = kv.Value;
            MultipartFormDataContent form = new MultipartFormDataContent();
            foreach (KeyValuePair<string, string> kv in fields)
                form.Add(new StringContent(kv.Value), kv.Key);
            // With no file, an empty part with an empty file name is sent, as a browser does for
            // an untouched file input. The edit tests use this to check that the stored image is
            // kept.
            form.Add(new ByteArrayContent(file ?? new byte[0]), fileField, file == null ? "\"\"" : fileName);
            // A new HttpClient shares the Site's cookie container, so the administrator's login
            // goes along with the multipart post. The response replaces site.Html, so later
            // helpers and asserts see the result page.
            using (HttpClient http = new HttpClient(new HttpClientHandler { CookieContainer = site.Cookies }))
            {
                site.Html = http.PostAsync(Site.Root + path, form).Result.Content.ReadAsStringAsync().Result;
            }
        }

        private static string Attr(string tag, string name)
        {
            // Matches only a double-quoted value, case-insensitively, and the name must follow
            // whitespace. So name= does not match inside data-name=, and a single-quoted, unquoted
            // or missing attribute gives null.
            Match m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups[1].Value : null;
        }

        /// <summary>
        /// Emulates a link that posts back by naming the control in __EVENTTARGET. When more is
        /// given, it is filled in place and posted, so extra fields such as a checked box go along
        /// with the click.
        /// </summary>
        private static void Click(Site site, string path, string target, Dictionary<string, string> more = null)
        {
            Dictionary<string, string> form = more ?? new Dictionary<string, string>();
            form["__EVENTTARGET"] = target;
            form["__EVENTARGUMENT"] = "";
            site.PostBack(path, form);
        }

        /// <summary>
        /// Adds a one-page article in category 3 with the given status and returns its CntId, found
        /// again by title, so the title must be unique.
        /// </summary>
        private static int NewArticle(Site site, string title, string status)
        {
            site.Get("/manager/content/edit_article.aspx");
            Save(site, "/manager/content/edit_article.aspx", "addbtn", "titletb", title, "catedpl", "3", "statuscb", status, "contenttb", "<p>" + title + "</p>");
            return Db.Int("SELECT [CntId] FROM [Symevik_Content] WHERE [Title]=@p0", title);
        }

        /// <summary>
        /// Builds a list page URL filtered by title; the title is escaped because it holds
        /// non-ASCII characters.
        /// </summary>
        private static string Search(string page, string title)
        {
            return "/manager/content/" + page + "?tit=" + Uri.EscapeDataString(title);
        }

        // Job 1: articles.

        [Fact]
        public void ArticleWithPagesAndTitleImageShowsOnThePublicPageAndIsDeleted()
        {
            Site site = Founder();
            string title = Site.Unique("文章");
            // The upload handler takes the file in the Filedata field and answers 1 on success.
            MultipartFormDataContent up = new MultipartFormDataContent();
            up.Add(new ByteArrayContent(Png), "Filedata", "t.png");
            using (HttpClient http = new HttpClient(new HttpClientHandler { CookieContainer = site.Cookies }))
                Assert.Equal("1", http.PostAsync(Site.Root + "/include/UploadHandler.ashx?folder=/upfiles/article/", up).Result.Content.ReadAsStringAsync().Result);
            // The handler reports the stored file name through the URL-encoded lastimg cookie, so
            // the test unescapes it and prefixes the folder it asked for.
            string image = "/upfiles/article/" + Uri.UnescapeDataString(site.Cookies.GetCookies(new Uri(Site.Root))["lastimg"].Value);
            // Site paths start with a slash, so appending one to src gives the file's place under
            // the repository's src folder.
            Assert.True(File.Exists(Path.Combine(Site.RepoRoot, "src" + image)));
            // The finally block removes the uploaded file even when the article checks fail.
            try
            {
                WriteArticle(site, title, image);
            }
            finally
            {
                File.Delete(Path.Combine(Site.RepoRoot, "src" + image));
            }
        }

        private static void WriteArticle(Site site, string title, string image)
        {
            site.Get("/manager/content/edit_article.aspx");
            // Insertpage saves the first page's subtitle and text and moves the editor on to a
            // second page, which the next assert sees in the page label.
            Save(site, "/manager/content/edit_article.aspx", "Insertpage", "titletb", title, "catedpl", "3", "titleimage", image, "subtitle", "P1", "contenttb", "<p>第一页" + title + "</p>");
            Assert.Contains("第2页", site.Html);
            // This post carries only the second page's fields, and addbtn stores the whole
            // article.
            Save(site, "/manager/content/edit_article.aspx", "addbtn", "subtitle", "P2", "contenttb", "<p>第二页" + title + "</p>");
            Assert.Contains("新闻添加成功", site.Html);
            int id = Db.Int("SELECT [CntId] FROM [Symevik_Content] WHERE [Title]=@p0", title);
            Assert.Equal(image, (string)Db.Scalar("SELECT [TitleImage] FROM [Symevik_Content] WHERE [CntId]=@p0", id));

            Site visitor = new Site();
            // A new Site has no login, so these fetches show what a visitor sees: page 1 by
            // default and page 2 with page=2.
            Assert.Contains("第一页" + title, visitor.Get("/article.aspx?cntid=" + id + "&catid=3"));
            Assert.Contains("第二页" + title, visitor.Get("/article.aspx?cntid=" + id + "&catid=3&page=2"));

            site.Get("/manager/content/edit_article.aspx?id=" + id);
            // Only the title is changed here; the next check shows that the second page's text is
            // still kept in Message.
            Save(site, "/manager/content/edit_article.aspx?id=" + id, "addbtn", "titletb", title + "改");
            Assert.Contains("新闻更新成功", site.Html);
            Assert.Contains("第二页" + title, (string)Db.Scalar("SELECT [Message] FROM [Symevik_Content] WHERE [CntId]=@p0", id));

            site.Get(Search("admin_content.aspx", title));
            Assert.Contains(title + "改", site.Html);
            // RowLink finds the delete link in the row holding the edit link. The & after the id
            // keeps id 12 from matching the row for id 123.
            Click(site, Search("admin_content.aspx", title), Site.RowLink(site.Html, "edit_article.aspx?id=" + id + "&", "DelLink"));
            Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM [Symevik_Content] WHERE [CntId]=@p0", id));
        }

        [Fact]
        public void ArticleNeedsATitle()
        {
            Site site = Founder();
            string text = Site.Unique("内容");
            site.Get("/manager/content/edit_article.aspx");
            // The empty title must be refused, and a LIKE search on the unique body text shows
            // that no row was written.
            Save(site, "/manager/content/edit_article.aspx", "addbtn", "titletb", "", "contenttb", text);
            Assert.Contains("此项不能为空", site.Html);
            Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM [Symevik_Content] WHERE [Message] LIKE @p0", "%" + text + "%"));
        }

        [Fact]
        public void ArticleListFiltersByStatusAndTitle()
        {
            Site site = Founder();
            string token = Site.Unique("筛选");
            // Status 0 and 99 are the two states that the list filter tells apart through
            // statusid.
            int pending = NewArticle(site, token + "待审", "0");
            int published = NewArticle(site, token + "已发", "99");
            try
            {
                site.Get(Search("admin_content.aspx", token) + "&statusid=0");
                Assert.Contains(token + "待审", site.Html);
                Assert.DoesNotContain(token + "已发", site.Html);
                site.Get(Search("admin_content.aspx", token) + "&statusid=99");
                Assert.Contains(token + "已发", site.Html);
                Assert.DoesNotContain(token + "待审", site.Html);
                site.Get(Search("admin_content.aspx", token));
                Assert.Contains(token + "已发", site.Html);
                Assert.Contains(token + "待审", site.Html);
                // The title filter and the unique token limit the list to these two articles, so
                // the total shown must be 2.
                Assert.Contains("共 2 条记录", site.Html);
            }
            finally
            {
                // Deleted by id in finally, so a failed assert leaves no rows behind.
                Db.Scalar("DELETE FROM [Symevik_Content] WHERE [CntId] IN (@p0,@p1)", pending, published);
            }
        }

        [Fact]
        public void SelectionIsKeptAcrossPostbacksAndDeletedTogether()
        {
            Site site = Founder();
            string token = Site.Unique("多选");
            int a = NewArticle(site, token + "A", "99"), b = NewArticle(site, token + "B", "99"), c = NewArticle(site, token + "C", "99"), d = NewArticle(site, token + "D", "99");
            string list = Search("admin_content.aspx", token);
            site.Get(list);
            // Clicking d's delete link while posting a's checkbox as on both removes d and
            // re-renders the list with a's box still checked.
            Click(site, list, Site.RowLink(site.Html, "id=" + d + "&", "DelLink"), new Dictionary<string, string> { { Site.RowCheckBox(site.Html, "id=" + a + "&"), "on" } });
            Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM [Symevik_Content] WHERE [CntId]=@p0", d));
            // Splits the page into row fragments at each <tr and checks that the first fragment
            // mentioning a carries checked.
            Assert.Matches("checked=\"checked\"[^>]*/>", Regex.Split(site.Html, "<tr")[Array.FindIndex(Regex.Split(site.Html, "<tr"), r => r.Contains("id=" + a + "&"))]);

            // Only b's box is posted with delbtn, yet a must go too, which shows the page kept a's
            // selection from the earlier postback.
            site.PostBack(list, new Dictionary<string, string> { { Site.RowCheckBox(site.Html, "id=" + b + "&"), "on" }, { site.NameOf("delbtn"), "del" } });
            Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM [Symevik_Content] WHERE [CntId] IN (@p0,@p1)", a, b));
            Assert.Equal(1, Db.Count("SELECT COUNT(*) FROM [Symevik_Content] WHERE [CntId]=@p0", c));
            // c was never selected, so it must survive; it is then removed directly.
            Db.Scalar("DELETE FROM [Symevik_Content] WHERE [CntId]=@p0", c);
        }

        // Job 2: the other content kinds.

        [Fact]
        public void ProductIsAddedEditedAndDeleted()
        {
            Site site = Founder();
            string title = Site.Unique("产品");
            site.Get("/manager/content/edit_product.aspx");
            // A price that is not a number is refused with the range message before anything is
            // stored.
            Save(site, "/manager/content/edit_product.aspx", "addbtn", "titletb", title, "pricetb", "abc");
            Assert.Contains("请输入不小于0的数值", site.Html);
            // The second post only fixes the price and picks category 2; the product row is then
            // found by title with ModelId 2.
            Save(site, "/manager/content/edit_product.aspx", "addbtn", "pricetb", "12.5", "catedpl", "2");
            Assert.Contains("产品添加成功", site.Html);
            int id = Db.Int("SELECT [CntId] FROM [Symevik_Content] WHERE [Title]=@p0 AND [ModelId]=2", title);
            site.Get("/manager/content/edit_product.aspx?id=" + id);
            // Only the start of the value is checked, so a stored 12.5 shown with more decimals
            // still passes.
            Assert.Contains("value=\"12.5", site.Html);
            Save(site, "/manager/content/edit_product.aspx?id=" + id, "addbtn", "pricetb", "20");
            Assert.Equal(20m, Convert.ToDecimal(Db.Scalar("SELECT [Price] FROM [Symevik_Content] WHERE [CntId]=@p0", id)));
            site.Get(Search("admin_product.aspx", title));
            site.PostBack(Search("admin_product.aspx", title), new Dictionary<string, string> { { Site.RowCheckBox(site.Html, "edit_product.aspx?id=" + id + "&"), "on" }, { site.NameOf("delbtn"), "del" } });
            Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM [Symevik_Content] WHERE [CntId]=@p0", id));
        }

        [Fact]
        public void PromotionIsAddedEditedAndDeleted()
        {
            Site site = Founder();
            string title = Site.Unique("促销");
            site.Get("/manager/content/edit_promotion.aspx");
            // The new-promotion page must already hold this default site link before anything is
            // typed.
            Assert.Contains("https://www.ebay.com/", site.Html);
            Save(site, "/manager/content/edit_promotion.aspx", "addbtn", "titletb", title, "pricetb", "9折", "sitetb", "eBay", "sitelinktb", "https://www.ebay.com/");
            // Promotions are stored in the same content table with ModelId 3.
            int id = Db.Int("SELECT [CntId] FROM [Symevik_Content] WHERE [Title]=@p0 AND [ModelId]=3", title);
            site.Get("/manager/content/edit_promotion.aspx?id=" + id);
            Assert.Contains("value=\"eBay\"", site.Html);
            Save(site, "/manager/content/edit_promotion.aspx?id=" + id, "addbtn", "endtb", "2030-01-31");
            // Only the date part is compared, so a time of day stored with the end date does not
            // matter.
            Assert.Equal(new DateTime(2030, 1, 31), Convert.ToDateTime(Db.Scalar("SELECT [EndTime] FROM [Symevik_Content] WHERE [CntId]=@p0", id)).Date);
            site.Get(Search("admin_promotion.aspx", title));
            Click(site, Search("admin_promotion.aspx", title), Site.RowLink(site.Html, "edit_promotion.aspx?id=" + id + "&", "DelLink"));
            Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM [Symevik_Content] WHERE [CntId]=@p0", id));
        }

        [Fact]
        public void RechargeKindsAreAddedEditedAndListedTogether()
        {
            Site site = Founder();
            string token = Site.Unique("充值");
            // Each row holds the page name, the ModelId, one extra field id and its value. The
            // title ends in the ModelId, so the check below tests title and model with the same
            // string, for example token + "92" with ModelId "92".
            string[][] kinds = {
                new[] { "edit_recharge", "90", "contenttb", "<p>说明</p>" },
                new[] { "edit_qqservice", "91", "pricetb", "10" },
                new[] { "edit_qqcredit", "92", "pricetb", "0.95" },
                new[] { "edit_gamepay", "93", "priceList", "10元|9.5" } };
            foreach (string[] k in kinds)
            {
                site.Get("/manager/content/" + k[0] + ".aspx");
                Save(site, "/manager/content/" + k[0] + ".aspx", "addbtn", "titletb", token + k[1], k[2], k[3]);
                Assert.Equal(1, Db.Count("SELECT COUNT(*) FROM [Symevik_Content] WHERE [Title]=@p0 AND [ModelId]=@p1", token + k[1], k[1]));
            }
            site.Get(Search("admin_recharge.aspx", token));
            // The recharge list shows all four models together, so the token matches exactly four
            // rows.
            Assert.Contains("共 4 条记录", site.Html);
            int credit = Db.Int("SELECT [CntId] FROM [Symevik_Content] WHERE [Title]=@p0", token + "92");
            Assert.Contains("edit_qqcredit.aspx?id=" + credit, site.Html);
            site.Get("/manager/content/edit_qqcredit.aspx?id=" + credit);
            // typdcb posted as 1 must set TypeId to 1.
            Save(site, "/manager/content/edit_qqcredit.aspx?id=" + credit, "addbtn", "typdcb", "1", "pricetb", "0.9");
            Assert.Equal(1, Db.Int("SELECT [TypeId] FROM [Symevik_Content] WHERE [CntId]=@p0", credit));

            site.Get(Search("admin_recharge.aspx", token));
            Dictionary<string, string> form = new Dictionary<string, string> { { site.NameOf("delbtn"), "del" } };
            foreach (string[] k in kinds)
                form[Site.RowCheckBox(site.Html, token + k[1])] = "on";
            site.PostBack(Search("admin_recharge.aspx", token), form);
            Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM [Symevik_Content] WHERE [Title] LIKE @p0", token + "%"));
        }

        [Fact]
        public void AnsweredConsultationShowsOnThePublicPage()
        {
            Site site = Founder();
            string question = Site.Unique("问题"), answer = Site.Unique("回复");
            // The consultation is inserted directly into the table for user 1, with no reply yet.
            Db.Scalar("INSERT INTO [Symevik_Consultation] ([UserId],[Title],[Message],[AddTime]) VALUES (1,'咨询',@p0,NOW())", question);
            int id = Db.Int("SELECT [CommentId] FROM [Symevik_Consultation] WHERE [Message]=@p0", question);
            // An unanswered consultation must not appear on the public page.
            Assert.DoesNotContain(question, new Site().Get("/consultations.aspx"));

            site.Get("/manager/content/admin_consultation.aspx?keyword=" + Uri.EscapeDataString(question));
            Assert.Contains("未回复", site.Html);
            site.Get("/manager/content/edit_consultation.aspx?id=" + id);
            // Saving a reply marks the consultation answered, after which a visitor sees the
            // answer text.
            Save(site, "/manager/content/edit_consultation.aspx?id=" + id, "addbtn", "replycnttb", answer);
            Assert.Contains("留言回复成功", site.Html);
            Assert.Contains(answer, new Site().Get("/consultations.aspx"));

            site.Get("/manager/content/admin_consultation.aspx?keyword=" + Uri.EscapeDataString(question));
            // Rows on this list end the edit link's id with a closing quote rather than &, so the
            // quote does the same job in matching the row.
            Click(site, "/manager/content/admin_consultation.aspx?keyword=" + Uri.EscapeDataString(question), Site.RowLink(site.Html, "edit_consultation.aspx?id=" + id + "\"", "DelLink"));
            Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM [Symevik_Consultation] WHERE [CommentId]=@p0", id));
        }

        // Job 3: help.

        [Fact]
        public void HelpCategoryAndItemAreWrittenShownAndDeleted()
        {
            Site site = Founder();
            string category = Site.Unique("帮助分类"), item = Site.Unique("帮助");
            site.Get("/manager/help/edit_category.aspx");
            Save(site, "/manager/help/edit_category.aspx", "addbtn", "categoryNametb", category, "descriptiontb", "说明");
            // Help categories are Category rows with Module majhelp.
            int categoryId = Db.Int("SELECT [CategoryId] FROM [Symevik_Category] WHERE [Module]='majhelp' AND [CategoryName]=@p0", category);
            site.Get("/manager/help/edit_help.aspx");
            Save(site, "/manager/help/edit_help.aspx", "addbtn", "catelistdpl", categoryId.ToString(), "categoryNametb", item, "messagetb", "<p>正文" + item + "</p>");
            // A help item is also stored as a majhelp Category row, and its ParentId must be the
            // chosen category.
            int itemId = Db.Int("SELECT [CategoryId] FROM [Symevik_Category] WHERE [Module]='majhelp' AND [CategoryName]=@p0", item);
            Assert.Equal(categoryId, Db.Int("SELECT [ParentId] FROM [Symevik_Category] WHERE [Module]='majhelp' AND [CategoryId]=@p0", itemId));
            Assert.Contains("正文" + item, new Site().Get("/help/helpitem.aspx?catid=" + itemId));

            site.Get("/manager/help/edit_help.aspx?id=" + itemId);
            // Only the description is posted, and it must reach the item's Description column.
            Save(site, "/manager/help/edit_help.aspx?id=" + itemId, "addbtn", "desctb", "新描述");
            Assert.Equal("新描述", (string)Db.Scalar("SELECT [Description] FROM [Symevik_Category] WHERE [Module]='majhelp' AND [CategoryId]=@p0", itemId));
            site.Get("/manager/help/admin_help.aspx?id=" + categoryId);
            Assert.Contains(item, site.Html);

            site.Get("/manager/help/admin_category.aspx");
            Click(site, "/manager/help/admin_category.aspx", Site.RowLink(site.Html, "edit_category.aspx?id=" + categoryId + "\"", "DelLink"));
            // Deleting the category must also remove its item.
            Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM [Symevik_Category] WHERE [Module]='majhelp' AND [CategoryId] IN (@p0,@p1)", categoryId, itemId));
        }

        // Job 4: focus pictures, focus code, links.

        [Fact]
        public void FocusPictureIsUploadedShownOnTheHomePageAndPublished()
        {
            Site site = Founder();
            // The link is built from the unique title, so the home page check finds this picture
            // alone.
            string title = Site.Unique("焦点"), link = "/focus-" + title.Substring(2);
            site.Get("/manager/advert/edit_focus.aspx");
            // Upload merges the Form values with the page's scraped fields and sends the JPEG in
            // FileUpload1.
            Upload(site, "/manager/advert/edit_focus.aspx", Form(site, "addbtn", "titletb", title, "linkurltb", link, "sortidtb", "99"), "FileUpload1", "f.jpg", Jpeg);
            Assert.Contains("焦点图已添加成功", site.Html);
            int id = Db.Int("SELECT [FocusId] FROM [Symevik_FocusAd] WHERE [Title]=@p0", title);
            string image = (string)Db.Scalar("SELECT [ImgUrl] FROM [Symevik_FocusAd] WHERE [FocusId]=@p0", id);
            // The picture must be stored under /upfiles/focus/ and exist on disk.
            Assert.StartsWith("/upfiles/focus/", image);
            Assert.True(File.Exists(Path.Combine(Site.RepoRoot, "src" + image)));
            Assert.Contains(link, new Site().Get("/"));

            string file = Site.Unique("focus");
            site.Get("/manager/advert/admin_focus.aspx");
            // createfilebtn writes a script file named after filenametb under src/config/focus;
            // the test checks that it links to the picture and then deletes it.
            Save(site, "/manager/advert/admin_focus.aspx", "createfilebtn", "filenametb", file);
            string js = Path.Combine(Site.RepoRoot, "src/config/focus", file + ".js");
            Assert.Contains("href=\"" + link + "\"", File.ReadAllText(js));
            File.Delete(js);

            site.Get("/manager/advert/edit_focus.aspx?id=" + id);
            // Saving again with an empty file field must keep the stored image and change only the
            // title.
            Upload(site, "/manager/advert/edit_focus.aspx?id=" + id, Form(site, "addbtn", "titletb", title + "改"), "FileUpload1", null, null);
            Assert.Equal(image, (string)Db.Scalar("SELECT [ImgUrl] FROM [Symevik_FocusAd] WHERE [FocusId]=@p0", id));
            Assert.Equal(title + "改", (string)Db.Scalar("SELECT [Title] FROM [Symevik_FocusAd] WHERE [FocusId]=@p0", id));

            site.Get("/manager/advert/admin_focus.aspx");
            Click(site, "/manager/advert/admin_focus.aspx", Site.RowLink(site.Html, "edit_focus.aspx?id=" + id + "\"", "DelLink"));
            Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM [Symevik_FocusAd] WHERE [FocusId]=@p0", id));
            // Removes the directory that holds the uploaded picture, together with all its
            // contents.
            Directory.Delete(Path.GetDirectoryName(Path.Combine(Site.RepoRoot, "src" + image)), true);
        }

        [Fact]
        public void FocusPictureMustBeAJpeg()
        {
            Site site = Founder();
            string title = Site.Unique("焦点");
            site.Get("/manager/advert/edit_focus.aspx");
            // A PNG sent as the focus picture must be refused as the wrong file type, and nothing
            // is stored.
            Upload(site, "/manager/advert/edit_focus.aspx", Form(site, "addbtn", "titletb", title), "FileUpload1", "f.png", Png);
            Assert.Contains("文件类型不符", site.Html);
            Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM [Symevik_FocusAd] WHERE [Title]=@p0", title));
        }

        [Fact]
        public void FocusCodeTemplateIsAddedEditedAndDeleted()
        {
            Site site = Founder();
            string name = Site.Unique("代码");
            site.Get("/manager/advert/edit_focus_code.aspx");
            Save(site, "/manager/advert/edit_focus_code.aspx", "addbtn", "codenametb", name, "repeatertb", "<li>{$title}</li>", "pagecnttb", "<script src=\"/config/focus/x.js\"></script>");
            int id = Db.Int("SELECT [CodeId] FROM [Symevik_FocusCode] WHERE [CodeName]=@p0", name);
            // The repeater template is stored HTML-encoded, and the edit page shows the same
            // encoded text.
            Assert.Equal("&lt;li&gt;{$title}&lt;/li&gt;", (string)Db.Scalar("SELECT [RepeaterCnt] FROM [Symevik_FocusCode] WHERE [CodeId]=@p0", id));
            site.Get("/manager/advert/edit_focus_code.aspx?id=" + id);
            Assert.Contains("&lt;li&gt;{$title}&lt;/li&gt;", site.Html);
            Save(site, "/manager/advert/edit_focus_code.aspx?id=" + id, "addbtn", "maxnumbertb", "3", "repeatertb", "<li>{$title}</li>");
            Assert.Equal(3, Db.Int("SELECT [MaxNumber] FROM [Symevik_FocusCode] WHERE [CodeId]=@p0", id));
            site.Get("/manager/advert/admin_focus_code.aspx");
            Click(site, "/manager/advert/admin_focus_code.aspx", Site.RowLink(site.Html, "edit_focus_code.aspx?id=" + id + "\"", "DelLink"));
            Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM [Symevik_FocusCode] WHERE [CodeId]=@p0", id));
        }

        [Fact]
        public void LinkTypeAndLinkWithLogoAreAddedEditedAndDeleted()
        {
            Site site = Founder();
            string type = Site.Unique("链接分类"), name = Site.Unique("链接");
            site.Get("/manager/advert/edit_linktype.aspx");
            // linktyperb 2 picks the link kind that the type list later shows as a picture type.
            Save(site, "/manager/advert/edit_linktype.aspx", "addbtn", "nametb", type, "linktyperb", "2");
            int typeId = Db.Int("SELECT [TypeId] FROM [Symevik_LinkType] WHERE [TypeName]=@p0", type);
            site.Get("/manager/advert/edit_linktype.aspx?id=" + typeId);
            Save(site, "/manager/advert/edit_linktype.aspx?id=" + typeId, "addbtn", "sortidtb", "5");
            Assert.Equal(5, Db.Int("SELECT [SortId] FROM [Symevik_LinkType] WHERE [TypeId]=@p0", typeId));

            site.Get("/manager/advert/edit_link.aspx");
            // Clicking the second option of linktypecb posts back and must bring up the logoUp
            // file field. The radio value is posted as well, so the page keeps the choice.
            Click(site, "/manager/advert/edit_link.aspx", "linktypecb$2", new Dictionary<string, string> { { "linktypecb", "2" } });
            Assert.Contains("logoUp", site.Html);
            Upload(site, "/manager/advert/edit_link.aspx", Form(site, "addbtn", "typedpl", typeId.ToString(), "linknametb", name, "linkurltb", "http://example.com/" + name), "logoUp", "l.png", Png);
            Assert.Contains("链接信息已成功添加", site.Html);
            int id = Db.Int("SELECT [LinkId] FROM [Symevik_Link] WHERE [LinkName]=@p0", name);
            string logo = (string)Db.Scalar("SELECT [Logo] FROM [Symevik_Link] WHERE [LinkId]=@p0", id);
            Assert.True(File.Exists(Path.Combine(Site.RepoRoot, "src" + logo)));
            site.Get("/manager/advert/admin_linktype.aspx");
            // The type row must show its name, the picture kind and a count of one link.
            Assert.Matches(type + "</td><td>图片</td><td>1</td>", site.Html);

            site.Get("/manager/advert/edit_link.aspx?id=" + id);
            // Saving with no logo file must change the URL and keep the stored logo.
            Upload(site, "/manager/advert/edit_link.aspx?id=" + id, Form(site, "addbtn", "typedpl", typeId.ToString(), "linkurltb", "http://example.com/2"), "logoUp", null, null);
            Assert.Equal("http://example.com/2", (string)Db.Scalar("SELECT [LinkUrl] FROM [Symevik_Link] WHERE [LinkId]=@p0", id));
            Assert.Equal(logo, (string)Db.Scalar("SELECT [Logo] FROM [Symevik_Link] WHERE [LinkId]=@p0", id));

            site.Get("/manager/advert/admin_link.aspx");
            // The link is deleted before its type.
            Click(site, "/manager/advert/admin_link.aspx", Site.RowLink(site.Html, "edit_link.aspx?id=" + id + "\"", "DelLink"));
            site.Get("/manager/advert/admin_linktype.aspx");
            Click(site, "/manager/advert/admin_linktype.aspx", Site.RowLink(site.Html, "edit_linktype.aspx?id=" + typeId + "\"", "DelLink"));
            Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM [Symevik_Link] WHERE [LinkId]=@p0", id));
            Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM [Symevik_LinkType] WHERE [TypeId]=@p0", typeId));
            File.Delete(Path.Combine(Site.RepoRoot, "src" + logo));
        }

        // Job 5: shop sites.

        [Fact]
        public void ShopSiteIsAddedWithLogoListedOnTheMallPageEditedAndDeleted()
        {
            Site site = Founder();
            string name = Site.Unique("商城");
            site.Get("/manager/shopsite/edit_shopsite.aspx");
            // classdpl 2 files the site under class 2, which is stored as the path 0,2 in
            // ParenPath.
            Upload(site, "/manager/shopsite/edit_shopsite.aspx", Form(site, "addbtn", "classdpl", "2", "sitenametb", name, "siteurltb", "https://" + name.Substring(2) + ".example/"), "logoUp", "s.png", Png);
            Assert.Contains("购物站点添加成功", site.Html);
            int id = Db.Int("SELECT [SiteId] FROM [Symevik_ShopSite] WHERE [SiteName]=@p0", name);
            Assert.Equal("0,2", (string)Db.Scalar("SELECT [ParenPath] FROM [Symevik_ShopSite] WHERE [SiteId]=@p0", id));
            string logo = (string)Db.Scalar("SELECT [Logo] FROM [Symevik_ShopSite] WHERE [SiteId]=@p0", id);
            Assert.True(File.Exists(Path.Combine(Site.RepoRoot, "src" + logo)));
            Assert.Contains(name, new Site().Get("/mall_list.aspx"));

            site.Get("/manager/shopsite/edit_shopsite.aspx?id=" + id);
            Upload(site, "/manager/shopsite/edit_shopsite.aspx?id=" + id, Form(site, "addbtn", "classdpl", "1", "sortidtb", "8"), "logoUp", null, null);
            // Moving the site to class 1 rewrites the path to 0,1.
            Assert.Equal("0,1", (string)Db.Scalar("SELECT [ParenPath] FROM [Symevik_ShopSite] WHERE [SiteId]=@p0", id));
            site.Get("/manager/shopsite/admin_shopsite.aspx?classid=1");
            Assert.Contains(name, site.Html);

            // Deletion posts the site id through HiddenField1 together with delbtn.
            Save(site, "/manager/shopsite/admin_shopsite.aspx?classid=1", "delbtn", "HiddenField1", id.ToString());
            Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM [Symevik_ShopSite] WHERE [SiteId]=@p0", id));
            File.Delete(Path.Combine(Site.RepoRoot, "src" + logo));
        }

        [Fact]
        public void ShopSiteNeedsAName()
        {
            Site site = Founder();
            string url = "https://" + Site.Unique("x") + ".example/";
            site.Get("/manager/shopsite/edit_shopsite.aspx");
            // An empty name must be refused, and nothing is stored with the unique URL.
            Save(site, "/manager/shopsite/edit_shopsite.aspx", "addbtn", "sitenametb", "", "siteurltb", url);
            Assert.Contains("此项不能为空", site.Html);
            Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM [Symevik_ShopSite] WHERE [SiteUrl]=@p0", url));
        }
    }
}
