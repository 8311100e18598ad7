/*
 * Drives the back office end to end through the Site helper and checks the results straight in the
 * database with Db. Most tests sign in through Founder. Others make a fresh administrator with
 * NewAdmin and sign it in with a hand-built majadmin cookie from AsAdmin, so rights can be tested
 * per admin group. Grid actions are found with RowLink, which reads the postback target from a
 * row's link, and are fired with Click. Test data gets names from fresh GUIDs, and the dashboard
 * test alone removes its row in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Symevik.Tests
{
    /// <summary>The back office: frame and menu under the licence check, members, groups, admins, notices, mail and money.</summary>
    public class BackOfficeTests
    {
        /// <summary>
        /// A fresh session signed in through Site.LoginAdmin; admin_top shows this account as
        /// admin.
        /// </summary>
        private static Site Founder()
        {
            Site site = new Site();
            site.LoginAdmin();
            return site;
        }

        /// <summary>Adds an administrator of the group (password "secret1") straight to the table and returns its id.</summary>
        private static int NewAdmin(int group)
        {
            // The name is "ba" plus ten hex digits of a new GUID, 12 characters in all, and the id
            // is read back by that name.
            string name = "ba" + Guid.NewGuid().ToString("N").Substring(0, 10);
            // SequCode is left empty, so the cookie key AsAdmin builds is just the hash followed
            // by the id. The group goes to AdminRoleId, which
            // AdminGroupRightsDecideWhatItsAdminsOpen fills with a RankId of Symevik_AdminRole.
            Db.Scalar("INSERT INTO [Symevik_Admin] ([AdminName],[Password],[AdminRoleId],[SequCode]) VALUES (@p0,@p1,@p2,'')",
                name, Symevik.Common.Utils.SHA256("secret1"), group);
            return Convert.ToInt32(Db.Scalar("SELECT [AdminId] FROM [Symevik_Admin] WHERE [AdminName]=@p0", name));
        }

        /// <summary>A session signed in as the admin: the cookie admin_login writes (see Site.LoginAdmin).</summary>
        private static Site AsAdmin(int adminId)
        {
            // The key comes from src/config/general.config, so the test seals the cookie with the
            // same PasswordKey the site reads.
            string key = System.Xml.Linq.XDocument.Load(Path.Combine(Site.RepoRoot, "src/config/general.config")).Root.Element("PasswordKey").Value;
            // Password, SequCode and AdminId are joined: for id 7 with an empty SequCode this is
            // the stored hash followed by "7". A password change alters this text, and
            // AdminChangesOwnPasswordAfterGivingTheOldOne relies on that when it expects the old
            // cookie to stop working.
            string adminKey = (string)Db.Scalar("SELECT CONCAT([Password],[SequCode],[AdminId]) FROM [Symevik_Admin] WHERE [AdminId]=@p0", adminId);
            Site site = new Site();
            site.Cookies.Add(new Uri(Site.Root), new Cookie("majadmin", "adminid=" + adminId + "&key=" + Symevik.Core.ShopUtils.SetCookiePassword(adminKey, key)));
            return site;
        }

        private static int UserId(string name)
        {
            return Convert.ToInt32(Db.Scalar("SELECT [UserId] FROM [Symevik_User] WHERE [UserName]=@p0", name));
        }

        private static int NewRole(string name)
        {
            Db.Scalar("INSERT INTO [Symevik_Role] ([RoleName]) VALUES (@p0)", name);
            return Convert.ToInt32(Db.Scalar("SELECT [RoleId] FROM [Symevik_Role] WHERE [RoleName]=@p0", name));
        }

        /// <summary>The postback target of a grid's link button in the row that has a cell holding exactly the text.</summary>
        private static string RowLink(string html, string cell, string link)
        {
            // Splitting on "<tr" cuts the page into rows. A row matches only when a cell holds
            // exactly the text, so a name that merely starts another name does not pick that other
            // row.
            foreach (string row in Regex.Split(html, "<tr"))
            {
                if (row.Contains(">" + cell + "</td>"))
                {
                    // In the onclick attribute the quotes appear as &#39;. The capture takes the
                    // whole control name up to that quote, ending in "$" and the link id, e.g.
                    // dataView$ctl03$DelLink, and [^&]* keeps it from running past the quote.
                    Match m = Regex.Match(row, "__doPostBack\\(&#39;([^&]*\\$" + link + ")&#39;");
                    if (m.Success)
                        return m.Groups[1].Value;
                }
            }
            // Null when no row has the text or the row has no such link;
            // MemberGroupsInUseOrBuiltInAreNotDeleted uses this to show that a built-in group has
            // no delete link.
            return null;
        }

        private static void Click(Site site, string path, string target)
        {
            // Posts what the grid link's __doPostBack sends: the control name as __EVENTTARGET and
            // an empty __EVENTARGUMENT.
            site.PostBack(path, new Dictionary<string, string> { { "__EVENTTARGET", target }, { "__EVENTARGUMENT", "" } });
        }

        // Job 2: the frame, the dashboard and the licence check.

        [Fact]
        public void FrameOpensWithTopLeftAndMain()
        {
            Site site = Founder();
            string frame = site.Get("/manager/default.aspx");
            // The frameset must point its three frames at the top bar, the menu and the dashboard,
            // the last one named main.
            Assert.Contains("src=\"admin_top.aspx\"", frame);
            Assert.Contains("src=\"admin_left.aspx\"", frame);
            Assert.Contains("name=\"main\" src=\"admin_main.aspx\"", frame);
            string top = site.Get("/manager/admin_top.aspx");
            // The top bar names the signed-in admin and links to the logout page.
            Assert.Contains("管理员: admin", top);
            Assert.Contains("admin_logout.aspx", top);
        }

        [Fact]
        public void DashboardCountsTodaysOrderInFiguresAndCharts()
        {
            // A unique order number lets the finally block delete just this row.
            string no = "BO" + Guid.NewGuid().ToString("N").Substring(0, 12);
            // NOW() dates the order today, and the assertions expect it, with PaymentStatus 1 and
            // a total of 12.5, to be counted in today's figures.
            Db.Scalar("INSERT INTO [Symevik_Order] ([OrderNo],[OrderTime],[TotalPrice],[PaymentStatus],[RefundStatus]) VALUES (@p0,NOW(),12.5,1,0)", no);
            try
            {
                string html = Founder().Get("/manager/admin_main.aspx");
                // Other orders may exist today, so the figures are lower bounds: at least 1 order
                // and at least 12.5 in total.
                Assert.True(int.Parse(Regex.Match(html, "id=\"ordersToday\">(\\d+)<").Groups[1].Value) >= 1);
                Assert.True(decimal.Parse(Regex.Match(html, "id=\"ordersTotalToday\">([\\d.,]+)<").Groups[1].Value) >= 12.5m);
                // The chart XML travels inside attribute-encoded FlashVars; decoding restores the
                // label='…' value='…' pairs that are searched below.
                string charts = HttpUtility.HtmlDecode(html);
                // Today's label is the zero-padded year, month and day, each followed by 年, 月 or
                // 日.
                string today = "label='" + DateTime.Now.ToString("yyyy年MM月dd日") + "' value='";
                foreach (string chart in new[] { "OrderChart", "SaleweekChart" })
                {
                    // Singleline lets . cross line breaks, and the lazy .*? stops at this chart's
                    // own END marker.
                    string block = Regex.Match(charts, "START Code Block for Chart " + chart + " -->(.*?)END Code Block", RegexOptions.Singleline).Groups[1].Value;
                    Assert.Contains("column3d.swf", block);
                    Match value = Regex.Match(block, Regex.Escape(today) + "([\\d.]+)'");
                    // The chart name is the failure message, so a failing chart is named.
                    Assert.True(decimal.Parse(value.Groups[1].Value) >= 1m, chart);
                }
            }
            finally
            {
                Db.Scalar("DELETE FROM [Symevik_Order] WHERE [OrderNo]=@p0", no);
            }
        }

        [Fact]
        public void LeftFrameAsksTheLicenceStandInAndShowsItsRefusal()
        {
            // Counting the log's lines before the page load lets the test prove that the page
            // added a new call.
            string log = Path.Combine(Site.RepoRoot, "stubs/VerifyService/calls.log");
            int before = File.Exists(log) ? File.ReadAllLines(log).Length : 0;
            string html = Founder().Get("/manager/admin_left.aspx");
            // With the licence refused, the left frame shows the notice that the licence could not
            // be detected and no menu titles.
            Assert.Contains("未能正确检测到您的授权信息", html);
            Assert.DoesNotContain("menu_title", html);
            string[] calls = File.ReadAllLines(log);
            Assert.True(calls.Length > before);
            Assert.EndsWith("CheckSN 000", calls[calls.Length - 1]);
        }

        // Rights rules: the menu and the pages follow the admin's group.

        [Fact]
        public void MenuShowsOnlyTheEntriesOfTheAdminsGroup()
        {
            Site founder = Founder();
            // The founder's menu2 holds the system-settings page.
            Assert.Contains("global/sys_setting.aspx", founder.Get("/manager/inc/get_menu.aspx?menuid=menu2"));
            // Group 2 serves here as a limited group: no system settings, but member management.
            Site editor = AsAdmin(NewAdmin(2));
            Assert.DoesNotContain("sys_setting", editor.Get("/manager/inc/get_menu.aspx?menuid=menu2"));
            Assert.Contains("member/admin_user.aspx", editor.Get("/manager/inc/get_menu.aspx?menuid=menu5"));
            // getmenu.aspx lists the sections under parent 1; this admin gets member management
            // (会员管理) but not system settings (系统设置).
            string sections = editor.Get("/manager/inc/getmenu.aspx?parentid=1");
            Assert.Contains("会员管理", sections);
            Assert.DoesNotContain("系统设置", sections);
        }

        [Fact]
        public void AdminPageRefusesMenuPagesTheGroupDoesNotSee()
        {
            Site editor = AsAdmin(NewAdmin(2));
            // A page outside the group's menu answers with the no-permission text, while a page
            // inside it opens, and so does the admin's own password page.
            Assert.Contains("没有访问此页面的权限", editor.Get("/manager/member/admin_adminRole.aspx"));
            Assert.DoesNotContain("没有访问此页面的权限", editor.Get("/manager/member/admin_user.aspx"));
            Assert.Contains("会员列表", editor.Html);
            Assert.Contains("原密码", editor.Get("/manager/memberModify.aspx"));
        }

        [Fact]
        public void AdminChangesOwnPasswordAfterGivingTheOldOne()
        {
            int id = NewAdmin(2);
            Site site = AsAdmin(id);
            site.Get("/manager/memberModify.aspx");
            // A wrong old password must be refused before anything changes.
            site.PostBack("/manager/memberModify.aspx", new Dictionary<string, string> {
                { "passwordtb", "wrong" }, { "newpwdtb", "secret2" }, { "confirmtb", "secret2" }, { "addbtn", "修改" } });
            Assert.Contains("用户密码输入有误", site.Html);
            site.Get("/manager/memberModify.aspx");
            site.PostBack("/manager/memberModify.aspx", new Dictionary<string, string> {
                { "passwordtb", "secret1" }, { "newpwdtb", "secret2" }, { "confirmtb", "secret2" }, { "addbtn", "修改" } });
            Assert.Contains("用户密码已成功更改", site.Html);
            // The stored password becomes the SHA256 hash of the new one.
            Assert.Equal(Symevik.Common.Utils.SHA256("secret2"), (string)Db.Scalar("SELECT [Password] FROM [Symevik_Admin] WHERE [AdminId]=@p0", id));
            // The session's cookie was sealed from the old hash (see AsAdmin), so after the change
            // the visit is expected to end at the login page.
            site.Get("/manager/admin_main.aspx");
            Assert.Contains("/manager/admin_login.aspx", site.Location.AbsolutePath);
        }

        // Job 3: members.

        [Fact]
        public void MembersAreFoundByNameRealNameQqAndMail()
        {
            // The part of the name after its two-letter prefix serves as a unique tag for the real
            // name.
            string name = new Site().NewUser("bs");
            int uid = UserId(name);
            string tag = name.Substring(2);
            // QQ is "9", the user id and "77", e.g. id 42 gives 94277, so the QQ search is
            // expected to find exactly this member.
            Db.Scalar("UPDATE [Symevik_UserFields] SET [RealName]=@p0,[Qq]=@p1 WHERE [UserId]=@p2", "实名" + tag, "9" + uid + "77", uid);
            Site site = Founder();
            // Search types 1 to 4 go by user name, real name, the start of the mail address and
            // QQ.
            string[][] searches = { new[] { "1", name }, new[] { "2", "实名" + tag }, new[] { "3", name + "@example" }, new[] { "4", "9" + uid + "77" } };
            foreach (string[] s in searches)
            {
                site.Get("/manager/member/admin_user.aspx");
                // After the search post, the address is expected to carry type=<n>, and the page
                // must report one member and show the id in a cell.
                site.PostBack("/manager/member/admin_user.aspx", new Dictionary<string, string> {
                    { "filter1", s[0] }, { "searchbox", s[1] }, { "filter2", "-1" }, { "statusdpl", "-1" }, { "sortdpl", "" }, { "searchbtn", "查询" } });
                Assert.Contains("type=" + s[0], site.Location.Query);
                Assert.Contains("共有会员1 位", site.Html);
                Assert.Contains(">" + uid + "</td>", site.Html);
            }
        }

        [Fact]
        public void AdminEditsAMember()
        {
            string name = new Site().NewUser("be");
            int uid = UserId(name);
            Site site = Founder();
            site.Get("/manager/member/edit_user.aspx?id=" + uid);
            // One post sets the mail, QQ, group 3 and type 1.
            site.PostBack("/manager/member/edit_user.aspx?id=" + uid, new Dictionary<string, string> {
                { "emailtb", "new" + name + "@example.com" }, { "qqtb", "123456" }, { "rolelist", "3" }, { "typeidcb", "1" }, { "setbtn", "保存" } });
            Assert.Contains("用户信息已成功更新", site.Html);
            Assert.Equal("new" + name + "@example.com", Db.Scalar("SELECT [Email] FROM [Symevik_User] WHERE [UserId]=@p0", uid));
            // The join checks both tables at once: RoleId 3, TypeId 1, QQ 123456 and AuthFlag
            // still 0.
            Assert.Equal("3,1,123456,0", Db.Scalar("SELECT CONCAT(u.[RoleId],',',u.[TypeId],',',f.[Qq],',',f.[AuthFlag]) FROM [Symevik_User] u JOIN [Symevik_UserFields] f ON f.[UserId]=u.[UserId] WHERE u.[UserId]=@p0", uid));
        }

        [Fact]
        public void AdminAddsAMemberWhoCanThenLogIn()
        {
            string name = "bn" + Guid.NewGuid().ToString("N").Substring(0, 10);
            Site site = Founder();
            site.Get("/manager/member/edit_user.aspx");
            // passwordtb0 repeats the password as its confirmation.
            site.PostBack("/manager/member/edit_user.aspx", new Dictionary<string, string> {
                { "usernametb", name }, { "passwordtb", "secret9" }, { "passwordtb0", "secret9" }, { "emailtb", name + "@example.com" },
                { "asktb", "q" }, { "ansowertb", "a" }, { "rolelist", "2" }, { "setbtn", "保存" } });
            Assert.Contains("用户信息已成功添加", site.Html);
            Site member = new Site();
            // Signing in on a fresh session proves that the password was stored usably, and
            // login_status then shows the name.
            member.LoginUser(name, "secret9");
            Assert.Contains(name, member.Get("/tools/login_status.aspx"));
        }

        [Fact]
        public void AdminDeletesMembersButNeverTheFounder()
        {
            int one = UserId(new Site().NewUser("bd"));
            string name = new Site().NewUser("bd");
            int two = UserId(name);
            Site site = Founder();
            site.Get("/manager/member/admin_user.aspx");
            // HiddenField1 carries the checked ids, comma-separated. It lists user 1 next to the
            // new member, and only the new member may be deleted.
            site.PostBack("/manager/member/admin_user.aspx", new Dictionary<string, string> { { "HiddenField1", "1," + one }, { "delbtn", "删除选中" } });
            Assert.Equal(0L, Db.Count("SELECT COUNT(*) FROM [Symevik_User] WHERE [UserId]=@p0", one));
            Assert.Equal(1L, Db.Count("SELECT COUNT(*) FROM [Symevik_User] WHERE [UserId]=1"));
            // Searching by name narrows the grid to the second member, whose row is found by its
            // mail cell and deleted through its link.
            string path = "/manager/member/admin_user.aspx?type=1&keyword=" + name;
            site.Get(path);
            Click(site, path, RowLink(site.Html, name + "@example.com", "DelLink"));
            Assert.Equal(0L, Db.Count("SELECT COUNT(*) FROM [Symevik_User] WHERE [UserId]=@p0", two));
        }

        // Job 4: member groups, admins and admin groups.

        [Fact]
        public void AdminCreatesEditsAndDeletesAMemberGroup()
        {
            string name = "组" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site site = Founder();
            site.Get("/manager/member/edit_role.aspx");
            // A discount of 0.9 is stored as 0.9000 and a rebate of 5 as 0.0500, a percent turned
            // into a fraction; the first msgcb box gives Powers "mail".
            site.PostBack("/manager/member/edit_role.aspx", new Dictionary<string, string> {
                { "rolenametb", name }, { "discounttb", "0.9" }, { "rebatetb", "5" }, { "msgcb$0", "mail" }, { "setbtn", "保存" } });
            Assert.Contains("用户组信息已成功添加", site.Html);
            int id = Convert.ToInt32(Db.Scalar("SELECT [RoleId] FROM [Symevik_Role] WHERE [RoleName]=@p0", name));
            Assert.Equal("0.9000,0.0500,mail", Db.Scalar("SELECT CONCAT([Discount],',',[Rebate],',',[Powers]) FROM [Symevik_Role] WHERE [RoleId]=@p0", id));
            site.Get("/manager/member/edit_role.aspx?id=" + id);
            // Only the second box is posted, and Powers is then expected to hold both values, mail
            // first.
            site.PostBack("/manager/member/edit_role.aspx?id=" + id, new Dictionary<string, string> { { "msgcb$1", "message" }, { "setbtn", "保存" } });
            Assert.Equal("mail,message", Db.Scalar("SELECT [Powers] FROM [Symevik_Role] WHERE [RoleId]=@p0", id));
            site.Get("/manager/member/admin_role.aspx");
            Click(site, "/manager/member/admin_role.aspx", RowLink(site.Html, name, "DelLink"));
            Assert.Equal(0L, Db.Count("SELECT COUNT(*) FROM [Symevik_Role] WHERE [RoleId]=@p0", id));
        }

        [Fact]
        public void MemberGroupsInUseOrBuiltInAreNotDeleted()
        {
            string name = "组" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The new group gets a member, so deleting it must be refused.
            int role = NewRole(name);
            Db.Scalar("UPDATE [Symevik_User] SET [RoleId]=@p0 WHERE [UserId]=@p1", role, UserId(new Site().NewUser("bg")));
            Site site = Founder();
            site.Get("/manager/member/admin_role.aspx");
            // The built-in ordinary-member group (普通会员) has no delete link at all.
            Assert.Null(RowLink(site.Html, "普通会员", "DelLink"));
            Click(site, "/manager/member/admin_role.aspx", RowLink(site.Html, name, "DelLink"));
            Assert.Contains("该组中存在会员", site.Html);
            Assert.Equal(1L, Db.Count("SELECT COUNT(*) FROM [Symevik_Role] WHERE [RoleId]=@p0", role));
            site.Get("/manager/member/admin_role.aspx");
            // A fixed target, the link in the grid's ctl03 row, is expected to belong to a
            // built-in group. It is refused as a system group, and group 2 stays.
            Click(site, "/manager/member/admin_role.aspx", "dataView$ctl03$DelLink");
            Assert.Contains("系统组不允许删除", site.Html);
            Assert.Equal(1L, Db.Count("SELECT COUNT(*) FROM [Symevik_Role] WHERE [RoleId]=2"));
        }

        [Fact]
        public void AdminAddsEditsAndDeletesAnAdministrator()
        {
            string name = "bm" + Guid.NewGuid().ToString("N").Substring(0, 10);
            Site site = Founder();
            site.Get("/manager/member/admin_add.aspx");
            // The admin is created in group 2 with a password.
            site.PostBack("/manager/member/admin_add.aspx", new Dictionary<string, string> {
                { "adminNametb", name }, { "adminPwdtb", "secret5" }, { "adminRoledpl", "2" }, { "emailtb", name + "@example.com" }, { "setbtn", "保存" } });
            Assert.Contains("管理员信息已成功添加", site.Html);
            int id = Convert.ToInt32(Db.Scalar("SELECT [AdminId] FROM [Symevik_Admin] WHERE [AdminName]=@p0", name));
            Assert.Equal(Symevik.Common.Utils.SHA256("secret5"), Db.Scalar("SELECT [Password] FROM [Symevik_Admin] WHERE [AdminId]=@p0", id));
            // Adding an administrator also yields a member account of the same name.
            Assert.True(UserId(name) > 0);
            // The edit form must not echo the stored hash.
            Assert.DoesNotContain(Symevik.Common.Utils.SHA256("secret5"), site.Get("/manager/member/admin_add.aspx?id=" + id));
            // An edit without a password changes the group and the real name, and the hash must
            // stay as it was.
            site.PostBack("/manager/member/admin_add.aspx?id=" + id, new Dictionary<string, string> { { "adminRoledpl", "1" }, { "realnametb", "张三" }, { "setbtn", "保存" } });
            Assert.Contains("管理员信息已成功更新", site.Html);
            Assert.Equal("1,张三," + Symevik.Common.Utils.SHA256("secret5"), Db.Scalar("SELECT CONCAT([AdminRoleId],',',[RealName],',',[Password]) FROM [Symevik_Admin] WHERE [AdminId]=@p0", id));
            site.Get("/manager/member/admin_admin.aspx");
            Assert.Contains(name, site.Html);
            // The delete link in the row whose cell is exactly "admin" is clicked, and admin 1
            // must survive it.
            Click(site, "/manager/member/admin_admin.aspx", RowLink(site.Html, "admin", "DelLink"));
            Assert.Equal(1L, Db.Count("SELECT COUNT(*) FROM [Symevik_Admin] WHERE [AdminId]=1"));
            // The new admin's row is clicked on the same page, without reloading it.
            Click(site, "/manager/member/admin_admin.aspx", RowLink(site.Html, name, "DelLink"));
            Assert.Equal(0L, Db.Count("SELECT COUNT(*) FROM [Symevik_Admin] WHERE [AdminId]=@p0", id));
        }

        [Fact]
        public void AdminGroupRightsDecideWhatItsAdminsOpen()
        {
            // Picks a RankId from 1000 to 99999 that no admin group uses yet; 0 only starts the
            // loop.
            int rank = 0;
            while (rank == 0 || Db.Count("SELECT COUNT(*) FROM [Symevik_AdminRole] WHERE [RankId]=@p0", rank) > 0)
                rank = new Random().Next(1000, 100000);
            Site site = Founder();
            site.Get("/manager/member/edit_adminRole.aspx");
            // Boxes 0 and 4 of adminCategorycb give category_list and item_manager, and Powers
            // keeps a comma after each of them.
            site.PostBack("/manager/member/edit_adminRole.aspx", new Dictionary<string, string> {
                { "rankidtb", rank.ToString() }, { "rolenametb", "管理组" + rank }, { "adminCategorycb$0", "category_list" }, { "adminCategorycb$4", "item_manager" }, { "setbtn", "保存" } });
            Assert.Contains("用户组信息已成功添加", site.Html);
            Assert.Equal("category_list,item_manager,", Db.Scalar("SELECT [Powers] FROM [Symevik_AdminRole] WHERE [RankId]=@p0", rank));
            // An admin of this group has no member rights, so menu5 comes back empty and the
            // member list is refused.
            Site member = AsAdmin(NewAdmin(rank));
            Assert.Equal("", member.Get("/manager/inc/get_menu.aspx?menuid=menu5").Trim());
            Assert.Contains("没有访问此页面的权限", member.Get("/manager/member/admin_user.aspx"));

            site.Get("/manager/member/edit_adminRole.aspx?id=" + rank);
            // Ticking admin_allPowertb replaces the list with the single power admin_allPower.
            site.PostBack("/manager/member/edit_adminRole.aspx?id=" + rank, new Dictionary<string, string> { { "admin_allPowertb", "on" }, { "setbtn", "保存" } });
            Assert.Equal("admin_allPower", Db.Scalar("SELECT [Powers] FROM [Symevik_AdminRole] WHERE [RankId]=@p0", rank));
            // The same cookie now opens pages it was refused before; the test expects the new
            // rights to apply without signing in again.
            Assert.Contains("会员列表", member.Get("/manager/member/admin_user.aspx"));
            Assert.Contains("管理组" + rank, member.Get("/manager/member/admin_adminRole.aspx"));

            site.Get("/manager/member/admin_adminRole.aspx");
            // The super admin group (超级管理员) is a system group, so deleting it is refused.
            Click(site, "/manager/member/admin_adminRole.aspx", RowLink(site.Html, "超级管理员", "DelLink"));
            Assert.Contains("系统组不允许删除", site.Html);
            site.Get("/manager/member/admin_adminRole.aspx");
            // The new group is expected to be deleted even though the admin made above still
            // belongs to it.
            Click(site, "/manager/member/admin_adminRole.aspx", RowLink(site.Html, "管理组" + rank, "DelLink"));
            Assert.Equal(0L, Db.Count("SELECT COUNT(*) FROM [Symevik_AdminRole] WHERE [RankId]=@p0", rank));
        }

        // Job 5: notices and mail.

        [Fact]
        public void AdminSendsANoticeToAMemberListsViewsAndDeletesIt()
        {
            string name = new Site().NewUser("bt");
            int uid = UserId(name);
            string subject = "通知" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site site = Founder();
            // msgto preselects the recipient by id, and the page shows the recipient's name.
            site.Get("/manager/member/send_message.aspx?msgto=" + uid);
            Assert.Contains(name, site.Html);
            // The body holds markup that the view page must show escaped.
            site.PostBack("/manager/member/send_message.aspx?msgto=" + uid, new Dictionary<string, string> {
                { "subjecttb", subject }, { "msgtb", "请查收 <b>包裹</b>" }, { "setbtn", "发送" } });
            Assert.Contains("发送成功", site.Html);
            // The notice is expected in Folder 5, addressed to this member.
            int id = Convert.ToInt32(Db.Scalar("SELECT [MessageId] FROM [Symevik_PrivateMessage] WHERE [Subject]=@p0 AND [MsgToId]=@p1 AND [Folder]=5", subject, uid));
            Assert.Contains("view_message.aspx?id=" + id, site.Get("/manager/member/admin_message.aspx"));
            Assert.Contains("请查收 &lt;b&gt;包裹&lt;/b&gt;", site.Get("/manager/member/view_message.aspx?id=" + id));
            site.Get("/manager/member/admin_message.aspx");
            // idstb carries the ids of the messages to delete.
            site.PostBack("/manager/member/admin_message.aspx", new Dictionary<string, string> { { "idstb", id.ToString() }, { "delbtn", "删除选中" } });
            Assert.Equal(0L, Db.Count("SELECT COUNT(*) FROM [Symevik_PrivateMessage] WHERE [MessageId]=@p0", id));
        }

        [Fact]
        public void NoticeToAnUnknownMemberIsRefused()
        {
            string subject = "通知" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site site = Founder();
            site.Get("/manager/member/send_message.aspx");
            site.PostBack("/manager/member/send_message.aspx", new Dictionary<string, string> {
                { "inputNametb", "nobody" + subject }, { "subjecttb", subject }, { "msgtb", "x" }, { "setbtn", "发送" } });
            // An unknown recipient is refused, and nothing is stored under the subject.
            Assert.Contains("收件人用户名不存在", site.Html);
            Assert.Equal(0L, Db.Count("SELECT COUNT(*) FROM [Symevik_PrivateMessage] WHERE [Subject]=@p0", subject));
        }

        [Fact]
        public void AdminMailsEveryMemberOfAGroup()
        {
            string name = new Site().NewUser("bl");
            int role = NewRole("组" + Guid.NewGuid().ToString("N").Substring(0, 8));
            // Moving the member into a new group gives the group mail exactly one known recipient.
            Db.Scalar("UPDATE [Symevik_User] SET [RoleId]=@p0 WHERE [UserId]=@p1", role, UserId(name));
            string subject = "Mail" + Guid.NewGuid().ToString("N");
            Site site = Founder();
            site.Get("/manager/member/send_mail.aspx");
            site.PostBack("/manager/member/send_mail.aspx", new Dictionary<string, string> {
                { "roledpl", role.ToString() }, { "subjecttb", subject }, { "bodytb", "<p>hello</p>" }, { "setbtn", "发送" } });
            Assert.Contains("邮件已成功发送", site.Html);
            string mail = string.Empty;
            int at = -1;
            // The log is read up to 20 times, 250 ms apart (about 5 s), until the subject appears,
            // since the mail may be written after the response.
            for (int i = 0; i < 20 && at < 0; i++, System.Threading.Thread.Sleep(250))
            {
                mail = File.ReadAllText(Path.Combine(Site.RepoRoot, ".data/mail.log"));
                at = mail.IndexOf("Subject: " + subject);
            }
            Assert.True(at > 0);
            // The recipient header is looked for in the 400 characters before the subject, within
            // the same message.
            Assert.Contains("To: " + name + "@example.com", mail.Substring(Math.Max(0, at - 400), 400));
        }

        // Job 6: money.

        [Fact]
        public void AdminAddsEditsAndDeletesAPrepaidCardKind()
        {
            string card = "卡" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site site = Founder();
            site.Get("/manager/member/edit_prepaid.aspx");
            // Price 95, face value 100 and the second othercb box (package) give IsFreePackage 1.
            site.PostBack("/manager/member/edit_prepaid.aspx", new Dictionary<string, string> {
                { "cardnametb", card }, { "pricetb", "95" }, { "parvaluetb", "100" }, { "othercb$1", "package" }, { "sortidtb", "1" }, { "addbtn", "添加" } });
            Assert.Contains("预充值卡添加成功", site.Html);
            int id = Convert.ToInt32(Db.Scalar("SELECT [PrepaidId] FROM [Symevik_Prepaid] WHERE [CardName]=@p0", card));
            Assert.Equal("95.00,100.00,1", Db.Scalar("SELECT CONCAT([Price],',',[ParValue],',',[IsFreePackage]) FROM [Symevik_Prepaid] WHERE [PrepaidId]=@p0", id));
            site.Get("/manager/member/edit_prepaid.aspx?id=" + id);
            // The update posts only the new price.
            site.PostBack("/manager/member/edit_prepaid.aspx?id=" + id, new Dictionary<string, string> { { "pricetb", "90" }, { "addbtn", "更新" } });
            Assert.Equal(90m, Convert.ToDecimal(Db.Scalar("SELECT [Price] FROM [Symevik_Prepaid] WHERE [PrepaidId]=@p0", id)));
            site.Get("/manager/member/admin_prepaid.aspx");
            Assert.Contains(card, site.Html);
            Click(site, "/manager/member/admin_prepaid.aspx", RowLink(site.Html, card, "DelLink"));
            Assert.Equal(0L, Db.Count("SELECT COUNT(*) FROM [Symevik_Prepaid] WHERE [PrepaidId]=@p0", id));
        }

        [Fact]
        public void AdminGivesPointsToAMemberBookedInTheAccountLog()
        {
            string name = new Site().NewUser("bp");
            int uid = UserId(name);
            // Db.Count reads the single value, here the member's points before the gift.
            long points = Db.Count("SELECT [PayPoints] FROM [Symevik_User] WHERE [UserId]=@p0", uid);
            Site site = Founder();
            site.Get("/manager/member/add_points.aspx");
            // typecb 1 selects giving points. The gift of 25 is added to PayPoints and booked in
            // Symevik_AcountLog with its description.
            site.PostBack("/manager/member/add_points.aspx", new Dictionary<string, string> {
                { "typecb", "1" }, { "userNametb", name }, { "pointstb", "25" }, { "desctb", "活动奖励" }, { "setbtn", "赠送" } });
            Assert.Contains("积分赠送成功", site.Html);
            Assert.Equal(points + 25, Db.Count("SELECT [PayPoints] FROM [Symevik_User] WHERE [UserId]=@p0", uid));
            Assert.Equal(25m, Convert.ToDecimal(Db.Scalar("SELECT [PayPoints] FROM [Symevik_AcountLog] WHERE [UserId]=@p0 AND [ChangeDesc]='活动奖励'", uid)));
            site.Get("/manager/member/add_points.aspx");
            // A member name that does not exist is refused.
            site.PostBack("/manager/member/add_points.aspx", new Dictionary<string, string> {
                { "typecb", "1" }, { "userNametb", "no" + name }, { "pointstb", "25" }, { "setbtn", "赠送" } });
            Assert.Contains("指定的会员不存在", site.Html);
        }

        [Fact]
        public void AdvancePaymentIsBookedOnlyWhenMarkedReceived()
        {
            string name = new Site().NewUser("bv");
            int uid = UserId(name);
            Site site = Founder();
            site.Get("/manager/member/AdvancePaymentAdd.aspx");
            // The option value of the bank-transfer payment is read from the dropdown rather than
            // assumed.
            string bank = Regex.Match(site.Html, "<option value=\"(\\d+)\">银行汇款").Groups[1].Value;
            // ispayedrb 0 records the top-up as not received yet, so no money may be booked.
            site.PostBack("/manager/member/AdvancePaymentAdd.aspx", new Dictionary<string, string> {
                { "nametb", name }, { "amounttb", "50" }, { "paymentdpl", bank }, { "typecb", "0" }, { "adminNotetb", "汇款单" }, { "ispayedrb", "0" }, { "addbtn", "保存" } });
            Assert.Contains("充值/提现信息已成功添加", site.Html);
            int id = Convert.ToInt32(Db.Scalar("SELECT [Id] FROM [Symevik_Acount] WHERE [UserId]=@p0", uid));
            Assert.Equal(0m, Convert.ToDecimal(Db.Scalar("SELECT [UserMoney] FROM [Symevik_User] WHERE [UserId]=@p0", uid)));
            Assert.Contains("AdvancePaymentAdd.aspx?id=" + id, site.Get("/manager/member/AdvancePayment.aspx?user=" + name));
            // The list shows the unpaid entry as processing (处理中).
            Assert.Contains("处理中", site.Html);

            site.Get("/manager/member/AdvancePaymentAdd.aspx?id=" + id);
            // Marking the entry received books it: a balance of 50, IsPaid 1 with the payment's
            // name, and an ADDIN log entry whose description is 充值： followed by the admin note.
            site.PostBack("/manager/member/AdvancePaymentAdd.aspx?id=" + id, new Dictionary<string, string> { { "ispayedrb", "1" }, { "addbtn", "保存" } });
            Assert.Contains("充值/提现信息已成功更新", site.Html);
            Assert.Equal(50m, Convert.ToDecimal(Db.Scalar("SELECT [UserMoney] FROM [Symevik_User] WHERE [UserId]=@p0", uid)));
            Assert.Equal("1,银行汇款", Db.Scalar("SELECT CONCAT([IsPaid],',',[Payment]) FROM [Symevik_Acount] WHERE [Id]=@p0", id));
            Assert.Equal("50.00,ADDIN,充值：汇款单", Db.Scalar("SELECT CONCAT([UserMoney],',',[ActionCode],',',[ChangeDesc]) FROM [Symevik_AcountLog] WHERE [UserId]=@p0 AND [ActionCode]='ADDIN'", uid));
        }
    }
}
