/*
 * Drives the member area of the running site over HTTP and checks each result twice: in the
 * returned HTML and in the database rows read through Db. Most tests start from SignedIn, which
 * registers a fresh, randomly named user on its own Site, so no test sees another test's rows. A
 * test then fetches a page with Get and submits it with PostBack, using field names that NameOf
 * finds in the page just fetched. Upload and PostMultipart send file posts, which Site's
 * URL-encoded PostBack cannot send. PostBack rebuilds a form only from input tags, so the tests
 * re-send every dropdown value on each postback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Symevik.Tests
{
    /// <summary>The user centre: dashboard, profile, password, avatar, addresses, messages, invitations.</summary>
    public class UserCentreTests
    {
        /// <summary>A 1x1 PNG.</summary>
        private static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==");

        /// <summary>
        /// Returns the id as Db returns it: boxed, or null when no user has that name. Callers pass
        /// it straight back as a query parameter or convert it with Convert.ToInt64.
        /// </summary>
        private static object UserId(string name)
        {
            return Db.Scalar("SELECT [UserId] FROM [Symevik_User] WHERE [UserName]=@p0", name);
        }

        /// <summary>A signed-in new user (NewUser leaves the session signed in).</summary>
        private static Site SignedIn(string prefix, out string name)
        {
            Site site = new Site();
            name = site.NewUser(prefix);
            return site;
        }

        /// <summary>Posts the last page's form back as multipart/form-data with one file, as a browser's upload does.</summary>
        private static string Upload(Site site, string path, string fileField, string fileName, byte[] data, IDictionary<string, string> values)
        {
            MultipartFormDataContent content = new MultipartFormDataContent();
            Dictionary<string, string> form = new Dictionary<string, string>();
            // Only inputs with an explicit hidden or text type are kept. Inputs with no type,
            // checked boxes and selects are dropped, so the caller must supply them in values.
            foreach (Match m in Regex.Matches(site.Html, "<input[^>]*type=\"(?:hidden|text)\"[^>]*>", RegexOptions.IgnoreCase))
            {
                Match name = Regex.Match(m.Value, "name=\"([^\"]*)\"");
                Match value = Regex.Match(m.Value, "value=\"([^\"]*)\"");
                if (name.Success)
                {
                    form[name.Groups[1].Value] = value.Success ? HttpUtility.HtmlDecode(value.Groups[1].Value) : string.Empty;
                }
            }
            // The caller's values are applied after the page's fields and replace them, which is
            // how the clicked button and changed fields get in.
            foreach (KeyValuePair<string, string> kv in values)
            {
                form[kv.Key] = kv.Value;
            }
            foreach (KeyValuePair<string, string> kv in form)
            {
                content.Add(new StringContent(kv.Value), kv.Key);
            }
            // The file part is added last and carries a file name, so the server sees it as an
            // uploaded file and not as a plain field.
            content.Add(new ByteArrayContent(data), fileField, fileName);
            // The answer is stored in site.Html so the test can assert on it or call NameOf next.
            // Status and Location are not updated on this path.
            site.Html = PostMultipart(site, path, content);
            return site.Html;
        }

        /// <summary>Posts multipart form data with the site's cookies and returns the answer.</summary>
        private static string PostMultipart(Site site, string path, MultipartFormDataContent content)
        {
            // This client shares the Site's CookieContainer, so the session and login cookies are
            // sent and any cookie the response sets lands in site.Cookies. A new client is made
            // and disposed for each post.
            using (HttpClient http = new HttpClient(new HttpClientHandler { CookieContainer = site.Cookies }))
            {
                return http.PostAsync(Site.Root + path, content).Result.Content.ReadAsStringAsync().Result;
            }
        }

        [Fact]
        public void VisitorsAreSentToTheLoginPage()
        {
            Site site = new Site();
            site.Get("/usercenter/myProfile.aspx");
            // Location is the URI of the last request after automatic redirects, so it shows where
            // the anonymous visitor ended up, including the url= return query.
            Assert.Contains("/login.aspx?url=", site.Location.ToString());
            // The folder root is checked as well as a named page.
            site.Get("/usercenter/");
            Assert.Contains("/login.aspx?url=", site.Location.ToString());
        }

        [Fact]
        public void DashboardShowsStorageNumberBalancePointsWarehousesAndBulletins()
        {
            string name;
            Site site = SignedIn("dc", out name);
            // The balance is written before the page is fetched so the page renders it; 12.5 must
            // appear with two decimals, as 12.50.
            Db.Scalar("UPDATE [Symevik_User] SET [UserMoney]=12.5 WHERE [UserName]=@p0", name);
            string html = site.Get("/usercenter/");
            string storageNo = (string)Db.Scalar("SELECT [StorageNo] FROM [Symevik_User] WHERE [UserName]=@p0", name);
            Assert.Contains("<span id=\"storageNo\">" + storageNo + "</span>", html);
            Assert.Contains("<span id=\"userMoney\">12.50</span>", html);
            Assert.Contains("<span id=\"payPoints\">" + Db.Scalar("SELECT [PayPoints] FROM [Symevik_User] WHERE [UserName]=@p0", name) + "</span>", html);
            Assert.Contains((string)Db.Scalar("SELECT [Address] FROM [Symevik_Warehouse] WHERE [HouseId]=1"), html);
            // The bulletin expected is the title of the highest CntId in category 3. It must
            // appear on both the dashboard and the bulletin list.
            string bulletin = (string)Db.Scalar("SELECT [Title] FROM [Symevik_Content] WHERE [CategoryId]=3 ORDER BY [CntId] DESC LIMIT 1");
            Assert.Contains(bulletin, html);
            Assert.Contains(bulletin, site.Get("/usercenter/bulletin.aspx"));
        }

        private static void PickArea(Site site, string path)
        {
            string country = site.NameOf("countrydpl");
            // Naming the country dropdown in __EVENTTARGET makes the server handle the post as
            // that list's change, which fills the province list.
            site.PostBack(path, new Dictionary<string, string> { { "__EVENTTARGET", country }, { country, "2" } });
            string province = site.NameOf("provincedpl");
            // The country value is sent again because PostBack copies only input tags, so the
            // select chosen in the previous post would otherwise be missing.
            site.PostBack(path, new Dictionary<string, string> { { "__EVENTTARGET", province }, { site.NameOf("countrydpl"), "2" }, { province, "6" } });
            // The city list now holds the option the later posts select as 9, which the profile
            // test shows is rendered with this text.
            Assert.Contains(">北京市</option>", site.Html);
        }

        [Fact]
        public void ProfileSavesFieldsAreaAndQuestion()
        {
            string name;
            Site site = SignedIn("pf", out name);
            const string path = "/usercenter/myProfile.aspx";
            site.Get(path);
            PickArea(site, path);
            // __EVENTTARGET is blanked so the post counts as the changebtn click and not as
            // another dropdown change. The button is named explicitly because PostBack skips
            // submit inputs.
            site.PostBack(path, new Dictionary<string, string> {
                { "__EVENTTARGET", "" }, { site.NameOf("countrydpl"), "2" }, { site.NameOf("provincedpl"), "6" }, { site.NameOf("citydpl"), "9" },
                { site.NameOf("nametb"), "San" }, { site.NameOf("lastnametb"), "Zhang" }, { site.NameOf("mobiletb"), "13900001111" },
                { site.NameOf("addresstb1"), "Chang'an Ave 1" }, { site.NameOf("asktb"), "pet?" }, { site.NameOf("ansowertb"), "cat" },
                { site.NameOf("changebtn"), "save" } });
            Assert.Contains("个人信息已成功更新", site.Html);
            object uid = UserId(name);
            // The fields are split across two tables: the name, mobile and question in
            // Symevik_User, the area ids and address in Symevik_UserFields.
            Assert.Equal("San|Zhang|13900001111|pet?", Db.Scalar("SELECT CONCAT([FirstName],'|',[LastName],'|',[Mobile],'|',[Ask]) FROM [Symevik_User] WHERE [UserId]=@p0", uid));
            Assert.Equal("2|6|9|Chang'an Ave 1", Db.Scalar("SELECT CONCAT([Country],'|',[Province],'|',[City],'|',[Address1]) FROM [Symevik_UserFields] WHERE [UserId]=@p0", uid));
            // Saving a profile with an area also leaves exactly one shipping address row for the
            // user, carrying the city's name.
            Assert.Equal(1L, Db.Count("SELECT COUNT(*) FROM [Symevik_ShippingAddress] WHERE [UserId]=@p0 AND [CityName]='北京市'", uid));
            string html = site.Get(path);
            Assert.Contains("value=\"San\"", html);
            Assert.Contains("<option selected=\"selected\" value=\"9\">北京市</option>", html);
            // The mobile number is shown masked, keeping the first three and the last four digits
            // of 13900001111.
            Assert.Contains("139****1111", html);
        }

        [Fact]
        public void ProfileRefusesAnEmptyRequiredField()
        {
            string name;
            Site site = SignedIn("pg", out name);
            site.Get("/usercenter/myProfile.aspx");
            site.PostBack("/usercenter/myProfile.aspx", new Dictionary<string, string> {
                { site.NameOf("nametb"), "" }, { site.NameOf("lastnametb"), "Li" }, { site.NameOf("mobiletb"), "13900002222" },
                { site.NameOf("asktb"), "q" }, { site.NameOf("ansowertb"), "a" }, { site.NameOf("changebtn"), "save" } });
            Assert.Contains("此项不能为空", site.Html);
            // LastName is still empty although the post carried "Li", so a refused save writes
            // none of the fields.
            Assert.Equal("", Db.Scalar("SELECT [LastName] FROM [Symevik_User] WHERE [UserName]=@p0", name));
        }

        private static void ChangePassword(Site site, string old, string fresh, string confirm)
        {
            // The page is fetched before every attempt, so each post carries the hidden state of a
            // freshly loaded form.
            site.Get("/usercenter/changePwd.aspx");
            site.PostBack("/usercenter/changePwd.aspx", new Dictionary<string, string> {
                { site.NameOf("oldpwdtb"), old }, { site.NameOf("newpwdtb"), fresh }, { site.NameOf("confirmpwdtb"), confirm }, { site.NameOf("changebtn"), "change" } });
        }

        [Fact]
        public void ChangedPasswordLogsIn()
        {
            string name;
            Site site = SignedIn("cp", out name);
            ChangePassword(site, "secret1", "other22", "other22");
            Assert.Contains("密码已成功修改", site.Html);
            // A separate Site starts with no cookies, so the login succeeds on the new password
            // alone, not on the existing session.
            Site again = new Site();
            again.LoginUser(name, "other22");
            Assert.Contains(name, again.Get("/tools/login_status.aspx"));
        }

        [Fact]
        public void ChangePasswordChecksTheOldOneAndTheConfirmation()
        {
            string name;
            Site site = SignedIn("cq", out name);
            // The stored value is captured before both refused attempts and compared after them,
            // proving neither attempt wrote a password.
            string stored = (string)Db.Scalar("SELECT [Password] FROM [Symevik_User] WHERE [UserName]=@p0", name);
            ChangePassword(site, "wrong1", "other22", "other22");
            Assert.Contains("您的密码不正确", site.Html);
            ChangePassword(site, "secret1", "other22", "other33");
            Assert.Contains("两次输入的密码不一致", site.Html);
            Assert.Equal(stored, Db.Scalar("SELECT [Password] FROM [Symevik_User] WHERE [UserName]=@p0", name));
        }

        [Fact]
        public void AvatarUploadLandsUnderUpfilesAndBooksItsPoints()
        {
            string name;
            Site site = SignedIn("av", out name);
            object uid = UserId(name);
            site.Get("/usercenter/upload_avatar.aspx");
            // The NameOf calls run against the upload page before Upload replaces site.Html with
            // the answer.
            Upload(site, "/usercenter/upload_avatar.aspx", site.NameOf("upImage"), "me.png", Png, new Dictionary<string, string> { { site.NameOf("upbtn"), "up" } });
            string avatar = (string)Db.Scalar("SELECT [Avatar] FROM [Symevik_UserFields] WHERE [UserId]=@p0", uid);
            Assert.StartsWith("/upfiles/avatar/avatar!", avatar);
            // The stored avatar path is site-relative, so it is resolved under the repository's
            // src folder.
            Assert.True(File.Exists(Path.Combine(Site.RepoRoot, "src" + avatar)));
            Assert.Contains("src=\"" + avatar + "\"", site.Get("/usercenter/upload_avatar.aspx"));
            // Count only converts the scalar to long, so this compares the UpPoints column value
            // itself with 50.
            Assert.Equal(50L, Db.Count("SELECT [UpPoints] FROM [Symevik_AcountDetail] WHERE [UserId]=@p0", uid));
            Assert.Equal(1L, Db.Count("SELECT COUNT(*) FROM [Symevik_AcountLog] WHERE [UserId]=@p0 AND [ActionCode]='UPAVATAR'", uid));
        }

        [Fact]
        public void AvatarRefusesANonImage()
        {
            string name;
            Site site = SignedIn("aw", out name);
            site.Get("/usercenter/upload_avatar.aspx");
            Upload(site, "/usercenter/upload_avatar.aspx", site.NameOf("upImage"), "notes.txt", new byte[] { 104, 105 }, new Dictionary<string, string> { { site.NameOf("upbtn"), "up" } });
            Assert.Contains("只能上传jpg、gif、png、bmp格式的图片", site.Html);
            object uid = UserId(name);
            // The Avatar column stays empty and no UPAVATAR log row exists, so a refused upload
            // saves nothing and books no points.
            Assert.Equal("", Db.Scalar("SELECT [Avatar] FROM [Symevik_UserFields] WHERE [UserId]=@p0", uid));
            Assert.Equal(0L, Db.Count("SELECT COUNT(*) FROM [Symevik_AcountLog] WHERE [UserId]=@p0 AND [ActionCode]='UPAVATAR'", uid));
        }

        [Fact]
        public void UploadHandlerSavesTheFileInTheFolder()
        {
            // The Site has no session and no login, so the handler is reached anonymously.
            Site site = new Site();
            MultipartFormDataContent content = new MultipartFormDataContent();
            content.Add(new StringContent("/upfiles/avatar/"), "folder");
            content.Add(new ByteArrayContent(Png), "Filedata", "pic.png");
            // The handler's answer body is just "1" on success and "0" on refusal.
            Assert.Equal("1", PostMultipart(site, "/include/UploadHandler.ashx", content));
            // The handler reports the saved file's name in the lastimg cookie, URL-encoded. The
            // cookie reaches site.Cookies through PostMultipart's shared container.
            string saved = HttpUtility.UrlDecode(site.Cookies.GetCookies(new Uri(Site.Root))["lastimg"].Value);
            Assert.True(File.Exists(Path.Combine(Site.RepoRoot, "src/upfiles/avatar/" + saved)));
            Assert.Contains("'width':1", HttpUtility.UrlDecode(site.Cookies.GetCookies(new Uri(Site.Root))["imgJson"].Value));

            // A folder outside upfiles is refused.
            content = new MultipartFormDataContent();
            content.Add(new StringContent("/upfiles/../bin/"), "folder");
            content.Add(new ByteArrayContent(Png), "Filedata", "pic.png");
            Assert.Equal("0", PostMultipart(site, "/include/UploadHandler.ashx", content));
        }

        [Fact]
        public void AddressIsAddedEditedAndDeletedWithItsArea()
        {
            string name;
            Site site = SignedIn("ad", out name);
            object uid = UserId(name);
            const string path = "/usercenter/edit_address.aspx";
            site.Get(path);
            PickArea(site, path);
            site.PostBack(path, new Dictionary<string, string> {
                { "__EVENTTARGET", "" }, { site.NameOf("countrydpl"), "2" }, { site.NameOf("provincedpl"), "6" }, { site.NameOf("citydpl"), "9" },
                { site.NameOf("addressNametb"), "Home" }, { site.NameOf("shiptotb"), "Li Si" }, { site.NameOf("mobiletb"), "13800000000" },
                { site.NameOf("addresstb"), "Road 1" }, { site.NameOf("zipcodetb"), "100000" }, { site.NameOf("addbtn"), "add" } });
            // The new user owns only this address, so the scalar picks out the row just added.
            object id = Db.Scalar("SELECT [ShippingId] FROM [Symevik_ShippingAddress] WHERE [UserId]=@p0", uid);
            // The posted ids 2, 6 and 9 are stored together with their area names.
            Assert.Equal("中国|北京|北京市|Road 1", Db.Scalar("SELECT CONCAT([CountryName],'|',[ProvinceName],'|',[CityName],'|',[Address]) FROM [Symevik_ShippingAddress] WHERE [ShippingId]=@p0", id));
            Assert.Contains("Road 1", site.Get("/usercenter/myAddress.aspx"));

            string edit = path + "?id=" + id;
            site.Get(edit);
            Assert.Contains("value=\"Road 1\"", site.Html);
            // Only the address and the dropdowns are given. The other text boxes are carried over
            // by PostBack from the values the edit page filled in.
            site.PostBack(edit, new Dictionary<string, string> {
                { site.NameOf("countrydpl"), "2" }, { site.NameOf("provincedpl"), "6" }, { site.NameOf("citydpl"), "9" },
                { site.NameOf("addresstb"), "Road 2" }, { site.NameOf("addbtn"), "update" } });
            Assert.Equal("Road 2", Db.Scalar("SELECT [Address] FROM [Symevik_ShippingAddress] WHERE [ShippingId]=@p0", id));

            site.Get("/usercenter/myAddress.aspx");
            // idstb carries the ids of the addresses to delete.
            site.PostBack("/usercenter/myAddress.aspx", new Dictionary<string, string> { { site.NameOf("idstb"), id.ToString() }, { site.NameOf("delbtn"), "delete" } });
            Assert.Equal(0L, Db.Count("SELECT COUNT(*) FROM [Symevik_ShippingAddress] WHERE [UserId]=@p0", uid));
        }

        [Fact]
        public void AnotherUsersAddressCanBeNeitherOpenedNorChangedNorDeleted()
        {
            // The owner registers on a throwaway Site; only its id and address row are used
            // afterwards.
            string owner = new Site().NewUser("ao");
            object ownerId = UserId(owner);
            // The row is inserted directly with only its owner, name and address, bypassing the
            // site's forms.
            Db.Scalar("INSERT INTO [Symevik_ShippingAddress] ([UserId],[AddressName],[Address]) VALUES (@p0,'Mine','Road 9')", ownerId);
            object id = Db.Scalar("SELECT [ShippingId] FROM [Symevik_ShippingAddress] WHERE [UserId]=@p0", ownerId);
            string name;
            Site site = SignedIn("ap", out name);

            site.Get("/usercenter/edit_address.aspx?id=" + id);
            Assert.DoesNotContain("Road 9", site.Html);
            // Opening another user's address sends the visitor back to the address list without
            // rendering it.
            Assert.Contains("myAddress.aspx", site.Location.ToString());

            // The blank add form supplies valid page state and field names; the post then targets
            // the other user's id.
            site.Get("/usercenter/edit_address.aspx");
            site.PostBack("/usercenter/edit_address.aspx?id=" + id, new Dictionary<string, string> {
                { site.NameOf("countrydpl"), "2" }, { site.NameOf("addressNametb"), "Taken" }, { site.NameOf("shiptotb"), "X" },
                { site.NameOf("mobiletb"), "1" }, { site.NameOf("addresstb"), "Road 0" }, { site.NameOf("zipcodetb"), "1" }, { site.NameOf("addbtn"), "update" } });
            site.Get("/usercenter/myAddress.aspx");
            site.PostBack("/usercenter/myAddress.aspx", new Dictionary<string, string> { { site.NameOf("idstb"), id.ToString() }, { site.NameOf("delbtn"), "delete" } });
            // The row still has its original name and address and still belongs to the owner, so
            // neither the update nor the delete touched it.
            Assert.Equal("Mine|Road 9", Db.Scalar("SELECT CONCAT([AddressName],'|',[Address]) FROM [Symevik_ShippingAddress] WHERE [ShippingId]=@p0 AND [UserId]=@p1", id, ownerId));
        }

        private static void Send(Site site, string to, string subject)
        {
            site.Get("/usercenter/msg_send.aspx");
            site.PostBack("/usercenter/msg_send.aspx", new Dictionary<string, string> {
                { site.NameOf("inputNametb"), to }, { site.NameOf("subjecttb"), subject }, { site.NameOf("msgtb"), "body of " + subject }, { site.NameOf("setbtn"), "send" } });
        }

        [Fact]
        public void MessageReachesTheInboxAndReadingMarksItRead()
        {
            string sender, receiver;
            Site a = SignedIn("ma", out sender);
            Site b = SignedIn("mb", out receiver);
            // Sender and receiver are separate Sites, each with its own signed-in session.
            Send(a, receiver, "hello there");
            Assert.Contains("发送成功", a.Html);
            // type=1 lists the sender's copy of the message.
            Assert.Contains("hello there", a.Get("/usercenter/msg_box.aspx?type=1"));
            // The receiver's inbox shows the unread subject in bold, and the inbox label counts
            // one message.
            Assert.Contains("<b>hello there</b>", b.Get("/usercenter/msg_box.aspx"));
            Assert.Contains("收件箱(1)", b.Html);
            // Folder 0 is the receiver's inbox copy, which reading must update.
            object id = Db.Scalar("SELECT [MessageId] FROM [Symevik_PrivateMessage] WHERE [MsgToId]=@p0 AND [Folder]=0", UserId(receiver));
            Assert.Contains("body of hello there", b.Get("/usercenter/view_msg.aspx?id=" + id));
            // Count converts the NewIs value itself, which must be 0 after the message is viewed.
            Assert.Equal(0L, Db.Count("SELECT [NewIs] FROM [Symevik_PrivateMessage] WHERE [MessageId]=@p0", id));
            Assert.Contains("收件箱(0)", b.Get("/usercenter/msg_box.aspx"));
        }

        [Fact]
        public void MessageToAnUnknownUserIsRefused()
        {
            string sender;
            Site a = SignedIn("mc", out sender);
            // The recipient name is built from the sender's own name with a prefix, a user this
            // test never registers.
            Send(a, "no" + sender, "lost");
            Assert.Contains("收件人用户名不存在", a.Html);
            Assert.Equal(0L, Db.Count("SELECT COUNT(*) FROM [Symevik_PrivateMessage] WHERE [MsgFromId]=@p0", UserId(sender)));
        }

        [Fact]
        public void InboxPagesTwelveMessagesAPage()
        {
            string sender, receiver;
            Site a = SignedIn("md", out sender);
            Site b = SignedIn("me", out receiver);
            for (int i = 1; i <= 13; i++)
            {
                // Zero padding gives names from "note 01" to "note 13". Without it, "note 1" would
                // also match inside "note 10" to "note 13" and break the DoesNotContain checks.
                Send(a, receiver, "note " + i.ToString("00"));
            }
            // Newest first at twelve a page: "note 13" is on page one and "note 01" alone falls to
            // page two.
            string first = b.Get("/usercenter/msg_box.aspx");
            Assert.Contains("note 13", first);
            Assert.DoesNotContain("note 01", first);
            // The pager link appears HTML-encoded, so the ampersand is matched as &amp;.
            Assert.Contains("msg_box.aspx?type=0&amp;page=2", first);
            string second = b.Get("/usercenter/msg_box.aspx?type=0&page=2");
            Assert.Contains("note 01", second);
            Assert.DoesNotContain("note 13", second);
        }

        [Fact]
        public void InviteLinkCreditsPointsToTheInviter()
        {
            string inviter;
            Site site = SignedIn("iv", out inviter);
            site.Get("/usercenter/invite_friends.aspx");
            // The invitation link is read from a value attribute and HTML-decoded before it is
            // compared.
            string link = HttpUtility.HtmlDecode(Regex.Match(site.Html, "value=\"(" + Regex.Escape(Site.Root) + "/register\\.aspx\\?refer=[^\"]+)\"").Groups[1].Value);
            Assert.Equal(Site.Root + "/register.aspx?refer=" + inviter, link);

            Site friend = new Site();
            // Stripping Root leaves the relative path with its refer query, which both the Get and
            // the PostBack reuse.
            string path = link.Substring(Site.Root.Length);
            string name = "if" + Guid.NewGuid().ToString("N").Substring(0, 10);
            friend.Get(path);
            // friend.VerifyCode() runs while the dictionary is built, after the Get. It fetches
            // only image bytes, so Html still holds the register form that PostBack reads.
            friend.PostBack(path, new Dictionary<string, string> {
                { "emailtb", name + "@example.com" }, { "userNametb", name }, { "passwordtb", "secret1" },
                { "confirm_passwordtb", "secret1" }, { "check_codetb", friend.VerifyCode() }, { "regBtn.x", "1" }, { "regBtn.y", "1" } });

            // The inviter's page lists the new member's registration.
            Assert.Contains("会员" + name + "注册成功", site.Get("/usercenter/invite_friends.aspx"));
            // The friend's Refencer column must equal the inviter's id; both are converted to long
            // to compare.
            Assert.Equal(Convert.ToInt64(UserId(inviter)), Db.Count("SELECT [Refencer] FROM [Symevik_User] WHERE [UserName]=@p0", name));
            Assert.True(Db.Count("SELECT [PromotionPoints] FROM [Symevik_AcountDetail] WHERE [UserId]=@p0", UserId(inviter)) > 0);
        }

        [Fact]
        public void ConnectPageOpens()
        {
            // The page is fetched without signing in and must answer 200 with its heading text.
            Site site = new Site();
            site.Get("/usercenter/connect.aspx");
            Assert.Equal(System.Net.HttpStatusCode.OK, site.Status);
            Assert.Contains("论坛连接", site.Html);
        }
    }
}
