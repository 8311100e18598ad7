/*
 * Checks the back-office gate through the Site helper. An anonymous visit to admin pages and to
 * the mail tool ends at admin_login.aspx. A login post with a wrong check code is refused without
 * a majadmin cookie, and the admin session opened by LoginAdmin stops working after
 * admin_logout.aspx. Each test builds its own Site.
 */
using System.Collections.Generic;
using Xunit;

namespace Symevik.Tests
{
    public class AdminLoginTests
    {
        [Fact]
        public void AnonymousVisitorIsSentToTheAdminLogin()
        {
            Site site = new Site();
            site.Get("/manager/admin_main.aspx");
            // The first landing address need only contain the login path, while each page in the
            // loop must end exactly at admin_login.aspx.
            Assert.Contains("/manager/admin_login.aspx", site.Location.AbsolutePath);
            foreach (string page in new[] { "/manager/global/admin_category.aspx", "/manager/member/admin_add.aspx", "/tools/send_mail.aspx?host=127.0.0.1&port=2525&mailto=x@example.com" })
            {
                site.Get(page);
                Assert.Equal("/manager/admin_login.aspx", site.Location.AbsolutePath);
            }
        }

        [Fact]
        public void WrongCheckCodeIsRefused()
        {
            Site site = new Site();
            site.Get("/manager/admin_login.aspx");
            // The check-code image is requested before posting, as a browser loading the form
            // would.
            site.GetBytes("/manager/inc/check_code.aspx");
            site.PostBack("/manager/admin_login.aspx", new Dictionary<string, string> {
                { "usernametb", "admin" }, { "passwordtb", "admin888" }, { "verfiycodetb", "WRONG" }, { "loginbtn.x", "1" }, { "loginbtn.y", "1" } });
            Assert.Contains("验证码错误", site.Html);
            // No majadmin cookie may exist for the site root after the refusal.
            Assert.Null(site.Cookies.GetCookies(new System.Uri(Site.Root))["majadmin"]);
        }

        [Fact]
        public void AdminCookieOpensTheBackOfficeAndLogoutEndsIt()
        {
            Site site = new Site();
            site.LoginAdmin();
            site.Get("/manager/admin_main.aspx");
            Assert.EndsWith("/manager/admin_main.aspx", site.Location.AbsolutePath);
            site.Get("/manager/admin_logout.aspx");
            site.Get("/manager/admin_main.aspx");
            Assert.Contains("/manager/admin_login.aspx", site.Location.AbsolutePath);
        }
    }
}
