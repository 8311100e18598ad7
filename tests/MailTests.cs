/*
 * Drives the forgotten-password page, the reset link and the admin test-mail tool through Site,
 * then checks what actually went out by reading the SMTP sink's log. MailTo polls .data/mail.log,
 * splits it into messages and takes the newest one addressed to the given recipient. It hands that
 * message to Body, which rebuilds the header and body from the sink's bytes-literal lines and
 * base64-decodes the body when the header asks for it. Each test asks NewUser for its own user and
 * matches mail by that user's address. Database state is checked with Db.Scalar, mainly through
 * AuthFlag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Symevik.Tests
{
    /// <summary>Forgotten password, password reset and the tool that sends a test mail, read back from the SMTP sink.</summary>
    public class MailTests
    {
        /// <summary>
        /// The body (decoded) of the last mail to the address that the SMTP sink printed to .data/mail.log, or null when
        /// none arrives within a few seconds. The sink prints each line of a message as a Python bytes literal.
        /// </summary>
        public static string MailTo(string address)
        {
            // The file is reopened on every attempt, so mail that lands between attempts is still
            // seen.
            string log = Path.Combine(Site.RepoRoot, ".data/mail.log");
            // 20 attempts with a 250 ms sleep after each miss means the method gives up after
            // about five seconds and returns null.
            for (int attempt = 0; attempt < 20; attempt++)
            {
                string text;
                // FileShare.ReadWrite lets the log be opened even while another process has it
                // open for writing.
                using (FileStream fs = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (StreamReader reader = new StreamReader(fs))
                {
                    text = reader.ReadToEnd();
                }
                // Each piece after a banner is one message. The text before the first banner never
                // contains a To literal, so it never matches.
                string[] messages = text.Split(new[] { "---------- MESSAGE FOLLOWS ----------" }, StringSplitOptions.None);
                // Walking from the end returns the most recent mail to the address, so older mail
                // to the same address from earlier runs does not win.
                for (int i = messages.Length - 1; i >= 0; i--)
                {
                    if (messages[i].Contains("b'To: " + address + "'"))
                    {
                        return Body(messages[i]);
                    }
                }
                Thread.Sleep(250);
            }
            return null;
        }

        /// <summary>
        /// Keeps only lines that are whole bytes literals and takes the text between the quotes
        /// without unescaping it. The first empty literal splits header from body, as in a mail
        /// message. A message with no empty literal makes IndexOf return -1, and GetRange then
        /// throws.
        /// </summary>
        private static string Body(string message)
        {
            List<string> lines = new List<string>();
            foreach (string raw in message.Split('\n'))
            {
                // The backreference \1 makes the closing quote match the opening one, whether that
                // is ' or ". Banner lines and other sink output are not literals and are dropped.
                Match m = Regex.Match(raw.Trim(), "^b(['\"])(.*)\\1$");
                if (m.Success)
                {
                    lines.Add(m.Groups[2].Value);
                }
            }
            int blank = lines.IndexOf(string.Empty);
            string head = string.Join("\n", lines.GetRange(0, blank));
            // Base64 lines are wrapped only for length, so they are concatenated with nothing
            // between them before decoding. Plain bodies keep their line breaks.
            string body = string.Join(head.Contains("base64") ? string.Empty : "\n", lines.GetRange(blank + 1, lines.Count - blank - 1));
            return head.Contains("base64") ? Encoding.UTF8.GetString(Convert.FromBase64String(body)) : body;
        }

        /// <summary>
        /// Returns the flag as text so tests can compare it with "0" or "2". Convert.ToString turns
        /// a null result into an empty string.
        /// </summary>
        private static string AuthFlag(string name)
        {
            return Convert.ToString(Db.Scalar("SELECT f.[AuthFlag] FROM [Symevik_UserFields] f JOIN [Symevik_User] u ON u.[UserId]=f.[UserId] WHERE u.[UserName]=@p0", name));
        }

        /// <summary>
        /// Fetches the page with GET before posting back, as every postback in these tests does.
        /// codetb gets site.VerifyCode(), and nextbtn.x/.y stand in for a click on the image
        /// button.
        /// </summary>
        private static void Retrieve(Site site, string typed)
        {
            site.Get("/retrievepassword.aspx");
            site.PostBack("/retrievepassword.aspx", new Dictionary<string, string> {
                { "emailtb", typed }, { "codetb", site.VerifyCode() }, { "nextbtn.x", "1" }, { "nextbtn.y", "1" } });
        }

        /// <summary>Asks for the reset mail of a new user and returns the link it carries.</summary>
        private static string ResetLink(string name)
        {
            Retrieve(new Site(), name + "@example.com");
            string mail = MailTo(name + "@example.com");
            Assert.NotNull(mail);
            // Keeps only the path after Site.Root, such as /resetpassword.aspx?d=3fa0, so any Site
            // can request it. The result is an empty string when no such href is in the mail.
            return Regex.Match(mail, "href=\"" + Regex.Escape(Site.Root) + "(/resetpassword\\.aspx\\?d=[0-9a-f]+)\"").Groups[1].Value;
        }

        [Fact]
        public void RetrievePasswordMailsTheResetLink()
        {
            // The user is made from a throwaway Site, and the request comes from a new Site that
            // is not logged in.
            string name = new Site().NewUser("rp");
            Site site = new Site();
            Retrieve(site, name + "@example.com");
            Assert.Contains("重置申请提交成功", site.Html);
            string mail = MailTo(name + "@example.com");
            Assert.Contains(name, mail);
            // The link in the mail must carry the Authstr stored for this user. AuthFlag 2 then
            // marks the pending reset.
            string authstr = (string)Db.Scalar("SELECT f.[Authstr] FROM [Symevik_UserFields] f JOIN [Symevik_User] u ON u.[UserId]=f.[UserId] WHERE u.[UserName]=@p0", name);
            Assert.Contains(Site.Root + "/resetpassword.aspx?d=" + authstr, mail);
            Assert.Equal("2", AuthFlag(name));
        }

        [Fact]
        public void RetrievePasswordRefusesUnknownUserAndWrongEmail()
        {
            string name = new Site().NewUser("rq");
            Site site = new Site();
            // An address that no user has, and the bare user name (not an address), are each
            // refused with their own message before anything is sent.
            Retrieve(site, "no" + name + "@example.com");
            Assert.Contains("该用户不存在", site.Html);
            Retrieve(site, name);
            Assert.Contains("邮箱不正确", site.Html);
            // The right address with a wrong verification code is refused as well.
            site.Get("/retrievepassword.aspx");
            site.PostBack("/retrievepassword.aspx", new Dictionary<string, string> {
                { "emailtb", name + "@example.com" }, { "codetb", "WRONG" }, { "nextbtn.x", "1" }, { "nextbtn.y", "1" } });
            Assert.Contains("验证码错误", site.Html);
            // None of the three refusals touches the flag. MailTo waits its full five seconds here
            // before returning null.
            Assert.Equal("0", AuthFlag(name));
            Assert.Null(MailTo("no" + name + "@example.com"));
        }

        [Fact]
        public void ResetLinkSetsANewPasswordOnce()
        {
            string name = new Site().NewUser("rr");
            string link = ResetLink(name);
            Site site = new Site();
            // The new password must be posted twice and agree in both fields, together with a
            // verification code.
            site.Get(link);
            site.PostBack(link, new Dictionary<string, string> {
                { "passwordtb", "fresh99" }, { "confirmpwdtb", "fresh99" }, { "codetb", site.VerifyCode() }, { "nextbtn.x", "1" }, { "nextbtn.y", "1" } });
            Assert.Contains("您的密码已成功修改", site.Html);
            Site user = new Site();
            // A fresh session logging in with the new password proves it was stored.
            user.LoginUser(name, "fresh99");
            Assert.Contains(name, user.Get("/tools/login_status.aspx"));
            // Opening the used link again is redirected off the reset page, and the flag has gone
            // back to 0, so the link works only once.
            site.Get(link);
            Assert.DoesNotContain("resetpassword", site.Location.ToString());
            Assert.Equal("0", AuthFlag(name));
        }

        [Fact]
        public void ResetRefusesAWrongAuthStringAndOneNotFromTheResetMail()
        {
            Site site = new Site();
            // An auth string that belongs to no user is redirected away at once.
            site.Get("/resetpassword.aspx?d=0123456789abcdef");
            Assert.DoesNotContain("resetpassword", site.Location.ToString());
            // A user's sign-up auth string finds the user, but only a reset request (AuthFlag 2) lets it set a password.
            string name = new Site().NewUser("rs");
            string authstr = (string)Db.Scalar("SELECT f.[Authstr] FROM [Symevik_UserFields] f JOIN [Symevik_User] u ON u.[UserId]=f.[UserId] WHERE u.[UserName]=@p0", name);
            string link = "/resetpassword.aspx?d=" + authstr;
            site.Get(link);
            site.PostBack(link, new Dictionary<string, string> {
                { "passwordtb", "fresh99" }, { "confirmpwdtb", "fresh99" }, { "codetb", site.VerifyCode() }, { "nextbtn.x", "1" }, { "nextbtn.y", "1" } });
            Assert.Contains("验证状态不正确", site.Html);
            Site user = new Site();
            // Logging in with the user's unchanged credentials still works, so the refused post
            // changed nothing.
            user.LoginUser(name);
            Assert.Contains(name, user.Get("/tools/login_status.aspx"));
        }

        [Fact]
        public void SendMailToolSendsTheTestMail()
        {
            // A random recipient lets MailTo find only this test's mail.
            string to = "smtp" + Guid.NewGuid().ToString("N").Substring(0, 10) + "@example.com";
            Site site = new Site();
            site.LoginAdmin();
            Assert.Equal("发送成功！", site.Get("/tools/send_mail.aspx?host=127.0.0.1&from=admin@symevik.local&name=&pwd=&port=2525&check=0&mailto=" + to));
            Assert.Contains("SMTP", MailTo(to));
            Assert.Equal("发送失败，请检查设置是否正确！", site.Get("/tools/send_mail.aspx?host=127.0.0.1:1&from=admin@symevik.local&check=0&mailto=x" + to));
        }
    }
}
