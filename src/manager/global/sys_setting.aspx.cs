/*
 * Loads the site's general configuration file into an admin form and writes the edited form back
 * to the same file. On first load, Page_Load deserializes the config and fills the controls. On
 * postback, updatebtn_Click deserializes the file again, overwrites the fields the form edits,
 * serializes it to the same path and then resets the admin config cache. Both methods ask a remote
 * SOAP verification service, using the stored serial and registration key, whether the powered-by
 * text may be changed. UpLoadImage supplies the logo path, and autokeytb_Click only fills the key
 * box, which is stored on the next update.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Config;
using Symevik.Common;

namespace Symevik.WebSite.manager.global
{
    public partial class sys_setting : Symevik.Core.AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Controls are filled only on the first GET. On postback the values the user typed
            // survive through ViewState and must not be overwritten before updatebtn_Click reads
            // them.
            if (!Page.IsPostBack)
            {
                GeneralConfigInfo ConfigInfo = GeneralConfigs.Deserialize(Server.MapPath("../../config/general.config"));
                webnametb.Text = ConfigInfo.WebTitle;
                webkeytb.Text = ConfigInfo.WebKey;
                webdesctb.Text = ConfigInfo.WebDescription;
                weburltb.Text = ConfigInfo.WebUrl;
                // When no logo is stored, the image keeps whatever URL the markup gives it.
                // Because UpLoadImage later falls back to logoImg.ImageUrl, that markup URL is
                // what gets saved if no file is uploaded.
                if (ConfigInfo.Logo != string.Empty)
                {
                    logoImg.ImageUrl = ConfigInfo.Logo;
                }
                // Rich-text fields are stored HTML-encoded by updatebtn_Click, so they are decoded
                // here to show the original markup in the editor.
                copyrighttb.Value = Server.HtmlDecode(ConfigInfo.CopyRight);
                companynametb.Text = ConfigInfo.CompanyName;
                connectortb.Text = ConfigInfo.Connector;
                teltb.Text = ConfigInfo.Tel;
                mobiletb.Text = ConfigInfo.Mobile;
                emailtb.Text = ConfigInfo.Email;
                ziptb.Text = ConfigInfo.Zip;
                addresstb.Text = ConfigInfo.Address;
                regpointstb.Text = ConfigInfo.RegPoints.ToString();
                recommandedpointstb.Text = ConfigInfo.RecommandedPoints.ToString();

                smtphost.Text = ConfigInfo.SMTPHost;
                smtpmail.Text = ConfigInfo.SMTPMail;
                smtpCheckrl.ClearSelection();
                // SMTPCheck maps to the radio list by position: 1 selects the first item and any
                // other value selects the second. updatebtn_Click reverses this as first item
                // gives 1, otherwise 0.
                if (ConfigInfo.SMTPCheck == 1)
                    smtpCheckrl.Items[0].Selected = true;
                else
                    smtpCheckrl.Items[1].Selected = true;
                smtpname.Text = ConfigInfo.SMTPUserName;
                smtpport.Text = ConfigInfo.SMTPPort.ToString();
                smtppwd.Text = ConfigInfo.SMTPPassword;
                indextitletb.Text = ConfigInfo.IndexTitle;

                orderregulartb.Text = ConfigInfo.OrderNoRegular;
                flownum.Text = ConfigInfo.FlowNumber.ToString();
                timeformat.Text = ConfigInfo.DateTimeFormat;

                storageNoRegulartb.Text = ConfigInfo.StorageNoRegular;
                storageFlowtb.Text = ConfigInfo.StorageFlowNumber.ToString();
                storageRandomtb.Text = ConfigInfo.StorageRandomNumber.ToString();

                deliverydateFormattb.Text = ConfigInfo.DeliveryDateTimeFormat;
                deliveryNoRegulartb.Text = ConfigInfo.DeliveryNoRegular;
                deliveryFlowtb.Text = ConfigInfo.DeliveryFlowNumber.ToString();

                faxtb.Text = ConfigInfo.Fax;
                tsemailtb.Text = ConfigInfo.TsEmail;

                allowreg.ClearSelection();
                if (ConfigInfo.AllowReg == 1)
                {
                    allowreg.Items[0].Selected = true;
                }
                else
                {
                    allowreg.Items[1].Selected = true;
                }

                loginTypecb.ClearSelection();
                // LoginType is used directly as an item index. A stored value outside the list's
                // range throws ArgumentOutOfRangeException and the page fails to load.
                loginTypecb.Items[ConfigInfo.LoginType].Selected = true;

                membercheck.ClearSelection();
                // CheckType is also a raw index into the list, with the same range requirement as
                // LoginType.
                membercheck.Items[ConfigInfo.CheckType].Selected = true;

                passwordkeytb.Text = ConfigInfo.PasswordKey;
                timeouttb.Text = ConfigInfo.TimeOut.ToString();

                agreement.Value = Server.HtmlDecode(ConfigInfo.Agreement);
                payAgreement.Value = Server.HtmlDecode(ConfigInfo.PayAgreement);

                cashtb.Text = ConfigInfo.Cash.ToString();
                addressnumbertb.Text = ConfigInfo.AddressNumber.ToString();

                paypointstb.Text = ConfigInfo.PayPoints.ToString();
                addInpointstb.Text = ConfigInfo.AddInPoints.ToString();
                apprisePointstb.Text = ConfigInfo.AppraisePoints.ToString();

                processTypedpl.ClearSelection();
                // The list item whose Value equals the stored number as text is selected. For
                // example, OrderProcessType 2 matches an item with Value "2"; if nothing matches,
                // no item stays selected after ClearSelection.
                foreach (ListItem li in processTypedpl.Items)
                {
                    if (li.Value == ConfigInfo.OrderProcessType.ToString())
                    {
                        li.Selected = true;
                        break;
                    }
                }

                promotionTypecb.ClearSelection();
                // PromotionType 0 selects the first item; every other value selects the second,
                // which updatebtn_Click saves back as 2.
                if (ConfigInfo.PromotionType == 0)
                {
                    promotionTypecb.Items[0].Selected = true;
                }
                else
                {
                    promotionTypecb.Items[1].Selected = true;
                }
                promotionValuetb.Text = ConfigInfo.PromotionValue;
                autoconfirmtb.Text = ConfigInfo.AutoConfirm.ToString();

                prePaidtb.Text = ConfigInfo.PrePaid.ToString();
                cookieDomaintb.Text = ConfigInfo.CookieDomain;
                servicestb.Text = ConfigInfo.Services.ToString();

                isurlrewritercb.Checked = ConfigInfo.IsRewriter == 1 ? true : false;
                urlextensiontb.Text = ConfigInfo.RewriterExtension;

                exchangetb.Text = ConfigInfo.Exchange.ToString();
                rounddpl.ClearSelection();
                // Round is matched by its default ToString text. For example, a stored 0.01 must
                // equal an item Value of "0.01" to be selected.
                foreach (ListItem li in rounddpl.Items)
                {
                    if (li.Value == ConfigInfo.Round.ToString())
                    {
                        li.Selected = true;
                        break;
                    }
                }
                weightUnittb.Text = ConfigInfo.WeightUnit;

                pointpercentb.Text = ConfigInfo.PointPercent.ToString();
                maxpointtb.Text = ConfigInfo.MaxPointPerOrder.ToString();

                topadtb.Value = Server.HtmlDecode(ConfigInfo.TopAd);
                sideadtb.Value = Server.HtmlDecode(ConfigInfo.SideAd);
                bottomadtb.Value = Server.HtmlDecode(ConfigInfo.BottomAd);
                beforeadtb.Value = Server.HtmlDecode(ConfigInfo.BeforeAd);
                afteradtb.Value = Server.HtmlDecode(ConfigInfo.AfterAd);

                CntTopAdtb.Value = Server.HtmlDecode(ConfigInfo.CntTopAd);
                CntSideAdtb.Value = Server.HtmlDecode(ConfigInfo.CntSideAd);
                CntBottomAdtb.Value = Server.HtmlDecode(ConfigInfo.CntBottomAd);
                CntBeforeAdtb.Value = Server.HtmlDecode(ConfigInfo.CntBeforeAd);
                CntAfterAdtb.Value = Server.HtmlDecode(ConfigInfo.CntAfterAd);
                CntAdtb.Value = Server.HtmlDecode(ConfigInfo.CntAd);
                //判断系统授权信息 如果已经注册 则powered by标题可修改
                if (ConfigInfo.SN != string.Empty && ConfigInfo.RegistKey != string.Empty)
                {
                    // "000" is the not-licensed result. It is also what remains if the service
                    // call throws, so any network or service failure locks the field.
                    string status = "000";
                    try
                    {
                        VerifyService.verifySoapClient vs = new global::Symevik.WebSite.VerifyService.verifySoapClient();
                        // Mkey is the MD5 of the password key plus the current time to the second,
                        // cut by Utils.GetSubString with a length of 8. It changes every second
                        // and is sent alongside the host it encrypts.
                        string Mkey = Utils.GetSubString(Utils.MD5(ConfigInfo.PasswordKey + System.DateTime.Now.ToString("yyyyMMddHHmmss")), 8, "");
                        status = vs.CheckSN(DES.Encode(ConfigInfo.SN, Utils.MD5("http://" + SYMEVIKRequest.GetHost() + ConfigInfo.RegistKey)), DES.Encode("http://" + SYMEVIKRequest.GetHost(), Mkey), Mkey);
                    }
                    catch
                    {
                        status = "000";
                    }
                    if (status == "000")
                    {
                        // When not licensed, the stored Poweredby value is replaced in the form by
                        // the fixed text and the box is disabled.
                        poweredbytb.Text = "Powered by SymevikExpress!";
                        poweredHint.Text = "<span class=\"red\">（始终显示在标题中，在网站得到正确授权后将可以更改。填写授权信息请<a href=\"reg_info.aspx\">点此</a>。）</span>";
                        poweredbytb.Enabled = false;
                    }
                    else
                    {
                        poweredbytb.Text = ConfigInfo.Poweredby;
                        poweredHint.Text = "<span class=\"red\">（始终显示在标题中，您的站点已获得授权，可自由更改，查看授权信息请<a href=\"reg_info.aspx\">点此</a>。。）</span>";
                        poweredbytb.Enabled = true;
                    }
                }
                else
                {
                    // Without a serial or key, the stored text is shown but cannot be edited.
                    // updatebtn_Click will still overwrite it with the fixed text on save.
                    poweredbytb.Text = ConfigInfo.Poweredby;
                    poweredHint.Text = "<span class=\"red\">（始终显示在标题中，在网站得到正确授权后将可以更改。填写授权信息请<a href=\"reg_info.aspx\">点此</a>。）</span>";
                    poweredbytb.Enabled = false;
                }
            }
        }

        protected void updatebtn_Click(object sender, EventArgs e)
        {
            // Nothing is written unless all page validators pass.
            if (Page.IsValid)
            {
                // The file is read fresh so that fields the form does not edit, such as SN and
                // RegistKey, are carried over unchanged when the object is serialized back.
                GeneralConfigInfo ConfigInfo = GeneralConfigs.Deserialize(Server.MapPath("../../config/general.config"));
                ConfigInfo.WebTitle = webnametb.Text.Trim();
                ConfigInfo.WebUrl = weburltb.Text.Trim();
                ConfigInfo.WebKey = webkeytb.Text.Trim();
                ConfigInfo.WebDescription = webdesctb.Text.Trim();
                // Returns the new logo URL if an image was uploaded, otherwise the URL already
                // shown on the page.
                ConfigInfo.Logo = UpLoadImage(logoUp, logoImg.ImageUrl, 1);
                ConfigInfo.CopyRight = Server.HtmlEncode(copyrighttb.Value);
                ConfigInfo.CompanyName = companynametb.Text.Trim();
                ConfigInfo.Connector = connectortb.Text.Trim();
                ConfigInfo.Tel = teltb.Text.Trim();
                ConfigInfo.Mobile = mobiletb.Text.Trim();
                ConfigInfo.Email = emailtb.Text.Trim();
                ConfigInfo.Zip = ziptb.Text.Trim();
                ConfigInfo.Address = addresstb.Text.Trim();
                // Utils.StrToInt falls back to its second argument when the text does not convert,
                // so a blank box saves 0 here.
                ConfigInfo.RegPoints = Utils.StrToInt(regpointstb.Text.Trim(), 0);
                ConfigInfo.RecommandedPoints = recommandedpointstb.Text.Trim();

                ConfigInfo.StorageFlowNumber = Utils.StrToInt(storageFlowtb.Text.Trim(), 0);
                ConfigInfo.StorageNoRegular = storageNoRegulartb.Text.Trim();
                ConfigInfo.StorageRandomNumber = Utils.StrToInt(storageRandomtb.Text.Trim(), 0);

                ConfigInfo.Fax = faxtb.Text.Trim();
                ConfigInfo.TsEmail = tsemailtb.Text.Trim();
                ConfigInfo.SMTPHost = smtphost.Text.Trim();
                ConfigInfo.SMTPMail = smtpmail.Text.Trim();
                ConfigInfo.SMTPUserName = smtpname.Text.Trim();
                ConfigInfo.SMTPPort = Utils.StrToInt(smtpport.Text.Trim(), 0);
                ConfigInfo.SMTPPassword = smtppwd.Text.Trim();
                // Only the first radio item counts as enabled; selecting the second or neither
                // saves 0.
                ConfigInfo.SMTPCheck = smtpCheckrl.Items[0].Selected ? 1 : 0;
                ConfigInfo.IsRewriter = isurlrewritercb.Checked ? 1 : 0;
                ConfigInfo.RewriterExtension = urlextensiontb.Text.Trim();
                ConfigInfo.IndexTitle = indextitletb.Text.Trim();
                ConfigInfo.AllowReg = allowreg.Items[0].Selected ? 1 : 0;
                // The selected index is saved as-is, matching how Page_Load uses it as an index.
                // With no selection this would be -1.
                ConfigInfo.LoginType = loginTypecb.SelectedIndex;
                ConfigInfo.CheckType = membercheck.SelectedIndex;
                // The key is taken from the form before the licence check below, so that check
                // builds Mkey from the newly entered key rather than the stored one.
                ConfigInfo.PasswordKey = passwordkeytb.Text.Trim();
                // An unparsable timeout falls back to 1440 instead of 0.
                ConfigInfo.TimeOut = Utils.StrToInt(timeouttb.Text.Trim(), 1440);
                ConfigInfo.Agreement = Server.HtmlEncode(agreement.Value);
                ConfigInfo.PayAgreement = Server.HtmlEncode(payAgreement.Value);
                ConfigInfo.DateTimeFormat = timeformat.Text.Trim();
                ConfigInfo.FlowNumber = Utils.StrToInt(flownum.Text.Trim(), 0);
                ConfigInfo.OrderNoRegular = orderregulartb.Text.Trim();
                ConfigInfo.DeliveryFlowNumber = Utils.StrToInt(deliveryFlowtb.Text.Trim(), 0);
                ConfigInfo.DeliveryDateTimeFormat = deliverydateFormattb.Text.Trim();
                ConfigInfo.DeliveryNoRegular = deliveryNoRegulartb.Text.Trim();
                // decimal.Parse has no fallback. Blank or non-numeric text throws FormatException
                // and the whole save is abandoned before the file is written. The same applies to
                // the other decimal and double fields below.
                ConfigInfo.Cash = decimal.Parse(cashtb.Text.Trim());
                ConfigInfo.AddressNumber = Utils.StrToInt(addressnumbertb.Text.Trim(), 0);

                ConfigInfo.PayPoints = decimal.Parse(paypointstb.Text.Trim());
                ConfigInfo.AddInPoints = decimal.Parse(addInpointstb.Text.Trim());
                ConfigInfo.AppraisePoints = decimal.Parse(apprisePointstb.Text.Trim());

                // The dropdown value is converted to int and then narrowed to byte. A non-numeric
                // value becomes 0.
                ConfigInfo.OrderProcessType = (byte)Utils.StrToInt(processTypedpl.SelectedValue, 0);
                ConfigInfo.AutoConfirm = Utils.StrToInt(autoconfirmtb.Text.Trim(), 0);
                ConfigInfo.PrePaid = decimal.Parse(prePaidtb.Text.Trim());
                ConfigInfo.CookieDomain = cookieDomaintb.Text.Trim();

                ConfigInfo.Services = decimal.Parse(servicestb.Text.Trim());
                ConfigInfo.Exchange = decimal.Parse(exchangetb.Text.Trim());
                // The value comes from the dropdown, so it must be text that double.Parse accepts
                // under the server's culture.
                ConfigInfo.Round = double.Parse(rounddpl.SelectedValue);
                ConfigInfo.WeightUnit = weightUnittb.Text.Trim();
                // The first item saves 0 and anything else saves 2, which Page_Load reads back as
                // the second item.
                if (promotionTypecb.Items[0].Selected)
                    ConfigInfo.PromotionType = 0;
                else
                    ConfigInfo.PromotionType = 2;
                ConfigInfo.PromotionValue = promotionValuetb.Text.Trim();

                ConfigInfo.PointPercent = decimal.Parse(pointpercentb.Text.Trim());
                ConfigInfo.MaxPointPerOrder = Utils.StrToInt(maxpointtb.Text.Trim(), 0);

                // Ad blocks are stored HTML-encoded and decoded again by Page_Load for editing.
                ConfigInfo.TopAd = Server.HtmlEncode(topadtb.Value);
                ConfigInfo.SideAd = Server.HtmlEncode(sideadtb.Value);
                ConfigInfo.BottomAd = Server.HtmlEncode(bottomadtb.Value);
                ConfigInfo.BeforeAd = Server.HtmlEncode(beforeadtb.Value);
                ConfigInfo.AfterAd = Server.HtmlEncode(afteradtb.Value);

                ConfigInfo.CntTopAd = Server.HtmlEncode(CntTopAdtb.Value);
                ConfigInfo.CntSideAd = Server.HtmlEncode(CntSideAdtb.Value);
                ConfigInfo.CntBottomAd = Server.HtmlEncode(CntBottomAdtb.Value);
                ConfigInfo.CntBeforeAd = Server.HtmlEncode(CntBeforeAdtb.Value);
                ConfigInfo.CntAfterAd = Server.HtmlEncode(CntAfterAdtb.Value);
                ConfigInfo.CntAd = Server.HtmlEncode(CntAdtb.Value);
                /****************************检查授权信息，与远程信息比对 以确定是否有权限修改powered by标题*************************/
                if (ConfigInfo.SN != string.Empty && ConfigInfo.RegistKey != string.Empty)
                {
                    string status = "000";
                    try
                    {
                        VerifyService.verifySoapClient vs = new global::Symevik.WebSite.VerifyService.verifySoapClient();
                        string Mkey = Utils.GetSubString(Utils.MD5(ConfigInfo.PasswordKey + System.DateTime.Now.ToString("yyyyMMddHHmmss")), 8, "");
                        status = vs.CheckSN(DES.Encode(ConfigInfo.SN, Utils.MD5("http://" + SYMEVIKRequest.GetHost() + ConfigInfo.RegistKey)), DES.Encode("http://" + SYMEVIKRequest.GetHost(), Mkey), Mkey);
                    }
                    catch
                    {
                        // A failed or unreachable service counts as not licensed, so the fixed
                        // text is written.
                        status = "000";
                    }
                    if (status == "000")
                    {
                        ConfigInfo.Poweredby = "Powered by SymevikExpress!";
                    }
                    else
                    {
                        ConfigInfo.Poweredby = poweredbytb.Text.Trim();
                    }
                }
                else
                {
                    ConfigInfo.Poweredby = "Powered by SymevikExpress!";
                }
                /****************************检查授权信息与远程信息比对比对结束***********************/
                GeneralConfigs.Serialiaze(ConfigInfo, Server.MapPath("../../config/general.config"));
                // Runs only after the file has been written, so the reset follows the new settings
                // reaching disk.
                Symevik.Core.AdminCaches.ReSetConfig();
            }
        }


        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="fileupload">FileUpload控件</param>
        /// <param name="oldefile">原文件路径，未上传新图片时返回</param>
        /// <param name="sign">0-Banner 1-Logo</param>
        private string UpLoadImage(FileUpload fileupload, string oldefile, int sign)
        {
            // GetFileName strips any client-side directory part, so only the bare name and
            // extension are used. An empty name means no file was chosen.
            string fileName = System.IO.Path.GetFileName(fileupload.FileName);
            if ((fileName != string.Empty) && Utils.IsImgFilename(fileName))
            {
                string exName = System.IO.Path.GetExtension(fileName);
                // The saved name is fixed by sign, so each upload overwrites the previous one. For
                // example, "photo.PNG" with sign 1 becomes "logo.PNG", and the method returns
                // "/upfiles/images/logo.PNG".
                string filename = sign == 1 ? "logo" : "banner";
                filename += exName;
                string filepath = Server.MapPath("~/upfiles/images/");
                // The folder is created on first use so that SaveAs does not fail on a missing
                // directory.
                if (!System.IO.Directory.Exists(filepath))
                {
                    System.IO.Directory.CreateDirectory(filepath);
                }
                fileupload.SaveAs(filepath + filename);
                return "/upfiles/images/" + filename;
            }
            else
            {
                // Non-image or empty uploads keep the existing path, so saving the form without
                // choosing a file leaves the logo unchanged.
                return oldefile;
            }
        }
        protected void autokeytb_Click(object sender, EventArgs e)
        {
            // The key comes from 32 bytes of cryptographic randomness. They are Base64-encoded, a
            // fixed suffix is appended, and the result is hashed with Utils.SHA256.
            byte[] seed = new byte[32];
            using (System.Security.Cryptography.RandomNumberGenerator rng = System.Security.Cryptography.RandomNumberGenerator.Create())
            {
                rng.GetBytes(seed);
            }
            // Only the text box changes here. The new key reaches the config file only when
            // updatebtn_Click is run afterwards.
            passwordkeytb.Text = Utils.SHA256(Convert.ToBase64String(seed) + "PoweredByTalrelix");
        }
    }
}
