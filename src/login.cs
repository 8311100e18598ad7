/*
 * Runs the member login form. Page_Load shows the captcha row once Session["error"] reaches 3 and,
 * on the first GET, logs out any current user, along with the DiscuzNT forum session when that
 * integration is on. loginbtn_Click checks the captcha, looks up the user by name, requires an
 * activated account, calls Login and redirects; each failure after validation adds one to
 * Session["error"]. CodeValidator_ServerValidate runs during page validation, before the click
 * handler reads and clears the session code.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using Symevik.Config;
using Symevik.Entity;
using Symevik.Core;
using Symevik.Common;
using Discuz.Toolkit;

namespace Symevik.WebSite
{
    public class login : PageBase
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Symevik.WebSite.include.control.MiniHeaderControl MiniHeaderControl1;
        protected System.Web.UI.WebControls.Literal ErrorLine;
        protected System.Web.UI.WebControls.TextBox UserNametb;
        protected System.Web.UI.WebControls.RequiredFieldValidator UserNameRequired;
        protected System.Web.UI.WebControls.TextBox Passwordtb;
        protected System.Web.UI.WebControls.RequiredFieldValidator PasswordRequired;
        protected System.Web.UI.HtmlControls.HtmlGenericControl CheckCodeLine;
        protected System.Web.UI.WebControls.TextBox check_codetb;
        protected System.Web.UI.WebControls.RequiredFieldValidator CheckCodeLineValidator;
        protected System.Web.UI.WebControls.CustomValidator CodeValidator;
        protected System.Web.UI.WebControls.CheckBox RememberMe;
        protected System.Web.UI.WebControls.ImageButton loginbtn;
        protected System.Web.UI.WebControls.ImageButton regbtn;
        protected Symevik.WebSite.include.control.MiniFooterControl MiniFooterControl1;

        /// <summary>
        /// Read at construction; the non-forum branch of loginbtn_Click URL-decodes it before
        /// checking and redirecting, while the forum branch reads "url" again without decoding.
        /// </summary>
        string backlink = SYMEVIKRequest.GetString("url");                        // 跳转链接

        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            Title = "用户登录-" + pagetitle;
            // A missing counter reads as 0. Page_Load runs before the click handler, so the
            // visibility set here is what loginbtn_Click sees; the third failure shows the captcha
            // only from the next request on.
            if (Utils.StrToInt(Session["error"], 0) >= 3)
            {
                // The captcha validators are toggled with the row, so Page.IsValid ignores them
                // while it is hidden.
                CheckCodeLine.Visible = CodeValidator.Enabled = CheckCodeLineValidator.Enabled = true;
            }
            else
            {
                CheckCodeLine.Visible = CodeValidator.Enabled = CheckCodeLineValidator.Enabled = false;
            }
            if (!IsPostBack)
            {
                SetMetaKey(config.WebKey);
                SetMetaDescription(config.WebDescription);
                SetMetaDate();
                SetMeta("author", "Sample Author");

                // Opening the login page signs out whoever is signed in, before any new login.
                Logout();         // 退出登录

                //如果开启了dz论坛则调用门户退出同时退出论坛
                if (IntegrateConfigs.DiscuzNT())
                {
                    //强制退出登录
                    try
                    {
                        // Forum logout errors are swallowed so the login page still renders.
                        DiscuzSession tnssession = GetSession();
                        tnssession.Logout(config.CookieDomain);
                        tnssession.session_info = null;

                        Session["AuthToken"] = null;
                    }
                    catch { }
                }
            }
            DataBind();
        }

        /// <summary>
        /// 注册按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void regbtn_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Passes /login.aspx as the url parameter of the registration page.
            Response.Redirect("/register.aspx?url=/login.aspx");
        }

        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void loginbtn_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Page.IsValid includes CodeValidator's result when the captcha is shown; an invalid
            // page shows a generic error and does not add to the failure counter.
            if (Page.IsValid)
            {
                bool code_result = true;

                if (CheckCodeLine.Visible == true)                   // 判断验证码
                {
                    // A missing session code counts as a wrong answer.
                    if (Session["VerifyCode"] != null)
                    {
                        if (check_codetb.Text.Trim().ToLower() == Session["VerifyCode"].ToString().ToLower())
                        {
                            code_result = true;
                        }
                        else
                        {
                            code_result = false;
                        }
                        // The code is single-use: it is cleared after any comparison, matching or
                        // not, so a retry needs a fresh image from VerifyCode.cs.
                        Session["VerifyCode"] = null;
                    }
                    else
                    {
                        code_result = false;
                    }
                }

                if (code_result)
                {
                    // A result of 0 or less means no such user and leads to the "not found or
                    // wrong password" message.
                    int userId = UserCenter.GetUserId(UserNametb.Text.Trim());    // 依昵称读取用户ID                  

                    if (userId > 0)
                    {
                        if (UserCenter.GetAuthFlag(userId) == (int)UserAuthFlag.Ok)
                        {
                            // RememberMe passes 10080, seven times the 1440 used otherwise; a
                            // result above 0 counts as success.
                            if (Login(userId, Passwordtb.Text.Trim(), false, RememberMe.Checked ? 10080 : 1440, string.Empty) > 0)
                            {                               
                                UserCenter uc=new UserCenter();
                                uc.UpdateUserLastvisit(userId, SYMEVIKRequest.GetIP());

                                #region 如果开启了dz/nt论坛 则也登录论坛

                                if (IntegrateConfigs.DiscuzNT())
                                {
                                    DiscuzSession tnssession = GetSession();
                                    //尝试注册
                                    try
                                    {
                                        // Any failure while registering the user on the forum is
                                        // ignored, and the forum login below still runs.
                                        tnssession.Register(UserNametb.Text.Trim(), Passwordtb.Text.Trim(), ((ShortUserInfo)UserCenter.GetFullUserInfo(userId)).Email, false);
                                    }
                                    catch
                                    { }
                                    //再登录
                                    tnssession.Login(tnssession.GetUserID(UserNametb.Text.Trim()), Passwordtb.Text.Trim(), false, 100, config.CookieDomain);
                                    // This branch tests the raw url parameter, without decoding
                                    // it, against IsLocalUrl; otherwise it goes to
                                    // SessionCreater.aspx.
                                    if (SYMEVIKRequest.GetString("url") != string.Empty && IsLocalUrl(SYMEVIKRequest.GetString("url")))
                                    {
                                        Response.Redirect(SYMEVIKRequest.GetString("url"));
                                    }
                                    else
                                    {
                                        Response.Redirect("SessionCreater.aspx?next=default");
                                    }
                                }
                                else if (backlink != string.Empty && IsLocalUrl(Server.UrlDecode(backlink)))
                                {
                                    // The link parameter is appended with "&" when backlink
                                    // already has a query string and with "?" otherwise, so
                                    // /cart.aspx?a=1 becomes /cart.aspx?a=1&link=x, and the whole
                                    // string is then URL-decoded.
                                    if (SYMEVIKRequest.GetString("link") != string.Empty)
                                    {
                                        if (backlink.Contains("?"))
                                        {
                                            Response.Redirect(Server.UrlDecode(backlink + "&link=" + SYMEVIKRequest.GetString("link")));
                                        }
                                        else
                                        {
                                            Response.Redirect(Server.UrlDecode(backlink + "?link=" + SYMEVIKRequest.GetString("link")));
                                        }
                                    }
                                    else
                                    {
                                        Response.Redirect(Server.UrlDecode(backlink));
                                    }
                                }
                                else
                                {
                                    // An empty or non-local backlink sends the user to the site
                                    // root.
                                    Response.Redirect("/");
                                }

                                #endregion

                                Session["Cart"] = null;
                            }
                            else
                            {
                                ErrorLine.Text = "<div style=\"color:#f00;font-size:12px;margin:10px auto;margin-bottom:0px;\">登录密码错误，请重新输入</div>";
                                // Each failed attempt after validation adds one; at 3 the next
                                // request shows the captcha.
                                Session["error"] = Utils.StrToInt(Session["error"], 0) + 1;
                            }
                        }
                        else
                        {
                            ErrorLine.Text = "<div style=\"color:#f00;font-size:12px;margin:10px auto;margin-bottom:0px;\">您的帐号尚未激活，请激活后重试</div>";
                            Session["error"] = Utils.StrToInt(Session["error"], 0) + 1;
                        }
                    }
                    else
                    {
                        ErrorLine.Text = "<div style=\"color:#f00;font-size:12px;margin:10px auto;margin-bottom:0px;\">用户信息不存在或密码错误！</div>";
                        Session["error"] = Utils.StrToInt(Session["error"], 0) + 1;
                    }
                }
                else
                {
                    ErrorLine.Text = "<div style=\"color:#f00;font-size:12px;margin:10px auto;margin-bottom:0px;\">验证码错误，如果看不清图片，请点击图片更换新验证码！</div>";
                    Session["error"] = Utils.StrToInt(Session["error"], 0) + 1;
                }
            }
            else
            {
                ErrorLine.Text = "<div style=\"color:#f00;font-size:12px;margin:10px auto;margin-bottom:0px;\">输入内容有误，请检查！</div>";
            }
        }

        /// <summary>
        /// 验证验证码
        /// </summary>
        /// <param name="source"></param>
        /// <param name="args"></param>
        protected void CodeValidator_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
        {
            // An empty box is valid here, leaving the empty case to CheckCodeLineValidator.
            if (check_codetb.Text.Trim() != string.Empty)
            {
                try
                {
                    // Compared case-insensitively, as in loginbtn_Click.
                    if (check_codetb.Text.Trim().ToLower() != Session["VerifyCode"].ToString().ToLower())
                    {
                        args.IsValid = false;
                    }
                    else
                    {
                        args.IsValid = true;
                    }
                }
                catch
                {
                    // Any exception, such as a missing session code, counts as valid;
                    // loginbtn_Click then rejects the attempt itself because it treats a missing
                    // code as wrong.
                    args.IsValid = true;
                }
            }
            else
            {
                args.IsValid = true;
            }
        }
    }
}
