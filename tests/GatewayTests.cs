/*
 * Drives online top-ups from start to finish. Each test signs in a new user, chooses a gateway's
 * payment on the pay page, and reads the hidden form the site builds for that gateway. It checks
 * the form's signature against the key stored in Symevik_Payment, then posts the form to
 * gateway.do, which must report that no payment was made. The test then plays the gateway's part:
 * it posts notices or answers, signed the same way, to the site's notify, return and receive
 * pages, and uses SQL to check that only a correctly signed, matching, confirmed notice credits
 * the balance, and only once. Alipay notices also need their notify_id listed in the file that
 * ListedNotifyId writes, so each one is sent inside a using block that lists its id and then
 * removes it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Symevik.Tests
{
    /// <summary>
    /// Online top-up through the payment gateways. The gateways are the stand-in at /gateway.do, which takes a
    /// request and answers that nothing was paid; it confirms an Alipay notify_id only when this test listed it in
    /// src/App_Data/gateway-notify-ids.txt. Notices are signed here with the payment's key from the database, as the
    /// gateway would sign them.
    /// </summary>
    public class GatewayTests
    {
        /// <summary>
        /// Guards every append to and rewrite of the notify-id file. Dispose reads the file and
        /// writes back the rest, and without the lock it could drop a line that another instance
        /// appended between that read and that write.
        /// </summary>
        private static readonly object FileLock = new object();

        private static string NotifyIdsFile
        {
            get { return Path.Combine(Site.RepoRoot, "src/App_Data/gateway-notify-ids.txt"); }
        }

        /// <summary>Lets the stand-in confirm the notify id until disposed.</summary>
        private sealed class ListedNotifyId : IDisposable
        {
            /// <summary>
            /// A fresh 32-digit hex id for each instance ("N" format has no dashes), so no two
            /// notices share an id and Dispose removes only this instance's line.
            /// </summary>
            public readonly string Id = Guid.NewGuid().ToString("N");

            public ListedNotifyId()
            {
                lock (FileLock)
                {
                    // CreateDirectory does nothing when the folder already exists, so this only
                    // takes effect the first time.
                    Directory.CreateDirectory(Path.GetDirectoryName(NotifyIdsFile));
                    // Each id goes on its own line, which is the shape Dispose expects when it
                    // compares trimmed lines.
                    File.AppendAllText(NotifyIdsFile, Id + "\n");
                }
            }

            public void Dispose()
            {
                lock (FileLock)
                {
                    // Keeps every line except this id and blank lines. Trimming lets a line ending
                    // in a carriage return still match. Example: a file of "a", this id, "" and
                    // "b" is left as "a" and "b".
                    string[] rest = File.ReadAllLines(NotifyIdsFile).Where(l => l.Trim() != Id && l.Trim() != string.Empty).ToArray();
                    // When no lines remain, the file is deleted rather than left empty, so the
                    // file exists only while some id is listed.
                    if (rest.Length == 0)
                        File.Delete(NotifyIdsFile);
                    else
                        File.WriteAllLines(NotifyIdsFile, rest);
                }
            }
        }

        /// <summary>
        /// Registers a new user under a name built from "gw", logs the given site object in as that
        /// user, and returns the user's id looked up by name. Every later money check queries by
        /// this id.
        /// </summary>
        private static int SignedIn(Site site)
        {
            string name = site.NewUser("gw");
            site.LoginUser(name);
            return Convert.ToInt32(Db.Scalar("SELECT [UserId] FROM [Symevik_User] WHERE [UserName]=@p0", name));
        }

        /// <summary>
        /// Reads the balance straight from the table, so the assertions see what was stored, not
        /// what a page shows.
        /// </summary>
        private static decimal Money(int userId)
        {
            return Convert.ToDecimal(Db.Scalar("SELECT [UserMoney] FROM [Symevik_User] WHERE [UserId]=@p0", userId));
        }

        /// <summary>
        /// Reads the top-up record's flag: 0 before any accepted notice and 1 after, as the tests
        /// assert on both sides.
        /// </summary>
        private static int IsPaid(string acountId)
        {
            return Convert.ToInt32(Db.Scalar("SELECT [IsPaid] FROM [Symevik_Acount] WHERE [Id]=@p0", acountId));
        }

        /// <summary>
        /// The secret key stored for the gateway. Signatures computed here match the site's only if
        /// the site signs with this same row.
        /// </summary>
        private static string Key(string gateway)
        {
            return (string)Db.Scalar("SELECT [SecretKey] FROM [Symevik_Payment] WHERE [Gateway]=@p0", gateway);
        }

        private static string Hex(byte[] hash)
        {
            // Two lowercase hex digits per byte, e.g. bytes 0x0A, 0xFF give "0aff". The ChinaBank
            // checks uppercase the result afterwards.
            return string.Concat(hash.Select(b => b.ToString("x2")));
        }

        /// <summary>
        /// Hashes UTF-8 bytes, which matters for signed fields that carry Chinese text, such as the
        /// notice subject.
        /// </summary>
        private static string Md5(string text)
        {
            using (MD5 md5 = MD5.Create())
                return Hex(md5.ComputeHash(Encoding.UTF8.GetBytes(text)));
        }

        /// <summary>Alipay's signature: MD5 of the non-empty fields but sign/sign_type, sorted by name, joined with &amp;, then the key.</summary>
        private static string AlipaySign(IDictionary<string, string> fields, string key)
        {
            // Example: fields b="2", a="1", c="", sign="x" give "a=1&b=2" with the key appended
            // directly, with no separator, and then an MD5 as lowercase hex. Ordinal sorting
            // orders by character code, so uppercase names come before lowercase ones.
            return Md5(string.Join("&", fields.Where(f => f.Key != "sign" && f.Key != "sign_type" && f.Value != string.Empty)
                .OrderBy(f => f.Key, StringComparer.Ordinal).Select(f => f.Key + "=" + f.Value)) + key);
        }

        private static Dictionary<string, string> Signed(Dictionary<string, string> fields, string key)
        {
            // The dictionary passed in is changed in place and returned. sign is computed before
            // sign_type is added, and AlipaySign skips both anyway.
            fields["sign"] = AlipaySign(fields, key);
            fields["sign_type"] = "MD5";
            return fields;
        }

        /// <summary>The hidden fields of the (first) gateway form in the page, and its action.</summary>
        private static Dictionary<string, string> GatewayForm(string html, out string action)
        {
            // Singleline lets .*? cross line breaks. Because it is lazy, the match stops at the
            // first </form> after the opening tag, so only that form's inputs are read. Requiring
            // gateway.do in the action skips the site's own forms.
            Match form = Regex.Match(html, "<form[^>]*action=\"([^\"]*gateway\\.do[^\"]*)\"[^>]*>(.*?)</form>", RegexOptions.Singleline);
            Assert.True(form.Success, "no form to the gateway");
            // Attribute values are HTML-encoded in the page, so &amp; between query parameters has
            // to become & before the action is used as an address.
            action = HttpUtility.HtmlDecode(form.Groups[1].Value);
            Dictionary<string, string> fields = new Dictionary<string, string>();
            // Matches only inputs written as type, then name, then value, in that order and with
            // double quotes; other inputs are not collected. A repeated name keeps its last value.
            foreach (Match m in Regex.Matches(form.Groups[2].Value, "<input type=\"hidden\" name=\"([^\"]*)\" value=\"([^\"]*)\""))
                fields[HttpUtility.HtmlDecode(m.Groups[1].Value)] = HttpUtility.HtmlDecode(m.Groups[2].Value);
            return fields;
        }

        /// <summary>Sends the signed gateway form as the browser would: the stand-in answers that nothing was paid.</summary>
        private static void SendToGateway(string action, Dictionary<string, string> fields)
        {
            Site browser = new Site();
            // The action is an absolute address. Removing Site.Root turns Root + "/gateway.do?x"
            // into "/gateway.do?x", which is what Post is given.
            browser.Post(action.Replace(Site.Root, string.Empty), fields);
            Assert.Contains("no payment was made", browser.Html);
        }

        /// <summary>Chooses the payment of the gateway and the amount on usercenter/pay.aspx; returns the page it leads to.</summary>
        private static string TopUp(Site site, string gateway, int amount)
        {
            // The page is loaded first so that the postback below sends that page's form back. The
            // keys are the controls' posted names.
            site.Get("/usercenter/pay.aspx");
            site.PostBack("/usercenter/pay.aspx", new Dictionary<string, string> {
                { "ctl00$MainHolder$amounttb", amount.ToString() },
                { "ctl00$MainHolder$paytypeListcb", Db.Scalar("SELECT [PaymentId] FROM [Symevik_Payment] WHERE [Gateway]=@p0", gateway).ToString() },
                { "ctl00$MainHolder$paybtn", "确认支付" } });
            // The path and query the postback ends on, e.g. "/alipaydual/default.aspx?amount=50"
            // for the escrow gateway.
            return site.Location.PathAndQuery;
        }

        /// <summary>Starts an escrow top-up from pay.aspx through alipaydual/default.aspx; returns the top-up record id.</summary>
        private static string StartAlipayDual(Site site, int amount)
        {
            // On the escrow route, the pay page must forward to alipaydual with the amount in the
            // query before the Alipay button is pressed.
            string path = TopUp(site, "alipaydual", amount);
            Assert.Equal("/alipaydual/default.aspx?amount=" + amount, path);
            // An image button posts its click as name.x and name.y coordinates, so sending both
            // presses BtnAlipay.
            site.PostBack(path, new Dictionary<string, string> { { "BtnAlipay.x", "1" }, { "BtnAlipay.y", "1" } });
            string action;
            Dictionary<string, string> form = GatewayForm(site.Html, out action);
            // The form's sign must equal one recomputed here from the same fields with the stored
            // key, which shows the site signs by the Alipay rule.
            Assert.Equal(form["sign"], AlipaySign(form, Key("alipaydual")));
            Assert.Equal("trade_create_by_buyer", form["service"]);
            SendToGateway(action, form);
            // out_trade_no is the id of the Symevik_Acount top-up record that later notices refer
            // to.
            return form["out_trade_no"];
        }

        /// <summary>
        /// A trade_status_sync notice reporting TRADE_FINISHED for the record, signed with the
        /// alipaydual key. price is passed as text so that callers can send "50.00" or another
        /// amount. trade_no is built from the record id, so each record's notices have their own
        /// trade number.
        /// </summary>
        private static Dictionary<string, string> DualNotice(string acountId, string price, string notifyId)
        {
            return Signed(new Dictionary<string, string> {
                { "notify_id", notifyId }, { "notify_type", "trade_status_sync" }, { "out_trade_no", acountId }, { "trade_no", "2088" + acountId },
                { "price", price }, { "subject", "账户充值" }, { "trade_status", "TRADE_FINISHED" }, { "buyer_email", "buyer@example.com" } }, Key("alipaydual"));
        }

        [Fact]
        public void AlipayDualTopUpIsCreditedByItsSignedNotice()
        {
            Site site = new Site();
            int uid = SignedIn(site);
            // Before any notice, the record already exists, belongs to this user, holds 50 and is
            // unpaid.
            string id = StartAlipayDual(site, 50);
            Assert.Equal(50m, Convert.ToDecimal(Db.Scalar("SELECT [Amount] FROM [Symevik_Acount] WHERE [Id]=@p0 AND [UserId]=@p1", id, uid)));
            Assert.Equal(0, IsPaid(id));

            // The notice is posted while its id is listed, and the notify page must answer with
            // the bare text "success".
            using (ListedNotifyId notice = new ListedNotifyId())
            {
                Assert.Equal("success", new Site().Post("/alipaydual/notify_url.aspx", DualNotice(id, "50.00", notice.Id)));
            }
            // Checked after the id is delisted, so the credit was made while the notice was being
            // handled.
            Assert.Equal(1, IsPaid(id));
            Assert.Equal(50m, Money(uid));
            // The credit is logged as an ADDIN row of change type 0 that holds the amount.
            Assert.Equal(50m, Convert.ToDecimal(Db.Scalar("SELECT [UserMoney] FROM [Symevik_AcountLog] WHERE [UserId]=@p0 AND [ActionCode]='ADDIN' AND [ChangeType]=0", uid)));
            Assert.Contains("充值", site.Get("/usercenter/myAddinLog.aspx"));
            Assert.Contains("50.00", site.Html);
        }

        [Fact]
        public void AlipayDualReturnPageCreditsAndSaysSo()
        {
            Site site = new Site();
            int uid = SignedIn(site);
            string id = StartAlipayDual(site, 20);
            using (ListedNotifyId notice = new ListedNotifyId())
            {
                Dictionary<string, string> query = DualNotice(id, "20.00", notice.Id);
                // The signed notice becomes the return page's query string. Values are URL-encoded
                // because some of them, such as the Chinese subject, need it, while the ASCII
                // field names are sent as they are.
                string url = "/alipaydual/return_url.aspx?" + string.Join("&", query.Select(f => f.Key + "=" + HttpUtility.UrlEncode(f.Value)));
                Assert.Contains("充值成功", site.Get(url));
                Assert.Equal(20m, Money(uid));
                // Loading the same return URL again shows the repeat-refresh message instead of
                // crediting again, and the balance check after the block confirms it.
                Assert.Contains("请勿重复刷新", site.Get(url));
            }
            Assert.Equal(20m, Money(uid));
        }

        [Fact]
        public void AChangedParameterOrAnUnconfirmedNoticeChangesNothing()
        {
            Site site = new Site();
            int uid = SignedIn(site);
            string id = StartAlipayDual(site, 50);
            Site gateway = new Site();
            using (ListedNotifyId notice = new ListedNotifyId())
            {
                // Each pass changes one field after signing, so the signature no longer matches:
                // price becomes "50.000", out_trade_no gains a trailing 0, and trade_status gains
                // a trailing space.
                foreach (string field in new[] { "price", "out_trade_no", "trade_status" })
                {
                    Dictionary<string, string> changed = DualNotice(id, "50.00", notice.Id);
                    changed[field] = field == "trade_status" ? "TRADE_FINISHED " : changed[field] + "0";
                    Assert.Equal("fail", gateway.Post("/alipaydual/notify_url.aspx", changed));
                }
                // Re-signs the same fields with a wrong key, replacing the good sign.
                Dictionary<string, string> wrongKey = Signed(DualNotice(id, "50.00", notice.Id), "not-the-key");
                Assert.Equal("fail", gateway.Post("/alipaydual/notify_url.aspx", wrongKey));
                // Correctly signed but for another amount: answered, not credited.
                Assert.Equal("success", gateway.Post("/alipaydual/notify_url.aspx", DualNotice(id, "49.99", notice.Id)));
            }
            // Correctly signed, but the gateway never sent this notify id.
            Assert.Equal("fail", gateway.Post("/alipaydual/notify_url.aspx", DualNotice(id, "50.00", Guid.NewGuid().ToString("N"))));
            // Neither the rejected notices nor the correctly signed notice for 49.99 paid the
            // record.
            Assert.Equal(0, IsPaid(id));
            Assert.Equal(0m, Money(uid));
        }

        [Fact]
        public void RepeatedNoticesCreditOnce()
        {
            Site site = new Site();
            int uid = SignedIn(site);
            string id = StartAlipayDual(site, 30);
            using (ListedNotifyId notice = new ListedNotifyId())
            {
                Dictionary<string, string> fields = DualNotice(id, "30.00", notice.Id);
                // The same fields are posted three times, each from its own Site object, and every
                // answer must still be success.
                for (int i = 0; i < 3; i++)
                    Assert.Equal("success", new Site().Post("/alipaydual/notify_url.aspx", fields));
                string url = "/alipaydual/return_url.aspx?" + string.Join("&", fields.Select(f => f.Key + "=" + HttpUtility.UrlEncode(f.Value)));
                Assert.Contains("请勿重复刷新", site.Get(url));
            }
            Assert.Equal(30m, Money(uid));
            // Exactly one change-type-0 row for the user, despite three notices plus a return-page
            // visit.
            Assert.Equal(1L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM [Symevik_AcountLog] WHERE [UserId]=@p0 AND [ChangeType]=0", uid)));
        }

        [Fact]
        public void AlipayDirectTopUp()
        {
            Site site = new Site();
            int uid = SignedIn(site);
            // Direct Alipay goes through /alidirect/default.aspx, whose own form posts to
            // alipayto.aspx, unlike the escrow route.
            Assert.Equal("/alidirect/default.aspx?amount=40", TopUp(site, "alipaydirect", 40));
            Assert.Contains("action=\"alipayto.aspx\"", site.Html);
            Assert.Matches("<input name=\"alimoney\"[^>]*value=\"40\"", site.Html);
            // Posts the direct page's fields itself. alimoney 40 matches the amount chosen on the
            // pay page.
            site.Post("/alidirect/alipayto.aspx", new Dictionary<string, string> {
                { "aliorder", "账户充值" }, { "alimoney", "40" }, { "alibody", "direct" }, { "pay_bank", "directPay" } });
            string action;
            Dictionary<string, string> form = GatewayForm(site.Html, out action);
            Assert.Equal("create_direct_pay_by_user", form["service"]);
            Assert.Equal(form["sign"], AlipaySign(form, Key("alipaydirect")));
            SendToGateway(action, form);
            string id = form["out_trade_no"];
            Assert.Equal(0, IsPaid(id));

            using (ListedNotifyId notice = new ListedNotifyId())
            {
                // Direct notices carry total_fee and TRADE_SUCCESS and are signed with the
                // alipaydirect key, not the escrow one.
                Dictionary<string, string> fields = Signed(new Dictionary<string, string> {
                    { "notify_id", notice.Id }, { "out_trade_no", id }, { "trade_no", "2088" + id }, { "total_fee", "40.00" },
                    { "trade_status", "TRADE_SUCCESS" } }, Key("alipaydirect"));
                // A copy keeps the signed fields intact while total_fee is raised tenfold without
                // re-signing, so that notice must fail.
                Dictionary<string, string> changed = new Dictionary<string, string>(fields);
                changed["total_fee"] = "400.00";
                Assert.Equal("fail", new Site().Post("/alidirect/notify_url.aspx", changed));
                Assert.Equal("success", new Site().Post("/alidirect/notify_url.aspx", fields));
                // A second identical notice is also answered success, but the balance below shows
                // a single credit of 40.
                Assert.Equal("success", new Site().Post("/alidirect/notify_url.aspx", fields));
            }
            Assert.Equal(1, IsPaid(id));
            Assert.Equal(40m, Money(uid));
        }

        /// <summary>
        /// v_md5str is the uppercase MD5 of oid, status, amount, "CNY" and the key run together.
        /// For example, oid "X", status "20" and amount "25" hash "X2025CNY" followed by the key.
        /// The tests treat status "20" as paid.
        /// </summary>
        private static Dictionary<string, string> ChinaBankAnswer(string oid, string status, string amount)
        {
            return new Dictionary<string, string> {
                { "v_oid", oid }, { "v_pstatus", status }, { "v_pstring", "支付完成" }, { "v_pmode", "工商银行" }, { "v_amount", amount },
                { "v_moneytype", "CNY" }, { "v_md5str", Md5(oid + status + amount + "CNY" + Key("chinabank")).ToUpperInvariant() } };
        }

        [Fact]
        public void ChinaBankTopUpWithItsCheckedAnswer()
        {
            Site site = new Site();
            int uid = SignedIn(site);
            Assert.Equal("/chinabank/default.aspx?amount=25", TopUp(site, "chinabank", 25));
            Assert.Contains("action=\"sendto.aspx\"", site.Html);
            site.Post("/chinabank/sendto.aspx", new Dictionary<string, string> { { "v_amount", "25" }, { "pmode_id", "" }, { "remark1", "cb" } });
            string action;
            Dictionary<string, string> form = GatewayForm(site.Html, out action);
            string oid = form["v_oid"];
            // The request signature runs amount, currency, order id, merchant id, return URL and
            // then the key, e.g. "25CNY" + oid + v_mid + v_url + key, uppercased.
            Assert.Equal(Md5("25" + "CNY" + oid + form["v_mid"] + form["v_url"] + Key("chinabank")).ToUpperInvariant(), form["v_md5info"]);
            SendToGateway(action, form);
            Assert.Equal(0, IsPaid(oid));

            Site bank = new Site();
            // Signed for "25" and then changed to "2500", so both the browser page Receive and the
            // server page AutoReceive must reject it.
            Dictionary<string, string> changed = ChinaBankAnswer(oid, "20", "25");
            changed["v_amount"] = "2500";
            Assert.Contains("校验失败", bank.Post("/chinabank/Receive.aspx", changed));
            // AutoReceive answers in plain text, trimmed so that surrounding whitespace does not
            // matter.
            Assert.Equal("error", bank.Post("/chinabank/AutoReceive.aspx", changed).Trim());
            Assert.Equal(0m, Money(uid));
            // A signed notice of a payment that failed (status other than 20) credits nothing.
            Assert.Equal("ok", bank.Post("/chinabank/AutoReceive.aspx", ChinaBankAnswer(oid, "30", "25")).Trim());
            Assert.Equal(0, IsPaid(oid));
            Assert.Equal(0m, Money(uid));

            // A valid paid answer reaches both pages, yet the balance ends at 25, not 50, so only
            // one of them credits.
            Assert.Contains("支付成功", bank.Post("/chinabank/Receive.aspx", ChinaBankAnswer(oid, "20", "25")));
            Assert.Equal("ok", bank.Post("/chinabank/AutoReceive.aspx", ChinaBankAnswer(oid, "20", "25")).Trim());
            Assert.Equal(1, IsPaid(oid));
            Assert.Equal(25m, Money(uid));
        }

        [Fact]
        public void YeepaySignsItsRequest()
        {
            Site site = new Site();
            int uid = SignedIn(site);
            Assert.Equal("/yeepay/default.aspx?amount=15", TopUp(site, "yeepay_common", 15));
            Assert.Contains("action=\"Req.aspx\"", site.Html);
            Assert.Contains("value=\"15\"", site.Html);
            site.Post("/yeepay/Req.aspx", new Dictionary<string, string> {
                { "p3_Amt", "15" }, { "p5_Pid", "Recharge" }, { "p6_Pcat", "" }, { "p7_Pdesc", "yee" },
                { "p8_Url", Site.Root + "/usercenter/myAddinLog.aspx" }, { "pa_MP", uid.ToString() }, { "pd_FrpId", "" } });
            string action;
            Dictionary<string, string> form = GatewayForm(site.Html, out action);
            // The signed text is "Buy" followed by the values of these twelve fields in this fixed
            // order, with no names or separators, so an empty value adds nothing.
            string text = "Buy" + string.Concat(new[] { "p1_MerId", "p2_Order", "p3_Amt", "p4_Cur", "p5_Pid", "p6_Pcat", "p7_Pdesc", "p8_Url", "p9_SAF", "pa_MP", "pd_FrpId", "pr_NeedResponse" }
                .Select(k => form[k]));
            // HMAC-MD5 keyed with the ASCII bytes of the stored key, over the ASCII bytes of that
            // text, compared as lowercase hex.
            using (HMACMD5 hmac = new HMACMD5(Encoding.ASCII.GetBytes(Key("yeepay_common"))))
                Assert.Equal(Hex(hmac.ComputeHash(Encoding.ASCII.GetBytes(text))), form["hmac"]);
            Assert.Equal("15", form["p3_Amt"]);
            SendToGateway(action, form);
            // No Yeepay answer is sent, so the order stays unpaid and the balance stays at 0.
            Assert.Equal(0, IsPaid(form["p2_Order"]));
            Assert.Equal(0m, Money(uid));
        }

        [Fact]
        public void PayPalTopUpIsRecordedAndSentToTheGatewayUnpaid()
        {
            Site site = new Site();
            int uid = SignedIn(site);
            // The PayPal route carries the amount as price, not amount, in its query.
            Assert.Equal("/paypal/default.aspx?price=20", TopUp(site, "paypal", 20));
            string action;
            Dictionary<string, string> form = GatewayForm(site.Html, out action);
            // business must be the account email stored on the paypal payment row.
            Assert.Equal(Db.Scalar("SELECT [Email] FROM [Symevik_Payment] WHERE [Gateway]='paypal'"), form["business"]);
            Assert.Equal("20.00", form["amount"]);
            Assert.Equal(Site.Root + "/paypal/cancelreturn.aspx", form["cancel_return"]);
            // invoice is the top-up record's id, and the record is stored with amount 20 for this
            // user before anything is paid.
            Assert.Equal(20m, Convert.ToDecimal(Db.Scalar("SELECT [Amount] FROM [Symevik_Acount] WHERE [Id]=@p0 AND [UserId]=@p1", form["invoice"], uid)));
            SendToGateway(action, form);
            Assert.Equal(0, IsPaid(form["invoice"]));
            Assert.Equal(0m, Money(uid));
        }

        [Fact]
        public void PayPalCancelAndTheForumCallback()
        {
            Site site = new Site();
            Assert.Contains("PayPal 支付已取消", site.Get("/paypal/cancelreturn.aspx"));

            // The callback's shared secret comes from the SecrectKey element of integrate.config,
            // spelled as the file spells it.
            string secret = System.Xml.Linq.XDocument.Load(Path.Combine(Site.RepoRoot, "src/config/integrate.config")).Root.Element("SecrectKey").Value;
            string uid = Guid.NewGuid().ToString("N");
            // The signature covers "action=updatecredits" and "uid=" + uid run together, then the
            // secret; uid "u1" hashes "action=updatecreditsuid=u1" + secret.
            string sig = Md5("action=updatecredits" + "uid=" + uid + secret);
            // The callback's log is one file per local date, so the test reads today's file.
            string log = Path.Combine(Site.RepoRoot, "src/App_Data/asynclog", DateTime.Now.ToString("yyyyMMdd") + ".log");
            string forged = Guid.NewGuid().ToString("N");
            // Sends a new uid with the signature made for the other uid. No log line may name it,
            // and the log need not exist yet.
            site.Get("/asyncreceive.aspx?action=updatecredits&uid=" + forged + "&sig=" + sig);
            Assert.True(!File.Exists(log) || !File.ReadAllText(log).Contains(forged));
            site.Get("/asyncreceive.aspx?action=updatecredits&uid=" + uid + "&sig=" + sig);
            Assert.Equal(System.Net.HttpStatusCode.OK, site.Status);
            // An accepted call is logged as the action, a tab, "uid=" with the value, and a
            // semicolon.
            Assert.Contains("updatecredits\tuid=" + uid + ";", File.ReadAllText(log));
        }
    }
}
