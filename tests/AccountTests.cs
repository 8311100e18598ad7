/*
 * Drives registration, login and logout of the running site over HTTP, then checks the results in
 * the returned pages and directly in the database through Db.Scalar. Most tests create their user
 * through a second Site instance, so the Site under test starts with its own cookies and no login.
 */
using System.Collections.Generic;
using Xunit;

namespace Symevik.Tests
{
    public class AccountTests
    {
        [Fact]
        public void RegisterStoresTheUserWithAccountAndPoints()
        {
            Site site = new Site();
            string name = site.NewUser();
            object uid = Db.Scalar("SELECT [UserId] FROM [Symevik_User] WHERE [UserName]=@p0", name);
            Assert.NotNull(uid);
            Assert.Equal(name + "@example.com", Db.Scalar("SELECT [Email] FROM [Symevik_User] WHERE [UserId]=@p0", uid));
            // Registration points are kept in the account detail row, and the user's PayPoints
            // must start equal to them.
            int regPoints = System.Convert.ToInt32(Db.Scalar("SELECT [RegPoints] FROM [Symevik_AcountDetail] WHERE [UserId]=@p0", uid));
            Assert.True(regPoints > 0);
            Assert.Equal(regPoints, System.Convert.ToInt32(Db.Scalar("SELECT [PayPoints] FROM [Symevik_User] WHERE [UserId]=@p0", uid)));
        }

        [Fact]
        public void RegisterRefusesTakenNameTakenMailAndWrongCode()
        {
            Site site = new Site();
            string name = new Site().NewUser();
            site.Get("/register.aspx");
            string code = site.VerifyCode();
            // Both the mail, already taken by NewUser, and the check code are wrong, and one
            // response must report both errors. regBtn.x and regBtn.y are the coordinates an image
            // button posts when it is clicked.
            site.PostBack("/register.aspx", new Dictionary<string, string> {
                { "emailtb", name + "@example.com" }, { "userNametb", name }, { "passwordtb", "secret1" },
                { "confirm_passwordtb", "secret1" }, { "check_codetb", "WRONG" }, { "regBtn.x", "1" }, { "regBtn.y", "1" } });
            Assert.Contains("邮箱格式不正确或已被注册", site.Html);
            Assert.Contains("验证码不正确", site.Html);
            // With a new mail and a freshly read check code, only the taken user name is left to
            // be refused.
            site.PostBack("/register.aspx", new Dictionary<string, string> {
                { "emailtb", "x" + name + "@example.com" }, { "userNametb", name }, { "passwordtb", "secret1" },
                { "confirm_passwordtb", "secret1" }, { "check_codetb", site.VerifyCode() }, { "regBtn.x", "1" }, { "regBtn.y", "1" } });
            Assert.Contains("该用户名已经被注册", site.Html);
            // A single row with this name shows that neither refused post added a user.
            Assert.Equal(1L, System.Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM [Symevik_User] WHERE [UserName]=@p0", name)));
        }

        [Fact]
        public void LoginAndLogout()
        {
            Site site = new Site();
            string name = new Site().NewUser();
            site.LoginUser(name);
            Assert.Contains(name, site.Get("/tools/login_status.aspx"));
            site.Get("/logout.aspx");
            Assert.DoesNotContain(name, site.Get("/tools/login_status.aspx"));
        }

        [Fact]
        public void WrongPasswordIsRefusedAndThreeFailuresAskForTheCheckCode()
        {
            Site site = new Site();
            string name = new Site().NewUser();
            site.LoginUser(name, "bad");
            Assert.Contains("登录密码错误", site.Html);
            Assert.DoesNotContain("check_codetb", site.Html);
            site.LoginUser(name, "bad");
            site.LoginUser(name, "bad");
            // After three failures the login page asks for the check code, and the right password
            // must still log in.
            Assert.Contains("check_codetb", site.Get("/login.aspx"));
            site.LoginUser(name);
            Assert.Contains(name, site.Get("/tools/login_status.aspx"));
        }

        [Fact]
        public void AjaxChecksAndLogin()
        {
            Site site = new Site();
            string name = new Site().NewUser();
            // The checks answer in opposite senses: check_email gives 1 for a taken mail, while
            // CheckUser gives false for a taken name.
            Assert.Equal("1", site.Get("/tools/check_email.aspx?email=" + name + "@example.com"));
            Assert.Equal("0", site.Get("/tools/check_email.aspx?email=no" + name + "@example.com"));
            Assert.Equal("false", site.Get("/include/CheckUser.aspx?usr=" + name));
            Assert.Equal("true", site.Get("/include/CheckUser.aspx?usr=no" + name));
            Assert.Equal("0", site.Get("/tools/check_login.aspx?username=" + name + "&password=bad&remember=false"));
            // This endpoint answers 1 and logs this site's session in, as the status check after
            // it shows.
            Assert.Equal("1", site.Get("/include/check_login.aspx?name=" + name + "&pwd=secret1"));
            Assert.Contains(name, site.Get("/tools/login_status.aspx"));
            Assert.Equal("1", site.Get("/include/logout.aspx"));
            Assert.DoesNotContain(name, site.Get("/tools/login_status.aspx"));
        }

        [Fact]
        public void AccountNotActivatedIsRefused()
        {
            Site site = new Site();
            string name = new Site().NewUser();
            // AuthFlag 1 leaves the account unactivated, so both the login page and check_login,
            // which answers -4, refuse it.
            Db.Scalar("UPDATE [Symevik_UserFields] SET [AuthFlag]=1 WHERE [UserId]=(SELECT [UserId] FROM [Symevik_User] WHERE [UserName]=@p0)", name);
            site.LoginUser(name);
            Assert.Contains("您的帐号尚未激活", site.Html);
            Assert.Equal("-4", site.Get("/tools/check_login.aspx?username=" + name + "&password=secret1&remember=true"));
        }
    }
}
