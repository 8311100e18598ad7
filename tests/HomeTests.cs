/*
 * Requests the home page, its login box, its order search and the verify-code image, and checks
 * the HTML and answers against database rows and the code held for the session. The order search
 * is driven by posting the page's own form back, first with a wrong code and then with the right
 * one.
 */
using System.Collections.Generic;
using Xunit;

namespace Symevik.Tests
{
    public class HomeTests
    {
        [Fact]
        public void HomePageShowsFocusPicturesAndArticles()
        {
            Site site = new Site();
            string html = site.Get("/");
            Assert.Equal(System.Net.HttpStatusCode.OK, site.Status);
            Assert.Contains("idSlider", html);
            // The newest entry of category 2 with model 1, by CntId, must be on the page.
            string title = (string)Db.Scalar("SELECT [Title] FROM [Symevik_Content] WHERE [CategoryId]=2 AND [ModelId]=1 ORDER BY [CntId] DESC LIMIT 1");
            Assert.Contains(title, html);
        }

        [Fact]
        public void SideLoginBoxLoadsTheLoginStatusAndLogsInThroughCheckLogin()
        {
            string html = new Site().Get("/");
            Assert.Contains("id=\"sideLogin\"", html);
            Assert.Contains("\"/tools/login_status.aspx", html);
            Assert.Contains("function CheckLogin()", html);
            Assert.Contains("x.open(\"POST\", \"/tools/check_login.aspx\"", html);
            Assert.Contains("function doClick(e)", html);
        }

        [Fact]
        public void OrderSearchChecksTheVerifyCode()
        {
            Site site = new Site();
            site.Get("/");
            string code = site.VerifyCode();
            // Two order numbers on separate lines, sent with a wrong code, must be refused.
            site.PostBack("/", new Dictionary<string, string> { { site.NameOf("ordernotb"), "A1\r\nB2" }, { site.NameOf("codetb"), "WRONG" }, { site.NameOf("searchbtn"), "search" } });
            Assert.Contains("验证码错误", site.Html);
            site.PostBack("/", new Dictionary<string, string> { { site.NameOf("ordernotb"), "A1\r\nB2" }, { site.NameOf("codetb"), code }, { site.NameOf("searchbtn"), "search" } });
            Assert.Contains("check_delivery.aspx", site.Location.ToString());
            // The lines are joined with | in the no parameter, so "A1\r\nB2" becomes no=A1|B2.
            Assert.Contains("no=A1|B2", System.Uri.UnescapeDataString(site.Location.Query));
        }

        [Fact]
        public void VerifyCodeImageHoldsTheSessionCode()
        {
            Site site = new Site();
            byte[] png = site.GetBytes("/include/VerifyCode.aspx");
            // The first four bytes must be the PNG file signature.
            Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47 }, new[] { png[0], png[1], png[2], png[3] });
            // The code is not sent to the browser as a cookie named code.
            Assert.Null(site.Cookies.GetCookies(new System.Uri(Site.Root))["code"]);
            string code = (string)site.Session("VerifyCode");
            // The check page answers 1 for the code in lowercase, so its comparison ignores case,
            // and -1 once an extra character is put in front.
            Assert.Equal("1", site.Get("/tools/check_code.aspx?code=" + code.ToLower()));
            Assert.Equal("-1", site.Get("/tools/check_code.aspx?code=X" + code));
        }
    }
}
