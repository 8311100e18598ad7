/*
 * Runs the public site's pages and shared controls over HTTP and checks the rendered HTML against
 * rows the tests write straight into the database. Each test makes its own rows with unique names
 * from Site.Unique and random ids from NewId, reads the pages through a Site client, and deletes
 * those rows in a finally block. Tests that need a signed-in user call NewUser and then LoginUser
 * on the same Site. A second new Site acts as an anonymous visitor.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Xunit;

namespace Symevik.Tests
{
    /// <summary>Articles, help, shop directory, consultations, reviews and the shared controls.</summary>
    public class PublicPagesTests
    {
        /// <summary>
        /// Gives ids from 100000 to 800099999. The Random is seeded from a new Guid's hash, so two
        /// calls in the same instant still get different seeds.
        /// </summary>
        private static int NewId()
        {
            return 100000 + new Random(Guid.NewGuid().GetHashCode()).Next(800000000);
        }

        /// <summary>
        /// Convert.ToInt32 takes any boxed numeric scalar, such as the long from LAST_INSERT_ID or
        /// the number from COUNT(*), and returns an int.
        /// </summary>
        private static int Int(object o)
        {
            return Convert.ToInt32(o);
        }

        /// <summary>A site channel of its own (a list channel with the given page size) and its StaticPath.</summary>
        private static int NewChannel(string path, int pageSize)
        {
            int id = NewId();
            Db.Scalar("INSERT INTO [Symevik_Category] ([Module],[CategoryId],[CategoryName],[CType],[ModelId],[ParentPath],[StaticPath],[PageSize]) VALUES ('majcms',@p0,@p1,0,1,'0',@p2,@p3)", id, "C" + path, path, pageSize);
            return id;
        }

        private static int NewArticle(int catid, string title, string message)
        {
            // Every article gets StatusId 99 (the published status the other tests also rely on)
            // and the same fixed AddTime. The new CntId comes back from the same batch through
            // LAST_INSERT_ID.
            return Int(Db.Scalar("INSERT INTO [Symevik_Content] ([CategoryId],[ModelId],[Title],[AddTime],[StatusId],[ParentPath],[Message],[Author]) VALUES (@p0,1,@p1,'2024-03-01 10:00:00',99,'0',@p2,'tester'); SELECT LAST_INSERT_ID()", catid, title, message));
        }

        [Fact]
        public void ArticleListPagesThroughAChannelByItsShortLinks()
        {
            string path = Site.Unique("t");
            // A page size of 2 makes the three articles below span two list pages.
            int catid = NewChannel(path, 2);
            try
            {
                string first = Site.Unique("A"), second = Site.Unique("B"), third = Site.Unique("C");
                NewArticle(catid, first, "");
                NewArticle(catid, second, "");
                NewArticle(catid, third, "");
                Site site = new Site();
                // Page 1 should hold the two later articles, third and second, while first goes to
                // page 2. That split is what the next three assertions check.
                string html = site.Get("/article_list.aspx?catid=" + catid);
                Assert.Contains(third, html);
                Assert.Contains(second, html);
                Assert.DoesNotContain(first, html);
                // The link to page 2 uses the channel's StaticPath short form, not
                // article_list.aspx with a page query.
                Assert.Contains("href=\"list_" + path + "_2.shtml\"", html);

                html = site.Get("/list_" + path + "_2.shtml");
                Assert.Equal(HttpStatusCode.OK, site.Status);
                Assert.Contains(first, html);
                Assert.DoesNotContain(third, html);
                // Checks that the page counter reads page 2 of 2.
                Assert.Contains("第 2/2 页", html);
                // The short link without a page number shows page 1.
                Assert.Contains(third, site.Get("/list_" + path + ".shtml"));
            }
            finally
            {
                // Content rows are removed before their channel row.
                Db.Scalar("DELETE FROM [Symevik_Content] WHERE [CategoryId]=@p0", catid);
                Db.Scalar("DELETE FROM [Symevik_Category] WHERE [Module]='majcms' AND [CategoryId]=@p0", catid);
            }
        }

        [Fact]
        public void ArticleSplitsItsTextOverShortLinkPages()
        {
            string title = Site.Unique("Art");
            // The message holds one [title=n] and one [page=n] block per page, with HTML stored as
            // entities. Page 0 has an empty title and page 1 is titled "Second part". The article
            // goes into existing channel 2.
            int id = NewArticle(2, title, "[title=0][/title][title=1]Second part[/title][page=0]&lt;p&gt;first page text&lt;/p&gt;[/page][page=1]&lt;p&gt;second page text&lt;/p&gt;[/page]");
            try
            {
                Site site = new Site();
                string html = site.Get("/article.aspx?cntid=" + id);
                Assert.Contains(title, html);
                // The body shows decoded: the stored &lt;p&gt; comes out as a real <p> tag, and
                // only page 0's text appears.
                Assert.Contains("<p>first page text</p>", html);
                Assert.DoesNotContain("second page text", html);
                Assert.Contains("href=\"/article_" + id + "_2/\"", html);
                // The first view raised Hits from its default to 1.
                Assert.Equal(1, Int(Db.Scalar("SELECT [Hits] FROM [Symevik_Content] WHERE [CntId]=@p0", id)));

                html = site.Get("/article_" + id + "_2/");
                Assert.Contains("<p>second page text</p>", html);
                Assert.Contains("Second part", html);
                // Page 2 links back to page 1 by the unnumbered short link.
                Assert.Contains("href=\"/article_" + id + "/\"", html);
                Assert.Contains("first page text", site.Get("/article_" + id + "/"));
                // Hits is still 1 after the two later views by the same Site.
                Assert.Equal(1, Int(Db.Scalar("SELECT [Hits] FROM [Symevik_Content] WHERE [CntId]=@p0", id)));
            }
            finally
            {
                Db.Scalar("DELETE FROM [Symevik_Content] WHERE [CntId]=@p0", id);
            }
        }

        [Fact]
        public void TestPageShowsTheArticleInTheSiteLayout()
        {
            string title = Site.Unique("T");
            // Channel 4 is an existing channel. The page query passes it as catid so the layout
            // can build its navigation.
            int id = NewArticle(4, title, "[page=0]&lt;p&gt;layout body&lt;/p&gt;[/page]");
            try
            {
                string html = new Site().Get("/test.aspx?cntid=" + id + "&catid=4");
                Assert.Contains(title, html);
                Assert.Contains("<p>layout body</p>", html);
                Assert.Contains("新闻中心", html);            // the side navigation names the parent channel
                Assert.Contains("class=\"active\"", html);  // and marks the current one
            }
            finally
            {
                Db.Scalar("DELETE FROM [Symevik_Content] WHERE [CntId]=@p0", id);
            }
        }

        [Fact]
        public void SinglePageShowsItsChannelText()
        {
            string html = new Site().Get("/single.aspx?catid=5");
            // The channel text is stored HTML-encoded, so it is decoded before being looked for in
            // the rendered page. Channel 5 must already exist with a Message.
            string body = System.Web.HttpUtility.HtmlDecode((string)Db.Scalar("SELECT [Message] FROM [Symevik_Category] WHERE [Module]='majcms' AND [CategoryId]=5"));
            Assert.Contains(body, html);
        }

        [Fact]
        public void UnknownShortLinksAndArticlesLeadNowhere()
        {
            Site site = new Site();
            // A short list link whose StaticPath matches no channel answers 404.
            site.Get("/list_" + Site.Unique("none") + ".shtml");
            Assert.Equal(HttpStatusCode.NotFound, site.Status);
            site.Get("/article_999999999/");
            Assert.Equal(new Uri(Site.Root + "/"), site.Location);   // article.aspx sends a missing article home
        }

        [Fact]
        public void HelpCentreListsCategoriesAndShowsAnItem()
        {
            int id = NewId();
            string name = Site.Unique("H"), text = Site.Unique("help text ");
            // Adds a 'majhelp' category under existing category 2 (ParentPath '0,2', Depth 2) with
            // DisplayInSide set. Its text is stored encoded, like the article bodies.
            Db.Scalar("INSERT INTO [Symevik_Category] ([Module],[CategoryId],[CategoryName],[ParentId],[ParentPath],[Depth],[DisplayInSide],[Message]) VALUES ('majhelp',@p0,@p1,2,'0,2',2,1,@p2)", id, name, "&lt;p&gt;" + text + "&lt;/p&gt;");
            try
            {
                Site site = new Site();
                string html = site.Get("/help/?cid=2");
                // The help index for cid=2 also names existing help category 1.
                Assert.Contains((string)Db.Scalar("SELECT [CategoryName] FROM [Symevik_Category] WHERE [Module]='majhelp' AND [CategoryId]=1"), html);
                Assert.Contains("href=\"/help/helpitem.aspx?catid=" + id + "\"", html);
                html = site.Get("/help/helpitem.aspx?catid=" + id);
                Assert.Contains("<p>" + text + "</p>", html);
                // The item page title is the category name followed by the help centre suffix.
                Assert.Contains(name + "-帮助中心", html);
            }
            finally
            {
                Db.Scalar("DELETE FROM [Symevik_Category] WHERE [Module]='majhelp' AND [CategoryId]=@p0", id);
            }
        }

        [Fact]
        public void ShopDirectoryGroupsSitesByClass()
        {
            string cls = Site.Unique("Class"), siteName = Site.Unique("Shop");
            // The class is added under module 'shopsite' at the root, and the shop site below is
            // filed under it.
            int classId = Int(Db.Scalar("INSERT INTO [Symevik_Class] ([ClassName],[Module],[ParentId],[ParentPath],[SortId]) VALUES (@p0,'shopsite',0,'0',99); SELECT LAST_INSERT_ID()", cls));
            Db.Scalar("INSERT INTO [Symevik_ShopSite] ([ClassId],[SiteName],[SiteUrl],[Description]) VALUES (@p0,@p1,'https://shop.example/','d')", classId, siteName);
            try
            {
                string html = new Site().Get("/mall_list.aspx");
                // IndexOf gives -1 when the heading is missing, so heading > 0 means the class
                // heading was rendered. The shop name must come after it, inside that class's
                // group.
                int heading = html.IndexOf("<h3 class=\"shop_tit\">" + cls + "</h3>");
                Assert.True(heading > 0);
                Assert.True(html.IndexOf(siteName, heading) > heading);
                Assert.Contains("href=\"/mall_list.aspx?classid=" + classId + "\"", html);   // the class menu
            }
            finally
            {
                Db.Scalar("DELETE FROM [Symevik_ShopSite] WHERE [ClassId]=@p0", classId);
                Db.Scalar("DELETE FROM [Symevik_Class] WHERE [ClassId]=@p0", classId);
            }
        }

        [Fact]
        public void LoggedInUserPostsAConsultationThatShowsWithTheSecretName()
        {
            Site site = new Site();
            string name = site.NewUser("c");
            site.LoginUser(name);
            int pid = NewId();
            string msg = Site.Unique("question ");
            // The ajax endpoint answers the text "1" when it stores the question for product pid.
            Assert.Equal("1", site.Get("/include/create_consultation.aspx?pid=" + pid + "&tit=t&message=" + Uri.EscapeDataString(msg)).Trim());
            // A new Site has no login, so this reads the list as a visitor.
            string html = new Site().Get("/include/consultation.aspx?pid=" + pid);
            Assert.Contains(msg, html);
            // The asker's name is masked to its first character, "***" and its last character. For
            // example, "c1234" shows as "c***4", followed by the asking marker.
            Assert.Contains(name.Substring(0, 1) + "***" + name.Substring(name.Length - 1) + " 问", html);
            Assert.DoesNotContain(name, html);
        }

        [Fact]
        public void ConsultationPagePostsAQuestionAndListsAnsweredOnes()
        {
            Site site = new Site();
            string name = site.NewUser("c");
            site.LoginUser(name);
            // The user id is needed to find this user's consultation rows.
            int uid = Int(Db.Scalar("SELECT [UserId] FROM [Symevik_User] WHERE [UserName]=@p0", name));
            string title = Site.Unique("ask ");
            // The page must show the signed-in name. It is loaded first so PostBack can submit its
            // form.
            site.Get("/consultations.aspx");
            Assert.Contains(name, site.Html);
            // The ask button is an image button, so the click is sent as its .x and .y fields, the
            // way a browser submits one.
            site.PostBack("/consultations.aspx", new Dictionary<string, string> { { site.NameOf("titletb"), title }, { site.NameOf("msgtb"), "how long?" }, { site.NameOf("askbtn") + ".x", "1" }, { site.NameOf("askbtn") + ".y", "1" } });
            int id = Int(Db.Scalar("SELECT [CommentId] FROM [Symevik_Consultation] WHERE [Title]=@p0 AND [UserId]=@p1", title, uid));
            Assert.DoesNotContain(title, site.Get("/consultations.aspx"));   // unanswered ones stay off the list
            // Marking the row as replied with a reply text is what puts it on the public list.
            Db.Scalar("UPDATE [Symevik_Consultation] SET [Reply]=1,[ReplyMessage]='about a week' WHERE [CommentId]=@p0", id);
            string html = site.Get("/consultations.aspx");
            Assert.Contains(title, html);
            Assert.Contains("about a week", html);
        }

        [Fact]
        public void EmptyConsultationIsRefused()
        {
            Site site = new Site();
            string name = site.NewUser("c");
            site.LoginUser(name);
            int uid = Int(Db.Scalar("SELECT [UserId] FROM [Symevik_User] WHERE [UserName]=@p0", name));
            // An empty message gets an empty answer instead of "1".
            Assert.Equal("", site.Get("/include/create_consultation.aspx?pid=1&tit=x&message=").Trim());
            site.Get("/consultations.aspx");
            // A message of only a space is treated as empty and the page shows its prompt to enter
            // the content.
            site.PostBack("/consultations.aspx", new Dictionary<string, string> { { site.NameOf("titletb"), "x" }, { site.NameOf("msgtb"), " " }, { site.NameOf("askbtn") + ".x", "1" }, { site.NameOf("askbtn") + ".y", "1" } });
            Assert.Contains("请输入咨询内容", site.Html);
            // This user is new, so a count of zero shows that neither attempt stored a row.
            Assert.Equal(0, Int(Db.Scalar("SELECT COUNT(*) FROM [Symevik_Consultation] WHERE [UserId]=@p0", uid)));
        }

        [Fact]
        public void VisitorCannotPostThroughTheAjaxPage()
        {
            string msg = Site.Unique("anon ");
            // Without a login the endpoint answers with an empty body and stores nothing.
            Assert.Equal("", new Site().Get("/include/create_consultation.aspx?pid=1&message=" + msg).Trim());
            Assert.Equal(0, Int(Db.Scalar("SELECT COUNT(*) FROM [Symevik_Consultation] WHERE [Message]=@p0", msg)));
        }

        [Fact]
        public void ReviewsShowPublishedAppraisalsWithTheOrderCity()
        {
            int orderId = NewId();
            string shippingNo = Site.Unique("SN"), good = Site.Unique("great "), hidden = Site.Unique("hidden ");
            // The order points at existing area 5 and carries a shipping number. The review page
            // is expected to show both.
            Db.Scalar("INSERT INTO [Symevik_Order] ([OrderId],[OrderNo],[AreaId],[ShippingOrder],[StatusId]) VALUES (@p0,@p1,5,@p2,4)", orderId, Site.Unique("O"), shippingNo);
            // The appraisals hang off the order through ItemId. StatusId 99 is published and
            // StatusId 0 is hidden.
            Db.Scalar("INSERT INTO [Symevik_Appraise] ([ItemId],[UserId],[Message],[Appraise],[AddTime],[StatusId]) VALUES (@p0,1,@p1,2,'2024-03-01 10:00:00',99)", orderId, good);
            Db.Scalar("INSERT INTO [Symevik_Appraise] ([ItemId],[UserId],[Message],[Appraise],[AddTime],[StatusId]) VALUES (@p0,1,@p1,2,'2024-03-01 10:00:00',0)", orderId, hidden);
            try
            {
                string html = new Site().Get("/review.aspx");
                Assert.Contains(good, html);
                Assert.DoesNotContain(hidden, html);
                Assert.Contains((string)Db.Scalar("SELECT [Name] FROM [Symevik_Area] WHERE [Id]=5"), html);
                Assert.Contains(shippingNo, html);
                // The total counts every published appraisal in the table, so rows from other
                // tests do not break the check.
                int count = Int(Db.Scalar("SELECT COUNT(*) FROM [Symevik_Appraise] WHERE [StatusId]=99"));
                Assert.Contains("共 " + count + " 条记录", html);
            }
            finally
            {
                Db.Scalar("DELETE FROM [Symevik_Appraise] WHERE [ItemId]=@p0", orderId);
                Db.Scalar("DELETE FROM [Symevik_Order] WHERE [OrderId]=@p0", orderId);
            }
        }

        [Fact]
        public void ReviewPagesPageByPage()
        {
            int orderId = NewId();
            string oldest = Site.Unique("old ");
            Db.Scalar("INSERT INTO [Symevik_Order] ([OrderId],[OrderNo],[AreaId]) VALUES (@p0,@p1,5)", orderId, Site.Unique("O"));
            // The appraisal's id is kept to count how many published rows are newer than it.
            int firstId = Int(Db.Scalar("INSERT INTO [Symevik_Appraise] ([ItemId],[UserId],[Message],[Appraise],[StatusId]) VALUES (@p0,1,@p1,2,99); SELECT LAST_INSERT_ID()", orderId, oldest));
            for (int i = 0; i < 12; i++)
                Db.Scalar("INSERT INTO [Symevik_Appraise] ([ItemId],[UserId],[Message],[Appraise],[StatusId]) VALUES (@p0,1,'newer',2,99)", orderId);
            try
            {
                // newest first, 12 a page: the row with 12 newer ones after it is on page 2 (or later, when others add rows)
                int newer = Int(Db.Scalar("SELECT COUNT(*) FROM [Symevik_Appraise] WHERE [StatusId]=99 AND [AppraiseId]>@p0", firstId));
                Site site = new Site();
                Assert.DoesNotContain(oldest, site.Get("/review.aspx"));
                // For example, with newer = 12, the page is 12 / 12 + 1 = 2. If another test adds
                // 5 rows at the same time, newer = 17 and it is still page 2. At newer = 24 it
                // moves to page 3.
                string html = site.Get("/review.aspx?page=" + (newer / 12 + 1));
                Assert.Contains(oldest, html);
                // The pager marks the requested page as current.
                Assert.Contains("<span class=\"current\">" + (newer / 12 + 1) + "</span>", html);
            }
            finally
            {
                Db.Scalar("DELETE FROM [Symevik_Appraise] WHERE [ItemId]=@p0", orderId);
                Db.Scalar("DELETE FROM [Symevik_Order] WHERE [OrderId]=@p0", orderId);
            }
        }

        [Fact]
        public void SharedControlsRenderTheSiteFromTheDatabase()
        {
            string goods = Site.Unique("Goods"), product = Site.Unique("Prod"), elite = Site.Unique("Elite"), group = Site.Unique("Group"), link = Site.Unique("Link");
            // Each row is set up for a different home-page control: hot published goods, an elite
            // product (ModelId 2), an elite item of ModelId 93, and a group purchase open from now
            // for seven days. The last is a passed link shown on the default page.
            int goodsId = Int(Db.Scalar("INSERT INTO [Symevik_Goods] ([GoodsName],[StatusId],[IsHot],[Hits],[ShopPrice]) VALUES (@p0,99,1,999999,12.5); SELECT LAST_INSERT_ID()", goods));
            int cntId = Int(Db.Scalar("INSERT INTO [Symevik_Content] ([CategoryId],[ModelId],[Title],[StatusId],[Elite],[Price]) VALUES (0,2,@p0,99,1,'30'); SELECT LAST_INSERT_ID()", product));
            int eliteId = Int(Db.Scalar("INSERT INTO [Symevik_Content] ([CategoryId],[ModelId],[Title],[StatusId],[Elite],[Price]) VALUES (0,93,@p0,99,1,'30'); SELECT LAST_INSERT_ID()", elite));
            int groupId = Int(Db.Scalar("INSERT INTO [Symevik_GroupPurchasing] ([GroupName],[StatusId],[Elite],[StartTime],[EndTime]) VALUES (@p0,1,1,NOW(),NOW() + INTERVAL 7 DAY); SELECT LAST_INSERT_ID()", group));
            int linkId = Int(Db.Scalar("INSERT INTO [Symevik_Link] ([TypeId],[LinkType],[LinkName],[LinkUrl],[InDefault],[Passed],[SortId]) VALUES (1,1,@p0,'https://link.example/',1,1,999999); SELECT LAST_INSERT_ID()", link));
            try
            {
                Site site = new Site();
                string html = site.Get("/");
                Assert.Contains(goods, html);                          // GoodsListCtrl1 (hot goods)
                Assert.Contains(product, html);                        // EliteGoodsCtrl1, OrderGoodsListCtrl1/2
                Assert.Contains(elite, html);                          // GoodsListCtrl2
                Assert.Contains(group, html);                          // GroupByCtrl1, GroupListControl
                Assert.Contains(link, html);                           // FooterControl's LinkControl
                Assert.Contains("/help/helpitem.aspx?catid=", html);   // FooterControl's help links
                Assert.Contains("title=\"新闻中心\">新闻中心</a>", html);  // HeaderControl / Menu_Normal / Menu_Dropdown
                Assert.Contains("Amazon", html);                       // ShopSiteListControl
                Assert.Contains("欢迎光临", html);                      // AparentControl1 for a visitor

                // Logging in on the same Site swaps the visitor greeting for a welcome back
                // message with the user's name.
                string name = site.NewUser("s");
                site.LoginUser(name);
                Assert.Contains("欢迎您回来," + name, site.Get("/"));
                html = site.Get("/login.aspx");
                Assert.Contains("href=\"/help/\"", html);               // MiniHeaderControl
            }
            finally
            {
                // Each table's test row is removed by its own id, so other rows stay untouched.
                Db.Scalar("DELETE FROM [Symevik_Goods] WHERE [GoodsId]=@p0", goodsId);
                Db.Scalar("DELETE FROM [Symevik_Content] WHERE [CntId] IN (@p0,@p1)", cntId, eliteId);
                Db.Scalar("DELETE FROM [Symevik_GroupPurchasing] WHERE [GroupId]=@p0", groupId);
                Db.Scalar("DELETE FROM [Symevik_Link] WHERE [LinkId]=@p0", linkId);
            }
        }
    }
}
