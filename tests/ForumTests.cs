using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Discuz.Toolkit;
using Xunit;

namespace Symevik.Tests
{
    /// <summary>
    /// The site's forum client (Discuz.Toolkit) against the forum stand-in (stubs/ForumServer, /forum on the started
    /// site), called directly so the shared config/integrate.config stays switched off.
    /// </summary>
    public class ForumTests
    {
        private const string ForumUrl = Site.Root + "/forum";

        private static string Setting(string key)
        {
            XDocument config = XDocument.Load(Path.Combine(Site.RepoRoot, "src/Web.config"));
            return config.Descendants("add").First(a => (string)a.Attribute("key") == key).Attribute("value").Value;
        }

        [Fact]
        public void ClientRegistersLogsInAndOutOnTheForumStandIn()
        {
            DiscuzSession forum = new DiscuzSession(Setting("ForumStandInApiKey"), Setting("ForumStandInSecret"), ForumUrl);
            string name = "fu" + Guid.NewGuid().ToString("N").Substring(0, 10);
            Assert.Equal(0, forum.GetUserID(name));
            int uid = forum.Register(name, "secret1", name + "@example.com", false);
            Assert.True(uid > 0);
            Assert.Equal(uid, forum.GetUserID(name));
            Assert.Throws<DiscuzException>(() => forum.Register(name, "other", "", false));
            Assert.Throws<DiscuzException>(() => forum.Login(uid, "wrong", false, 10, ""));

            forum.Login(uid, "secret1", false, 10, "");
            string key = forum.session_info.SessionKey;
            Assert.Equal(name, forum.session_info.UserName);
            Assert.Contains(key, File.ReadAllText(Path.Combine(Site.RepoRoot, "src/App_Data/forum.xml")));
            forum.Logout("");
            Assert.Null(forum.session_info);
            Assert.DoesNotContain(key, File.ReadAllText(Path.Combine(Site.RepoRoot, "src/App_Data/forum.xml")));

            DiscuzException refused = Assert.Throws<DiscuzException>(() => new DiscuzSession(Setting("ForumStandInApiKey"), "bad", ForumUrl).GetUserID(name));
            Assert.Equal(104, refused.ErrorCode);
        }
    }
}
