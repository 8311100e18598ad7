/*
 * Handles administrator sign-in. On first load it blocks clients outside the configured IP
 * allow-list, then inspects the already signed-in front-end user. Users who are not admins get an
 * identity page; admins get their name prefilled, plus a warning if the majadmin cookie's key no
 * longer matches. On a valid postback the captcha validator runs first, then the credentials are
 * checked, user and admin cookies are written, the login is recorded and the top frame is
 * redirected. The cookie key written here is what Page_Load compares against later.
 */
namespace Symevik.WebSite.manager
{
    using Symevik.Common;
    using Symevik.Config;
    using Symevik.Core;
    using Symevik.Entity;
    using System;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class admin_login : PageBase
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Symevik.Control.TextBox usernametb;
        protected Symevik.Control.TextBox passwordtb;
        protected Symevik.Control.TextBox verfiycodetb;
        protected CustomValidator VerfiyCodeValidator;
        protected ImageButton loginbtn;
        protected Literal Msg;
        private Admins ad = new Admins();

        /// <summary>
        /// The stored code is removed whatever the outcome, so each captcha can serve only one
        /// attempt. The comparison ignores case and trims the typed value.
        /// </summary>
        protected void CustomValidator1_ServerValidate(object source, ServerValidateEventArgs args)
        {
            if (base.Session["CheckCode"] == null)
            {
                args.IsValid = false;
            }
            else if (base.Session["CheckCode"].ToString().ToLower() != this.verfiycodetb.Text.ToLower().Trim())
            {
                args.IsValid = false;
            }
            else
            {
                args.IsValid = true;
            }
            base.Session.Remove("CheckCode");
        }

        protected void loginbtn_Click(object sender, EventArgs e)
        {
            // Page.IsValid includes the captcha validator result, so a wrong code never reaches
            // the credential check.
            if (Page.IsValid)
            {
                // A positive id means the username and password matched; zero or less leaves the
                // page as it is, with no message.
                int adminId = this.ad.CheckAdmin(this.usernametb.Text.Trim(), this.passwordtb.Text.Trim(), false);
                if (adminId > 0)
                {
                    AdminInfo admin = this.ad.GetAdminByAdminId(adminId);
                    AdminRoleInfo adminRoleById = this.ad.GetAdminRoleById(admin.AdminRoleId);
                    if (adminRoleById != null)
                    {
                        base.userid = UserCenter.GetUserId(admin.AdminName);
                        // Writes the front-end user cookie for 1440 minutes, which is one day,
                        // using the configured password key.
                        ShopUtils.WriteUserCookie(base.userid, 1440, GeneralConfigs.GetConfig().PasswordKey);
                        base.username = this.usernametb.Text.Trim();
                        base.roleid = (adminRoleById == null) ? 0 : adminRoleById.RankId;
                        string sequCode = admin.SequCode;
                        SYMEVIKRequest.GetIP();
                        HttpCookie cookie = new HttpCookie("majadmin");
                        cookie.Values["adminid"] = adminId.ToString();
                        // The key is the SHA-256 of the typed password plus the admin's SequCode
                        // plus the id, then encoded with the password key. Page_Load decodes it
                        // and compares it with the user's stored password plus Ask plus the user
                        // id.
                        cookie.Values["key"] = ShopUtils.SetCookiePassword(Utils.SHA256(this.passwordtb.Text.Trim()) + sequCode + adminId.ToString(), config.PasswordKey);
                        // The admin cookie lasts config.TimeOut minutes, independent of the
                        // one-day user cookie.
                        cookie.Expires = DateTime.Now.AddMinutes((double) config.TimeOut);
                        HttpContext.Current.Response.AppendCookie(cookie);
                        this.ad.UpdateLogin(adminId);
                        try
                        {
                            GeneralConfigs.Serialiaze(GeneralConfigs.GetConfig(), base.Server.MapPath("../config/general.config"));
                        }
                        catch
                        {
                        }
                        // Setting top.location makes the whole frameset, not just this frame, load
                        // default.aspx; Response.End stops further page output.
                        base.Response.Write("<script type=\"text/javascript\">top.location.href='default.aspx';</script>");
                        base.Response.End();
                    }
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // An empty allow-list turns the IP check off.
                if (config.AllowIp.Trim() != "")
                {
                    // The AllowIp setting holds one allowed entry per line.
                    string[] iParray = Utils.SplitString(config.AllowIp, "\n");
                    if (!Utils.InIPArray(SYMEVIKRequest.GetIP(), iParray))
                    {
                        StringBuilder builder = new StringBuilder();
                        builder.Append("<br /><br /><div style=\"width:100%\" align=\"center\"><div align=\"center\" style=\"width:600px; border:1px dotted #FF6600; background-color:#FFFCEC; margin:auto; padding:20px;\">");
                        builder.Append("<img src=\"images/hint.gif\" border=\"0\" alt=\"提示:\" align=\"absmiddle\" />&nbsp; 您的IP地址不在系统允许的范围之内</div></div>");
                        base.Response.Write(builder.ToString());
                        base.Response.End();
                        return;
                    }
                }
                if (oluserinfo != null)
                {
                    UserCenter.GetRoleInfoById(oluserinfo.RoleId);
                    // Shown when the signed-in user has no positive id or no linked admin record.
                    // The script breaks out of any frame to syslogin.aspx.
                    if ((oluserinfo.UserId <= 0) || (this.ad.GetAdminId(oluserinfo.UserId) < 1))
                    {
                        string html = "<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">";
                        html = html + "<html xmlns=\"http://www.w3.org/1999/xhtml\"><head><title>无法确认您的身份</title><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">";
                        html = html + "<link href=\"styles/default.css\" type=\"text/css\" rel=\"stylesheet\"></head><script type=\"text/javascript\">if(top.location!=self.location){top.location.href = \"syslogin.aspx\";}</script><body><br /><br /><div style=\"width:100%\" align=\"center\">";
                        html = html + "<div align=\"center\" style=\"width:600px; border:1px dotted #FF6600; background-color:#FFFCEC; margin:auto; padding:20px;\"><img src=\"images/hint.gif\" border=\"0\" alt=\"提示:\" align=\"absmiddle\" width=\"11\" height=\"13\" /> &nbsp;";
                        html = html + "无法确认您的身份, 请<a href=\"../login.aspx\">登录</a></div></div></body></html>";
                        base.Response.Write(html);
                        base.Response.End();
                    }
                    else
                    {
                        // Warns when the admin cookie or its key is missing, or when the key
                        // decodes to something other than the stored password, Ask field and user
                        // id joined together. The form is still displayed.
                        if (((base.Context.Request.Cookies["majadmin"] == null) || (base.Context.Request.Cookies["majadmin"]["key"] == null)) || (ShopUtils.GetCookiePassword(base.Context.Request.Cookies["majadmin"]["key"].ToString(), config.PasswordKey) != (oluserinfo.Password + UserCenter.GetUserInfo(oluserinfo.UserId).Ask + oluserinfo.UserId.ToString())))
                        {
                            this.Msg.Text = "<IMG alt=\"提示:\" src=\"style/warn.gif\" align=\"absMiddle\" border=\"0\" width=\"16\" height=\"16\">请重新进行管理员登录";
                        }
                        if (((oluserinfo.UserId > 0) && (this.ad.GetAdminId(oluserinfo.UserId) > 0)) && (oluserinfo.UserName.Trim() != ""))
                        {
                            this.usernametb.Text = oluserinfo.UserName;
                        }
                    }
                }
            }
        }
    }
}
