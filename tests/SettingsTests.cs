/*
 * Drives the back office's global settings pages over HTTP and then checks the result in three
 * places: the config files on disk, database rows, and the HTML the site returns. Each test signs
 * in through Founder, fills a WebForms page by control id with Form and Save, or fires a link
 * postback with Click, and then reads the outcome back. Tests that change general.config or
 * integrate.config run inside KeepingFile, which restores the file's text afterwards through the
 * same swap-in Write that SetConfigElement uses. Tests that add rows usually remove them again
 * through the page's own delete, and the delete is then one of the things checked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Symevik.Tests
{
    /// <summary>
    /// The back office's global settings and templates: site settings, registration info, menus, classes and
    /// categories, enums, filter words, partners, forum integration, gather config, mail templates, backup, templates.
    /// </summary>
    public class SettingsTests
    {
        /// <summary>
        /// Resolved once from Site.RepoRoot; any test that writes this file goes through
        /// KeepingFile so later tests read the original settings.
        /// </summary>
        private static readonly string GeneralConfig = Path.Combine(Site.RepoRoot, "src/config/general.config");
        private static readonly string IntegrateConfig = Path.Combine(Site.RepoRoot, "src/config/integrate.config");

        /// <summary>
        /// Returns a new, separately cookied session signed in through LoginAdmin, so no test
        /// shares login state with another.
        /// </summary>
        private static Site Founder()
        {
            Site site = new Site();
            site.LoginAdmin();
            return site;
        }

        /// <summary>
        /// Takes alternating control ids and values and maps each id to its posted field name
        /// through site.NameOf. For example, ("webkeytb", "k", "faxtb", "f") gives two entries. A
        /// repeated id keeps its last value, and an odd count throws IndexOutOfRangeException when
        /// reading the missing value.
        /// </summary>
        private static Dictionary<string, string> Form(Site site, params string[] idsAndValues)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            for (int i = 0; i < idsAndValues.Length; i += 2)
                form[site.NameOf(idsAndValues[i])] = idsAndValues[i + 1];
            return form;
        }

        /// <summary>
        /// The button argument is used as a field name directly, which is why callers pass
        /// site.NameOf(...) for it. Posting a value under a button's name is how WebForms decides
        /// which button's click handler runs.
        /// </summary>
        private static void Save(Site site, string path, string button, params string[] idsAndValues)
        {
            Dictionary<string, string> form = Form(site, idsAndValues);
            form[button] = "save";
            site.PostBack(path, form);
        }

        /// <summary>
        /// Imitates a link button: WebForms dispatches on __EVENTTARGET, and the empty
        /// __EVENTARGUMENT is still posted alongside it.
        /// </summary>
        private static void Click(Site site, string path, string target)
        {
            site.PostBack(path, new Dictionary<string, string> { { "__EVENTTARGET", target }, { "__EVENTARGUMENT", "" } });
        }

        /// <summary>Runs the action with general.config (or another file) put back as it was afterwards.</summary>
        private static void KeepingFile(string file, Action action)
        {
            // The text is captured before the action runs, so the restore in finally puts back
            // exactly these bytes even if an assertion inside the action throws.
            string saved = File.ReadAllText(file);
            try
            {
                action();
            }
            finally
            {
                Write(file, saved);
            }
        }

        /// <summary>Writes a config file in one rename, as the site does, so the running site never reads half a file.</summary>
        private static void Write(string file, string text)
        {
            // The temp file sits next to the target because File.Replace needs both files on the
            // same volume. The "N" format gives 32 hex digits with no hyphens, so concurrent
            // writers never collide on the temp name.
            string tmp = file + "." + Guid.NewGuid().ToString("N") + ".tmp";
            File.WriteAllText(tmp, text);
            // File.Replace throws if the target does not already exist. Passing null as the backup
            // name keeps no copy of the old file.
            File.Replace(tmp, file, null);
        }

        /// <summary>
        /// Element(name) returns null for a missing element, so an unknown name throws here rather
        /// than adding a new element.
        /// </summary>
        private static void SetConfigElement(string name, string value)
        {
            System.Xml.Linq.XDocument doc = System.Xml.Linq.XDocument.Load(GeneralConfig);
            doc.Root.Element(name).Value = value;
            // XDocument.ToString leaves out the XML declaration, so the declaration is written
            // back in front by hand.
            Write(GeneralConfig, doc.Declaration + Environment.NewLine + doc.ToString());
        }

        // Job 1: site settings.

        [Fact]
        public void SiteSettingsSaveIntoGeneralConfigAndTheSiteUsesThem()
        {
            KeepingFile(GeneralConfig, () =>
            {
                Site site = Founder();
                string keywords = Site.Unique("关键字");
                site.Get("/manager/global/sys_setting.aspx");
                // Only the keywords and fax fields are posted; the rest of the page's fields come
                // from whatever Save and NameOf provide for this session.
                Save(site, "/manager/global/sys_setting.aspx", site.NameOf("updatebtn"), "webkeytb", keywords, "faxtb", "010-12345678");
                Assert.Contains("<WebKey>" + keywords + "</WebKey>", File.ReadAllText(GeneralConfig));
                Assert.Contains("<Fax>010-12345678</Fax>", File.ReadAllText(GeneralConfig));
                site.Get("/manager/global/sys_setting.aspx");
                Assert.Contains("value=\"" + keywords + "\"", site.Html);
                // A fresh, not-signed-in Site shows that the saved keywords reach a public page as
                // well as the admin form.
                Assert.Contains(keywords, new Site().Get("/login.aspx"));
            });
        }

        [Fact]
        public void SiteSettingsRefuseAnEmptySiteName()
        {
            KeepingFile(GeneralConfig, () =>
            {
                // Read after KeepingFile has already saved its copy, so the comparison below
                // checks that the refused save wrote nothing at all, not even a reformatted file.
                string before = File.ReadAllText(GeneralConfig);
                Site site = Founder();
                site.Get("/manager/global/sys_setting.aspx");
                Save(site, "/manager/global/sys_setting.aspx", site.NameOf("updatebtn"), "webnametb", "", "faxtb", "010-999");
                Assert.Contains("此项不能为空", site.Html);
                Assert.Equal(before, File.ReadAllText(GeneralConfig));
            });
        }

        [Fact]
        public void PoweredByStaysLockedWhenTheLicenceServiceRefuses()
        {
            KeepingFile(GeneralConfig, () =>
            {
                // Together these three elements set up the state the test name describes, a serial
                // and key the licence check refuses, plus a custom Poweredby value that should not
                // survive.
                SetConfigElement("SN", "SN-TEST-0001");
                SetConfigElement("RegistKey", "ABCDEF01-23456789-ABCDEF01-23456789");
                SetConfigElement("Poweredby", "Powered by Someone");
                Site site = Founder();
                site.Get("/manager/global/sys_setting.aspx");
                // The input must show the default text and be disabled, whatever Poweredby holds
                // in the file.
                Assert.Matches("<input[^>]*value=\"Powered by SymevikExpress!\"[^>]*disabled", site.Html);
                Assert.Contains("在网站得到正确授权后将可以更改", site.Html);
                // Saving with no fields posted still rewrites Poweredby to the default, which
                // overwrites the custom value set above.
                Save(site, "/manager/global/sys_setting.aspx", site.NameOf("updatebtn"));
                Assert.Contains("<Poweredby>Powered by SymevikExpress!</Poweredby>", File.ReadAllText(GeneralConfig));
            });
        }

        // Job 2: registration info.

        [Fact]
        public void FounderMakesTheRegistrationKeyAndTheSerialIsRefused()
        {
            KeepingFile(GeneralConfig, () =>
            {
                // All three registration elements are cleared first so the page offers the create
                // button rather than an existing key.
                SetConfigElement("RegisterFor", "");
                SetConfigElement("RegistKey", "");
                SetConfigElement("SN", "");
                Site site = Founder();
                site.Get("/manager/global/reg_info.aspx");
                // The host comes from the page's domainL label, so the expected key is built from
                // the same host value the site itself used.
                string host = Regex.Match(site.Html, "id=\"domainL\">([^<]*)<").Groups[1].Value;
                string owner = Site.Unique("公司");
                Save(site, "/manager/global/reg_info.aspx", site.NameOf("createbtn"), "registeFortb", owner);
                // The key is recomputed with the same CreateCode the site calls. It has to match
                // both the value shown on the page and the RegistKey stored in the file.
                string key = Symevik.Core.SymevikToolKit.CreateCode(owner, host);
                Assert.Contains("value=\"" + key + "\"", site.Html);
                Assert.Contains("<RegistKey>" + key + "</RegistKey>", File.ReadAllText(GeneralConfig));

                site.Get("/manager/global/reg_info.aspx");
                // Once a key exists, the page no longer renders the create button.
                Assert.DoesNotContain("createbtn", site.Html);
                Save(site, "/manager/global/reg_info.aspx", site.NameOf("setbtn"), "sntb", "SN-" + owner);
                Assert.Contains("对不起，您的注册码不正确", site.Html);
                // The refused serial leaves SN empty in the file as the site writes it back.
                Assert.Contains("<SN />", File.ReadAllText(GeneralConfig));
            });
        }

        [Fact]
        public void OnlyTheFounderOpensRegistrationInfo()
        {
            string name = Site.Unique("ra");
            // AdminRoleId 1 and an empty SequCode set up a second admin who is not the founder.
            // The password is stored as the SHA256 that Utils produces.
            Db.Scalar("INSERT INTO [Symevik_Admin] ([AdminName],[Password],[AdminRoleId],[SequCode]) VALUES (@p0,@p1,1,'')", name, Symevik.Common.Utils.SHA256("secret1"));
            int adminId = Db.Int("SELECT [AdminId] FROM [Symevik_Admin] WHERE [AdminName]=@p0", name);
            try
            {
                string key = System.Xml.Linq.XDocument.Load(GeneralConfig).Root.Element("PasswordKey").Value;
                // CONCAT of the password hash, SequCode and AdminId is the value SetCookiePassword
                // signs with PasswordKey, which lets the test sign this admin in without going
                // through the login page.
                string adminKey = (string)Db.Scalar("SELECT CONCAT([Password],[SequCode],[AdminId]) FROM [Symevik_Admin] WHERE [AdminId]=@p0", adminId);
                Site other = new Site();
                // The cookie is scoped to Site.Root so that it is sent with the page request
                // below.
                other.Cookies.Add(new Uri(Site.Root), new Cookie("majadmin", "adminid=" + adminId + "&key=" + Symevik.Core.ShopUtils.SetCookiePassword(adminKey, key)));
                other.Get("/manager/global/reg_info.aspx");
                Assert.Contains("对不起，您不是网站所有人", other.Html);
                Assert.DoesNotContain("registeFortb", other.Html);
                // Checks the same page still opens for the founder, so the refusal above depends
                // on who is asking and not on the page being broken.
                Assert.Contains("registeFortb", Founder().Get("/manager/global/reg_info.aspx"));
            }
            finally
            {
                // The row is removed in finally so a failed assertion does not leave an extra
                // admin behind.
                Db.Scalar("DELETE FROM [Symevik_Admin] WHERE [AdminId]=@p0", adminId);
            }
        }

        // Job 3: admin menus.

        [Fact]
        public void AdminMenuIsAddedWithRightsEditedAndDeletedWithItsChildren()
        {
            Site site = Founder();
            string name = Site.Unique("菜单");
            site.Get("/manager/global/edit_menu.aspx");
            Dictionary<string, string> form = Form(site, "menuNametb", name, "urltb", "global/x.aspx", "parentIdtb", "1");
            // A checkbox-list item is posted by hand as groupcb$1 with value "2"; the stored
            // GroupIds must then be exactly "2".
            form["groupcb$1"] = "2";
            form[site.NameOf("addbtn")] = "add";
            site.PostBack("/manager/global/edit_menu.aspx", form);
            Assert.Contains("菜单已成功添加", site.Html);
            int id = Db.Int("SELECT [MenuId] FROM [Symevik_Menu] WHERE [MenuName]=@p0", name);
            Assert.Equal("2", (string)Db.Scalar("SELECT [GroupIds] FROM [Symevik_Menu] WHERE [MenuId]=@p0", id));
            // A child row is inserted directly, so the later delete can be checked for taking
            // children along with the menu.
            Db.Scalar("INSERT INTO [Symevik_Menu] ([ParentId],[MenuName],[Url]) VALUES (@p0,@p1,'')", id, name + "子");

            site.Get("/manager/global/edit_menu.aspx?id=" + id);
            Assert.Contains("value=\"global/x.aspx\"", site.Html);
            // Only urltb is posted; the edit is expected to change Url while leaving the name and
            // parent as they were.
            Save(site, "/manager/global/edit_menu.aspx?id=" + id, site.NameOf("addbtn"), "urltb", "global/y.aspx");
            Assert.Equal("global/y.aspx", (string)Db.Scalar("SELECT [Url] FROM [Symevik_Menu] WHERE [MenuId]=@p0", id));

            site.Get("/manager/global/admin_menu.aspx?pid=1");
            Assert.Contains(name, site.Html);
            // The closing quote in the pattern anchors the id, so id=5" cannot match a row whose
            // link is id=57".
            Click(site, "/manager/global/admin_menu.aspx?pid=1", Site.RowLink(site.Html, "edit_menu.aspx?id=" + id + "\"", "DelLink"));
            // LIKE name% covers both the menu and its child, whose name is the same text with one
            // more character on the end.
            Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM [Symevik_Menu] WHERE [MenuName] LIKE @p0", name + "%"));
        }

        // Job 4: classes and categories.

        [Fact]
        public void CategoryIsAddedBelowItsParentWithThePathAndTheCacheIsRebuilt()
        {
            Site site = Founder();
            string parent = Site.Unique("栏目"), child = Site.Unique("子栏目");
            site.Get("/manager/global/edit_category.aspx");
            // The Substring lengths equal the lengths of the prefixes handed to Site.Unique, so
            // each static path is the rest of that unique name.
            Save(site, "/manager/global/edit_category.aspx", site.NameOf("addbtn"), "categoryNametb", parent, "staticpathtb", parent.Substring(2));
            int parentId = Db.Int("SELECT [CategoryId] FROM [Symevik_Category] WHERE [Module]='majcms' AND [CategoryName]=@p0", parent);
            site.Get("/manager/global/edit_category.aspx");
            Save(site, "/manager/global/edit_category.aspx", site.NameOf("addbtn"), "categoryNametb", child, "staticpathtb", child.Substring(3), "catelistdpl", parentId.ToString());
            Assert.Contains("已成功添加", site.Html);
            // ParentPath starts at "0" for the root and then lists each ancestor, so a child of
            // category 57 gets "0,57".
            Assert.Equal("0," + parentId, (string)Db.Scalar("SELECT [ParentPath] FROM [Symevik_Category] WHERE [Module]='majcms' AND [CategoryName]=@p0", child));
            // The cache file on disk has to contain the new child, which shows the cache was
            // rebuilt after the insert.
            Assert.Contains(child, File.ReadAllText(Path.Combine(Site.RepoRoot, "src/config/cache/category.xml")));

            int childId = Db.Int("SELECT [CategoryId] FROM [Symevik_Category] WHERE [Module]='majcms' AND [CategoryName]=@p0", child);
            site.Get("/manager/global/edit_category.aspx?id=" + childId);
            // Only the title is posted; it must change while the category keeps its id and module.
            Save(site, "/manager/global/edit_category.aspx?id=" + childId, site.NameOf("addbtn"), "titletb", "标题" + child);
            Assert.Equal("标题" + child, (string)Db.Scalar("SELECT [Title] FROM [Symevik_Category] WHERE [Module]='majcms' AND [CategoryId]=@p0", childId));

            site.Get("/manager/global/admin_category.aspx");
            // Deleting the parent must remove the child with it, which the IN (...) count checks.
            Click(site, "/manager/global/admin_category.aspx", Site.RowLink(site.Html, "edit_category.aspx?id=" + parentId + "\"", "DelLink"));
            Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM [Symevik_Category] WHERE [Module]='majcms' AND [CategoryName] IN (@p0,@p1)", parent, child));
        }

        [Fact]
        public void CategoryWithAStaticPathInUseIsRefused()
        {
            Site site = Founder();
            string name = Site.Unique("栏目");
            site.Get("/manager/global/edit_category.aspx");
            // "NEWS" is a static path that already exists, so the add is refused and no row with
            // this name may appear.
            Save(site, "/manager/global/edit_category.aspx", site.NameOf("addbtn"), "categoryNametb", name, "staticpathtb", "NEWS");
            Assert.Contains("指定的静态目录已存在", site.Html);
            Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM [Symevik_Category] WHERE [CategoryName]=@p0", name));
        }

        [Fact]
        public void CategoryCannotMoveBelowItsOwnChild()
        {
            Site site = Founder();
            string parent = Site.Unique("栏目"), child = Site.Unique("子栏目");
            site.Get("/manager/global/edit_category.aspx");
            Save(site, "/manager/global/edit_category.aspx", site.NameOf("addbtn"), "categoryNametb", parent, "staticpathtb", parent.Substring(2));
            int parentId = Db.Int("SELECT [CategoryId] FROM [Symevik_Category] WHERE [Module]='majcms' AND [CategoryName]=@p0", parent);
            site.Get("/manager/global/edit_category.aspx");
            Save(site, "/manager/global/edit_category.aspx", site.NameOf("addbtn"), "categoryNametb", child, "staticpathtb", child.Substring(3), "catelistdpl", parentId.ToString());
            int childId = Db.Int("SELECT [CategoryId] FROM [Symevik_Category] WHERE [Module]='majcms' AND [CategoryName]=@p0", child);

            site.Get("/manager/global/edit_category.aspx?id=" + parentId);
            // Choosing the parent's own child as its new parent would form a loop, so the move is
            // refused.
            Save(site, "/manager/global/edit_category.aspx?id=" + parentId, site.NameOf("addbtn"), "catelistdpl", childId.ToString());
            Assert.Contains("分类不可以设置为自身子类的子类", site.Html);
            // ParentId staying 0 shows the refused move was not written, even in part.
            Assert.Equal(0, Db.Int("SELECT [ParentId] FROM [Symevik_Category] WHERE [Module]='majcms' AND [CategoryId]=@p0", parentId));
            site.Get("/manager/global/admin_category.aspx");
            // Deleting the parent also removes the child here, which cleans up both rows made by
            // this test.
            Click(site, "/manager/global/admin_category.aspx", Site.RowLink(site.Html, "edit_category.aspx?id=" + parentId + "\"", "DelLink"));
            Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM [Symevik_Category] WHERE [Module]='majcms' AND [CategoryId] IN (@p0,@p1)", parentId, childId));
        }

        [Fact]
        public void ClassIsAddedBelowItsParentAndDeletedWithItsSubtree()
        {
            Site site = Founder();
            string parent = Site.Unique("分类"), child = Site.Unique("子分类");
            site.Get("/manager/global/edit_class.aspx?module=shopsite");
            Save(site, "/manager/global/edit_class.aspx?module=shopsite", site.NameOf("addbtn"), "classnametb", parent);
            int parentId = Db.Int("SELECT [ClassId] FROM [Symevik_Class] WHERE [ClassName]=@p0", parent);
            site.Get("/manager/global/edit_class.aspx?module=shopsite");
            Save(site, "/manager/global/edit_class.aspx?module=shopsite", site.NameOf("addbtn"), "classnametb", child, "classdpl", parentId.ToString());
            Assert.Contains("分类信息已添加", site.Html);
            // The same ParentPath rule as categories, the root "0" followed by the parent id.
            Assert.Equal("0," + parentId, (string)Db.Scalar("SELECT [ParentPath] FROM [Symevik_Class] WHERE [ClassName]=@p0", child));

            site.Get("/manager/global/admin_class.aspx?module=shopsite");
            Assert.Contains(child, site.Html);
            // Class links carry more query after the id, so "&amp;" (the HTML-encoded &) ends the
            // id in the pattern instead of a quote.
            Click(site, "/manager/global/admin_class.aspx?module=shopsite", Site.RowLink(site.Html, "edit_class.aspx?id=" + parentId + "&amp;", "DelLink"));
            Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM [Symevik_Class] WHERE [ClassName] IN (@p0,@p1)", parent, child));

            // Opened without a module the list is of majshop, and so is a delete made there.
            string shop = Site.Unique("分类");
            site.Get("/manager/global/edit_class.aspx?module=majshop");
            Save(site, "/manager/global/edit_class.aspx?module=majshop", site.NameOf("addbtn"), "classnametb", shop);
            int shopId = Db.Int("SELECT [ClassId] FROM [Symevik_Class] WHERE [ClassName]=@p0", shop);
            // admin_class.aspx is opened with no module here; the row added under majshop must
            // appear in that list and be deletable from it.
            site.Get("/manager/global/admin_class.aspx");
            Click(site, "/manager/global/admin_class.aspx", Site.RowLink(site.Html, "edit_class.aspx?id=" + shopId + "&amp;", "DelLink"));
            Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM [Symevik_Class] WHERE [ClassName]=@p0", shop));
        }

        // Job 5: enums.

        [Fact]
        public void EnumGroupAndItemAreAddedEditedAndDeletedTogether()
        {
            Site site = Founder();
            string group = Site.Unique("分组"), item = Site.Unique("项");
            site.Get("/manager/global/edit_enumgroup.aspx");
            Save(site, "/manager/global/edit_enumgroup.aspx", site.NameOf("addbtn"), "groupnametb", group);
            int groupId = Db.Int("SELECT [GroupId] FROM [Symevik_EnumGroup] WHERE [GroupName]=@p0", group);
            site.Get("/manager/global/edit_enum.aspx");
            // The item is tied to its group through groupdpl, which the group delete below relies
            // on.
            Save(site, "/manager/global/edit_enum.aspx", site.NameOf("addbtn"), "groupdpl", groupId.ToString(), "itemnametb", item, "itemvaluetb", "V1");
            int enumId = Db.Int("SELECT [EnumId] FROM [Symevik_Enum] WHERE [ItemName]=@p0", item);
            site.Get("/manager/global/edit_enum.aspx?id=" + enumId);
            Save(site, "/manager/global/edit_enum.aspx?id=" + enumId, site.NameOf("addbtn"), "itemvaluetb", "V2");
            site.Get("/manager/global/admin_enum.aspx?gid=" + groupId);
            // The edited value must show in the item list for this group, not only in the
            // database.
            Assert.Contains("<td>V2</td>", site.Html);

            site.Get("/manager/global/admin_enumgroup.aspx");
            // RowCheckBox gives the checkbox field of the row containing the group's cell. Posting
            // it as "on" together with delbtn deletes the selected rows.
            site.PostBack("/manager/global/admin_enumgroup.aspx", new Dictionary<string, string> {
                { Site.RowCheckBox(site.Html, "<td>" + group + "</td>"), "on" }, { site.NameOf("delbtn"), "del" } });
            Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM [Symevik_EnumGroup] WHERE [GroupId]=@p0", groupId));
            // Items in the deleted group are removed as well, so none remain under its GroupId.
            Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM [Symevik_Enum] WHERE [GroupId]=@p0", groupId));
        }

        [Fact]
        public void SystemEnumGroupIsNotDeleted()
        {
            Site site = Founder();
            site.Get("/manager/global/admin_enumgroup.aspx");
            // Selecting a system group and pressing delete must leave it in the table and still
            // shown in the list.
            site.PostBack("/manager/global/admin_enumgroup.aspx", new Dictionary<string, string> {
                { Site.RowCheckBox(site.Html, "<td>快递公司</td>"), "on" }, { site.NameOf("delbtn"), "del" } });
            Assert.Equal(1, Db.Count("SELECT COUNT(*) FROM [Symevik_EnumGroup] WHERE [GroupName]='快递公司'"));
            Assert.Contains("快递公司", site.Html);
        }

        // Job 6: filter words and partners.

        [Fact]
        public void FilterWordsAreAddedEditedAndDeletedBySelection()
        {
            Site site = Founder();
            string a = Site.Unique("词"), b = Site.Unique("词");
            foreach (string w in new[] { a, b })
            {
                site.Get("/manager/global/edit_filterwords.aspx");
                // The edit page is fetched before each post so that every save posts back to a
                // freshly loaded page.
                Save(site, "/manager/global/edit_filterwords.aspx", site.NameOf("addbtn"), "filterwordstb", w, "replacewordstb", "**");
            }
            int idA = Db.Int("SELECT [FilterId] FROM [Symevik_FilterWords] WHERE [FilterWords]=@p0", a);
            int idB = Db.Int("SELECT [FilterId] FROM [Symevik_FilterWords] WHERE [FilterWords]=@p0", b);
            site.Get("/manager/global/edit_filterwords.aspx?id=" + idA);
            Save(site, "/manager/global/edit_filterwords.aspx?id=" + idA, site.NameOf("addbtn"), "replacewordstb", "##");
            Assert.Equal("##", (string)Db.Scalar("SELECT [ReplaceWords] FROM [Symevik_FilterWords] WHERE [FilterId]=@p0", idA));

            site.Get("/manager/global/admin_filterwords.aspx");
            Assert.Contains(b, site.Html);
            // idstb carries a comma-separated id list, for example "12,13". Both rows must go in a
            // single delete.
            Save(site, "/manager/global/admin_filterwords.aspx", site.NameOf("delbtn"), "idstb", idA + "," + idB);
            Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM [Symevik_FilterWords] WHERE [FilterId] IN (@p0,@p1)", idA, idB));
        }

        [Fact]
        public void FilterWordMustNotBeEmpty()
        {
            Site site = Founder();
            // The table is counted before and after rather than by name, because an empty word has
            // no unique value to look it up by.
            long before = Db.Count("SELECT COUNT(*) FROM [Symevik_FilterWords]");
            site.Get("/manager/global/edit_filterwords.aspx");
            Save(site, "/manager/global/edit_filterwords.aspx", site.NameOf("addbtn"), "filterwordstb", "", "replacewordstb", "x");
            Assert.Contains("此项不能为空", site.Html);
            Assert.Equal(before, Db.Count("SELECT COUNT(*) FROM [Symevik_FilterWords]"));
        }

        [Fact]
        public void PartnerIsAddedEditedAndDeleted()
        {
            Site site = Founder();
            string name = Site.Unique("伙伴");
            site.Get("/manager/global/edit_partner.aspx");
            // The URL contains & and the pattern contains < and >, so the redisplay below can
            // check how both are encoded.
            Save(site, "/manager/global/edit_partner.aspx", site.NameOf("addbtn"), "partnernametb", name, "partnercodetb", "tp",
                "actionurltb", "http://track.example/?no={0}&x=1", "fromwheretb", "<td>(.*?)</td>");
            int id = Db.Int("SELECT [PartnerId] FROM [Symevik_Partner] WHERE [PartnerName]=@p0", name);
            site.Get("/manager/global/edit_partner.aspx?id=" + id);
            // On redisplay & comes back as &amp; and the tags as &lt; and &gt;, while the stored
            // values keep the raw text.
            Assert.Contains("value=\"http://track.example/?no={0}&amp;x=1\"", site.Html);
            Assert.Contains("&lt;td&gt;(.*?)&lt;/td&gt;", site.Html);
            // Only the code is posted; the edit must change PartnerCode on the same row.
            Save(site, "/manager/global/edit_partner.aspx?id=" + id, site.NameOf("addbtn"), "partnercodetb", "tp2");
            Assert.Equal("tp2", (string)Db.Scalar("SELECT [PartnerCode] FROM [Symevik_Partner] WHERE [PartnerId]=@p0", id));

            site.Get("/manager/global/admin_partner.aspx");
            Click(site, "/manager/global/admin_partner.aspx", Site.RowLink(site.Html, "edit_partner.aspx?id=" + id + "\"", "DelLink"));
            Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM [Symevik_Partner] WHERE [PartnerId]=@p0", id));
        }

        // Job 7: forum integration.

        [Fact]
        public void IntegrationSettingsSaveIntoIntegrateConfig()
        {
            KeepingFile(IntegrateConfig, () =>
            {
                Site site = Founder();
                string prefix = Site.Unique("p") + "_";
                site.Get("/manager/global/admin_integrate.aspx");
                // Posting "0" on the integration radio list turns it off; the element is then
                // written as the text false and the table prefix is stored as given.
                Save(site, "/manager/global/admin_integrate.aspx", site.NameOf("setbtn"), "discuzNtcb", "0", "tablefixtb", prefix);
                string text = File.ReadAllText(IntegrateConfig);
                Assert.Contains("<DiscuzNTTablePrefix>" + prefix + "</DiscuzNTTablePrefix>", text);
                Assert.Contains("<DiscuzNT>false</DiscuzNT>", text);
            });
        }

        [Fact]
        public void SwitchingTheForumOnAsksForItsKeys()
        {
            KeepingFile(IntegrateConfig, () =>
            {
                string before = File.ReadAllText(IntegrateConfig);
                Site site = Founder();
                site.Get("/manager/global/admin_integrate.aspx");
                // Raises the radio list's own postback for item 0 while posting "1", which
                // switches integration on and makes the page show the key fields.
                site.PostBack("/manager/global/admin_integrate.aspx", new Dictionary<string, string> {
                    { "__EVENTTARGET", "discuzNtcb$0" }, { site.NameOf("discuzNtcb"), "1" } });
                Assert.Contains("APIKeytb", site.Html);
                // A blank API key has to be refused while integration is on, and the file must
                // stay byte-for-byte as it was.
                Save(site, "/manager/global/admin_integrate.aspx", site.NameOf("setbtn"), "APIKeytb", "");
                Assert.Contains("此项不能为空", site.Html);
                Assert.Equal(before, File.ReadAllText(IntegrateConfig));
            });
        }

        // Job 8: gather config.

        [Fact]
        public void GatherSiteIsAddedEditedAndDeletedBySelection()
        {
            Site site = Founder();
            string name = Site.Unique("站点");
            site.Get("/manager/global/edit_gatherconfig.aspx");
            Save(site, "/manager/global/edit_gatherconfig.aspx", site.NameOf("addbtn"), "sitenametb", name, "domaintb", "shop.example", "catedpl", "2");
            int id = Db.Int("SELECT [GatherId] FROM [Symevik_GatherConfig] WHERE [SiteName]=@p0", name);
            site.Get("/manager/global/edit_gatherconfig.aspx?id=" + id);
            // catedpl's value "2" has to come back as the selected option when the record is
            // reopened.
            Assert.Matches("<option selected=\"selected\" value=\"2\">", site.Html);
            // Only the encoding is posted; it must be stored on the same GatherId.
            Save(site, "/manager/global/edit_gatherconfig.aspx?id=" + id, site.NameOf("addbtn"), "encodingtb", "gb2312");
            Assert.Equal("gb2312", (string)Db.Scalar("SELECT [Encoding] FROM [Symevik_GatherConfig] WHERE [GatherId]=@p0", id));

            site.Get("/manager/global/admin_gatherconfig.aspx");
            // Deletion by selection works the same way as for enum groups: a row checkbox plus
            // delbtn.
            site.PostBack("/manager/global/admin_gatherconfig.aspx", new Dictionary<string, string> {
                { Site.RowCheckBox(site.Html, "<td>" + name + "</td>"), "on" }, { site.NameOf("delbtn"), "del" } });
            Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM [Symevik_GatherConfig] WHERE [GatherId]=@p0", id));
        }

        // Job 9: mail templates.

        [Fact]
        public void MailTemplateIsEditedAndAddedThroughTheEditor()
        {
            Site site = Founder();
            site.Get("/manager/global/mail_template.aspx?type=1");
            Assert.Contains("GoodsNotify", site.Html);
            // The existing GoodsNotify template of type 1 is edited; its Subject is saved first so
            // finally can put it back.
            int id = Db.Int("SELECT [TemplateId] FROM [Symevik_MailTemplate] WHERE [TemplateCode]='GoodsNotify' AND [TemplateType]=1");
            string subject = (string)Db.Scalar("SELECT [Subject] FROM [Symevik_MailTemplate] WHERE [TemplateId]=@p0", id);
            try
            {
                site.Get("/manager/global/edit_mailTemplate.aspx?id=" + id + "&typeid=1");
                Save(site, "/manager/global/edit_mailTemplate.aspx?id=" + id + "&typeid=1", site.NameOf("addbtn"), "sujecttb", "到货{username}", "msgtb", "<p>{goodsname}已到</p>");
                Assert.Contains("模板信息已更新", site.Html);
                Assert.Equal("到货{username}", (string)Db.Scalar("SELECT [Subject] FROM [Symevik_MailTemplate] WHERE [TemplateId]=@p0", id));
                // The editor must keep the template's type and code when only the subject and body
                // are posted.
                Assert.Equal(1, Db.Int("SELECT [TemplateType] FROM [Symevik_MailTemplate] WHERE [TemplateId]=@p0", id));
                Assert.Equal("GoodsNotify", (string)Db.Scalar("SELECT [TemplateCode] FROM [Symevik_MailTemplate] WHERE [TemplateId]=@p0", id));
            }
            finally
            {
                // Only Subject is restored here, using the value read before the edit.
                Db.Scalar("UPDATE [Symevik_MailTemplate] SET [Subject]=@p0 WHERE [TemplateId]=@p1", subject, id);
            }

            string desc = Site.Unique("说明");
            site.Get("/manager/global/edit_mailTemplate.aspx?typeid=1");
            // A new template is added through the editor with a unique description, so it can be
            // found and then deleted by that text.
            Save(site, "/manager/global/edit_mailTemplate.aspx?typeid=1", site.NameOf("addbtn"), "templateCodedpl", "OrderFinish", "maildesctb", desc, "sujecttb", "完成");
            Assert.Equal("OrderFinish", (string)Db.Scalar("SELECT [TemplateCode] FROM [Symevik_MailTemplate] WHERE [MailDesc]=@p0 AND [TemplateType]=1", desc));
            Db.Scalar("DELETE FROM [Symevik_MailTemplate] WHERE [MailDesc]=@p0", desc);
        }

        // Job 10: backup.

        [Fact]
        public void BackupWritesADumpOfTheDatabaseUnderTheBackupFolder()
        {
            Site site = Founder();
            site.Get("/manager/global/DataBackup.aspx");
            // The page proposes a file name of the form bak-<digits>.config, and the dump is
            // expected at that name under src/backup.
            string file = Regex.Match(site.Html, "value=\"(bak-[0-9]+\\.config)\"").Groups[1].Value;
            string path = Path.Combine(Site.RepoRoot, "src/backup", file);
            try
            {
                site.PostBack("/manager/global/DataBackup.aspx", new Dictionary<string, string> { { site.NameOf("backbtn"), "backup" } });
                Assert.Contains("备份成功", site.Html);
                string dump = File.ReadAllText(path);
                // The dump has to hold both the structure and the data of a known table, written
                // with backtick-quoted names.
                Assert.Contains("CREATE TABLE `Symevik_Menu`", dump);
                Assert.Contains("INSERT INTO `Symevik_Menu`", dump);
            }
            finally
            {
                // Removed in finally so that backups from test runs do not pile up in the folder.
                File.Delete(path);
            }
        }

        [Fact]
        public void BackupThatCannotBeWrittenFails()
        {
            Site site = Founder();
            site.Get("/manager/global/DataBackup.aspx");
            // backuppath is posted as a relative path that climbs out of the site and into a
            // folder that does not exist, so the write cannot succeed.
            site.PostBack("/manager/global/DataBackup.aspx", new Dictionary<string, string> { { "backuppath", "../../../../../../../../proc/none/" + Site.Unique("out") + ".config" }, { site.NameOf("backbtn"), "backup" } });
            Assert.Contains("备份失败", site.Html);
        }

        // Job 11: templates.

        [Fact]
        public void TemplateFolderIsMadeStoredEditedGivenAFileAndTakenOut()
        {
            Site site = Founder();
            string folder = Site.Unique("tpl");
            string dir = Path.Combine(Site.RepoRoot, "src/templates", folder);
            try
            {
                site.Get("/manager/templates/edit_templates.aspx");
                // Making the template writes about.config into the new folder under src/templates;
                // the description is checked there on disk.
                Save(site, "/manager/templates/edit_templates.aspx", site.NameOf("setbtn"), "nametb", "测试" + folder, "foldertb", folder, "desctb", "d1");
                Assert.Contains("<Description>d1</Description>", File.ReadAllText(Path.Combine(dir, "about.config")));
                site.Get("/manager/templates/admin_templates.aspx");
                // Before it is stored, the list offers a put_store link for the folder.
                Assert.Contains("put_store.aspx?folder=" + folder, site.Html);

                // id=-1 with f= opens the template by folder, since it has no database id until
                // put_store runs.
                site.Get("/manager/templates/edit_templates.aspx?id=-1&f=" + folder);
                Save(site, "/manager/templates/edit_templates.aspx?id=-1&f=" + folder, site.NameOf("setbtn"), "desctb", "d2");
                Assert.Contains("<Description>d2</Description>", File.ReadAllText(Path.Combine(dir, "about.config")));

                site.Get("/manager/templates/put_store.aspx?folder=" + folder);
                Assert.Contains("指定的模板已入库", site.Html);
                int id = Db.Int("SELECT [Id] FROM [Symevik_Template] WHERE [Folder]=@p0", folder);

                // dir is the template folder and folder is its subfolder, so the file lands at
                // <template>/index/index.htm.
                string path = "/manager/templates/edit_template.aspx?dir=" + folder + "&folder=index";
                site.Get(path);
                Save(site, path, site.NameOf("setbtn"), "filenametb", "index.htm", "templatecnttb", "<html>{$title}</html>");
                Assert.Contains("模板添加成功", site.Html);
                Assert.Contains("{$title}", File.ReadAllText(Path.Combine(dir, "index", "index.htm")));
                site.Get(path + "&file=index.htm");
                Save(site, path + "&file=index.htm", site.NameOf("setbtn"), "templatecnttb", "<html>v2</html>");
                // A leading U+FEFF is trimmed before comparing, so only the written text is
                // checked.
                Assert.Equal("<html>v2</html>", File.ReadAllText(Path.Combine(dir, "index", "index.htm")).TrimStart('\uFEFF'));

                site.Get("/manager/templates/admin_templates.aspx");
                Click(site, "/manager/templates/admin_templates.aspx", Site.RowLink(site.Html, "edit_templates.aspx?id=" + id + "\"", "DelLink"));
                Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM [Symevik_Template] WHERE [Folder]=@p0", folder));
                // Deleting through the list removes the database row only; the folder has to
                // remain on disk.
                Assert.True(Directory.Exists(dir));
            }
            finally
            {
                // Cleanup runs whatever the outcome, removing both the row and the folder,
                // recursively.
                Db.Scalar("DELETE FROM [Symevik_Template] WHERE [Folder]=@p0", folder);
                if (Directory.Exists(dir))
                    Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void TemplateFileMustBeAnHtmFile()
        {
            Site site = Founder();
            string name = Site.Unique("t") + ".aspx";
            string path = "/manager/templates/edit_template.aspx?dir=default&folder=delivery";
            site.Get(path);
            // An .aspx name with server-side markup must be refused, and no file by that name may
            // appear in the delivery folder.
            Save(site, path, site.NameOf("setbtn"), "filenametb", name, "templatecnttb", "<%= 1 %>");
            Assert.Contains("保存文件类型只能为htm格式", site.Html);
            Assert.False(File.Exists(Path.Combine(Site.RepoRoot, "src/templates/default/delivery", name)));
        }

        [Fact]
        public void PrintTemplatesListTheDefaultDeliveryFiles()
        {
            Site site = Founder();
            site.Get("/manager/templates/admin_printTemplates.aspx");
            Assert.Contains("express.htm", site.Html);
            site.Get("/manager/templates/edit_template.aspx?dir=default&folder=delivery&file=express.htm");
            // The opened express template must show its placeholders as written, including the
            // space inside the DeliveryNo one.
            Assert.Contains("{$delivery.DeliveryNo }", site.Html);
            Assert.Contains("$delivery.CodeImage128", site.Html);
        }

        // Rules.

        [Fact]
        public void GeneralConfigRoundTripKeepsEverySetting()
        {
            string file = Path.GetTempFileName();
            try
            {
                // Starts from the real general.config and writes the copy to a temp file, so the
                // repository file is never modified.
                Symevik.Config.GeneralConfigInfo info = Symevik.Config.GeneralConfigs.Deserialize(GeneralConfig);
                // <, & and > have to survive serialising and come back unescaped.
                info.WebTitle = "标题<&>";
                info.Round = 0.1;
                // Text that is already entity-encoded must come back exactly as it was, not
                // decoded and not encoded a second time.
                info.Agreement = "&lt;p&gt;条款&lt;/p&gt;";
                Symevik.Config.GeneralConfigs.Serialiaze(info, file);
                Symevik.Config.GeneralConfigInfo back = Symevik.Config.GeneralConfigs.Deserialize(file);
                Assert.Equal("标题<&>", back.WebTitle);
                Assert.Equal(0.1, back.Round);
                Assert.Equal(info.Agreement, back.Agreement);
                // Fields the test never set must come through the round trip unchanged as well.
                Assert.Equal(info.PasswordKey, back.PasswordKey);
                Assert.Equal(info.SMTPPort, back.SMTPPort);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void RegistrationKeyDependsOnOwnerAndHost()
        {
            string key = Symevik.Core.SymevikToolKit.CreateCode("Owner", "127.0.0.1");
            // The key is four groups of eight uppercase hex digits joined by hyphens.
            Assert.Matches("^[0-9A-F]{8}(-[0-9A-F]{8}){3}$", key);
            // The same owner and host must always give the same key.
            Assert.Equal(key, Symevik.Core.SymevikToolKit.CreateCode("Owner", "127.0.0.1"));
            // Changing only the host or only the owner has to change the key.
            Assert.NotEqual(key, Symevik.Core.SymevikToolKit.CreateCode("Owner", "example.com"));
            Assert.NotEqual(key, Symevik.Core.SymevikToolKit.CreateCode("Other", "127.0.0.1"));
        }
    }
}
