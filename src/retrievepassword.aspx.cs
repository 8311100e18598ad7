/*
 * Starts a password reset. The validators require that the typed text resolves to a user id and
 * that the captcha matches the session value. The handler then checks that the stored e-mail
 * equals the typed text, mails a token and marks the account with AuthFlag 2. resetpassword checks
 * that flag and token before it accepts a new password.
 */
namespace Symevik.WebSite
{
	using System;
	using System.Data;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Symevik.Core;

	public class retrievepassword : PageBase
	{
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected Symevik.WebSite.include.control.AparentControl1 AparentControl11;
		protected Symevik.WebSite.include.control.HeaderControl HeaderControl1;
		protected Symevik.Control.TextBox emailtb;
		protected System.Web.UI.WebControls.CustomValidator userNameValiator;
		protected Symevik.Control.TextBox codetb;
		protected System.Web.UI.WebControls.CustomValidator codeVal;
		protected System.Web.UI.WebControls.ImageButton nextbtn;
		protected Symevik.WebSite.include.control.FooterControl FooterControl1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
		}

		protected void nextbtn_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			if (Page.IsValid)
			{
				int userid = Symevik.Core.UserCenter.GetUserId(emailtb.Text.Trim());
				if (userid > 0)
				{
					Symevik.Entity.UserInfo userinfo = Symevik.Core.UserCenter.GetFullUserInfo(userid);
					if (emailtb.Text.Trim().ToLower() == userinfo.Email.Trim().ToLower())
					{
						Symevik.Core.MailCenter mc = new Symevik.Core.MailCenter();
						// 16 bytes from a cryptographic generator become a 32-character lowercase
						// hex token. BitConverter gives "0A-FF-…", and removing the dashes and
						// lowering the case gives "0aff…".
						byte[] tokenBytes = new byte[16];
						using (System.Security.Cryptography.RandomNumberGenerator rng = System.Security.Cryptography.RandomNumberGenerator.Create())
						{
							rng.GetBytes(tokenBytes);
						}
						userinfo.Authstr = BitConverter.ToString(tokenBytes).Replace("-", string.Empty).ToLower();
						int v = mc.SendResetPasswordMail(userinfo.UserName, userinfo.Authstr, emailtb.Text.Trim());
						// The token and AuthFlag 2 are saved only when the mail call returns a
						// positive value, so a failed send leaves the stored account unchanged.
						if (v > 0)
						{
							userinfo.AuthFlag = 2;
							Symevik.Core.UserCenter ucb = new Symevik.Core.UserCenter(); 
							ucb.UpdateExtUserField(userinfo);
							ClientScript.RegisterClientScriptBlock(GetType(), "back", "<script language=\"javascript\">alert(\"重置申请提交成功，请查看您的邮箱。\");</script>");
						}
						else
						{
							ClientScript.RegisterClientScriptBlock(GetType(), "back", "<script language=\"javascript\">alert(\"重置邮件发送失败，请与管理员联系。\");</script>");
						}
					}
					else
					{
						ClientScript.RegisterClientScriptBlock(GetType(), "back", "<script language=\"javascript\">alert(\"对不起，邮箱不正确，请返回重试。\");</script>");
					}
				}
			}
		}

		protected void userNameValiator_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			// Fails when the lookup gives no positive id, which also stops nextbtn_Click through
			// Page.IsValid.
			if (Symevik.Core.UserCenter.GetUserId(emailtb.Text.Trim()) > 0)
			{
				args.IsValid = true;
			}
			else
			{
				args.IsValid = false;
			}
		}

		protected void codeVal_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			if (Session["VerifyCode"] == null)
			{
				args.IsValid = false;
				return;
			}

			if (Session["VerifyCode"].ToString().ToLower() != codetb.Text.ToLower())
			{
				args.IsValid = false;
				return;
			}
			args.IsValid = true;
		}
	}
}
