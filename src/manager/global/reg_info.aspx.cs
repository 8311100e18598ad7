/*
 * Lets the site founder register the site and enter a serial number. Page_Load shows the
 * registration stored in general.config and, when a serial is stored, checks it with the remote
 * verify service. createbtn_Click derives a key from the holder name and the host, and
 * setbtn_Click checks a new serial before keeping it. Each write reads the config afresh, changes
 * only the registration fields, writes the file back and calls AdminCaches.ReSetConfig.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Core;
using Symevik.Control;
using Symevik.Common;
using Symevik.Cache;
using Symevik.Config;
using Symevik.WebSite.VerifyService;

namespace Symevik.WebSite.manager.global
{
    public partial class reg_info : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                // Anyone but the founder gets only a plain message, sent after the buffered output
                // is cleared.
                if (userid != BaseConfigs.GetFounderUid)
                {
                    Response.Clear();
                    Response.Write("对不起，您不是网站所有人，无法进行当前操作！");
                    Response.End();
                    Response.Close();
                    return;
                }
                GeneralConfigInfo gci = GeneralConfigs.Deserialize(Server.MapPath("../../config/general.config"));
                domainL.Text = SYMEVIKRequest.GetHost();
                registeFortb.Text = gci.RegisterFor;
                registekeytb.Text = gci.RegistKey;
                sntb.Text = gci.SN;
                // With no key yet, the create button shows; once a key exists, the holder name it
                // was derived from is locked.
                if (gci.RegistKey == string.Empty)
                {
                    createbtn.Visible = true;
                }
                else
                {
                    registeFortb.Enabled = false;
                    createbtn.Visible = false;
                    if (sntb.Text.Trim() != string.Empty)
                    {
                        Symevik.WebSite.VerifyService.verifySoapClient verifyservice = new verifySoapClient();
                        string sn = sntb.Text.Trim();
                        // The key is an 8-character cut of an MD5 over the password key and the
                        // current second, so it changes between requests. It goes to the service
                        // as the third argument.
                        string key = Utils.GetSubString(Utils.MD5(config.PasswordKey + DateTime.Now.ToString("yyyyMMddHHmmss")), 8, "");
                        // The serial is DES-encoded with an MD5 of the site address plus the
                        // registration key, so the result depends on both.
                        string ret = verifyservice.CheckSN(DES.Encode(sn, Utils.MD5("http://" + SYMEVIKRequest.GetHost() + gci.RegistKey)), DES.Encode("http://" + SYMEVIKRequest.GetHost(), key), key);
                        // A reply of "000" clears the serial in the text box and in the in-memory
                        // config only; any other reply hides the set button.
                        if (ret == "000")
                        {
                            gci.SN = "";
                            sntb.Text = "";
                        }
                        else
                        {
                            setbtn.Visible = false;
                        }
                    }
                }
            }
        }

        protected void createbtn_Click(object sender, EventArgs e)
        {
            // An empty holder name leaves everything unchanged.
            if (registeFortb.Text.Trim() != string.Empty)
            {
                registekeytb.Text = SymevikToolKit.CreateCode(registeFortb.Text.Trim(), SYMEVIKRequest.GetHost());
                GeneralConfigInfo gci = GeneralConfigs.Deserialize(Server.MapPath("../../config/general.config"));
                gci.RegisterFor = registeFortb.Text.Trim();
                gci.RegistKey = registekeytb.Text.Trim();
                GeneralConfigs.Serialiaze(gci, Server.MapPath("../../config/general.config"));
                AdminCaches.ReSetConfig();
            }
        }

        protected void setbtn_Click(object sender, EventArgs e)
        {
            GeneralConfigInfo gci = GeneralConfigs.Deserialize(Server.MapPath("../../config/general.config"));
            verifySoapClient verifyservice = new verifySoapClient();
            string sn = sntb.Text.Trim();
            string key = Utils.GetSubString(Utils.MD5(config.PasswordKey + DateTime.Now.ToString("yyyyMMddHHmmss")), 8, "");

            string ret = verifyservice.CheckSN(DES.Encode(sn, Utils.MD5("http://" + SYMEVIKRequest.GetHost() + gci.RegistKey)), DES.Encode("http://" + SYMEVIKRequest.GetHost(), key), key);
            // Any reply but "000" stores the serial and reports success; "000" reports failure and
            // keeps the old serial.
            if (ret != "000")
            {
                gci.SN = sntb.Text.Trim();
                GeneralConfigs.Serialiaze(gci, Server.MapPath("../../config/general.config"));
                AdminCaches.ReSetConfig();
                OperateInfo1.SetInfo("", "恭喜您，您的网站授权验证成功！");
            }
            else
            {
                OperateInfo1.SetInfo("", "对不起，您的注册码不正确，请与我们联系！");
            }
            MultiView1.ActiveViewIndex = 1;
            // The page reloads after 3000 ms to show the stored state again.
            ScriptManager.RegisterStartupScript(Page, GetType(), "cback", "setTimeout(\"location.href='reg_info.aspx'\",3000);", true);
        }
    }
}
