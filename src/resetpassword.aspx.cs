/*
 * Completes a password reset from an e-mailed link. The auth string arrives as query value d, and
 * the page renders only when some user holds that string; otherwise it redirects to the site URL.
 * On submit, after the captcha and the matching-password check pass, the user is looked up again.
 * The new password is applied only if AuthFlag is 2. The site password is updated, and the forum
 * one too when integration is on, then the auth string and the flag are cleared.
 */
namespace Symevik.WebSite
{
	using System;
	using System.Data;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Symevik.Config;
	using Symevik.Common;
	using Symevik.Core;
	using Symevik.Entity;

	public class resetpassword : PageBase
	{
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected Symevik.WebSite.include.control.AparentControl1 AparentControl11;
		protected Symevik.WebSite.include.control.HeaderControl HeaderControl1;
		protected Symevik.Control.TextBox passwordtb;
		protected Symevik.Control.TextBox confirmpwdtb;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
		protected Symevik.Control.TextBox codetb;
		protected System.Web.UI.WebControls.CustomValidator codeVal;
		protected System.Web.UI.WebControls.ImageButton nextbtn;
		protected Symevik.WebSite.include.control.FooterControl FooterControl1;

		/// <summary>
		/// Read once when the page object is built on each request; both Page_Load and the click
		/// handler find the user from this value.
		/// </summary>
		private string authCode = SYMEVIKRequest.GetString("d");
		private UserCenter uc = new UserCenter();

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (authCode != string.Empty)
			{
				int uid = uc.GetUserIdByAuthStr(authCode);
				if (uid > 0)
				{
					Title = "重置密码-" + pagetitle;
				}
				else
				{
					Response.Redirect(config.WebUrl);
				}
			}
			else
			{
				Response.Redirect(config.WebUrl);
			}
		}

		protected void nextbtn_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			if (Page.IsValid)
			{
				int uid = uc.GetUserIdByAuthStr(authCode);
				if (uid > 0)
				{
					UserInfo userinfo = UserCenter.GetFullUserInfo(uid);
					if (userinfo != null)
					{
						if (userinfo.AuthFlag == 2)
						{
							uc.UpdatePassword(uid, passwordtb.Text.Trim(), false);
							if (IntegrateConfigs.DiscuzNT())
							{
								DiscuzHelperCenter di = new DiscuzHelperCenter();
								di.UpdatePassword(userinfo.UserName, passwordtb.Text.Trim(), false);
							}
							// Clearing Authstr and resetting AuthFlag to 0 means the same link no
							// longer passes the AuthFlag 2 check.
							userinfo.Authstr = "";
							userinfo.AuthFlag = 0;
							uc.UpdateExtUserField(userinfo);
							ClientScript.RegisterClientScriptBlock(GetType(), "back", "<script language=\"javascript\">alert(\"您的密码已成功修改。\");</script>");
						}
						else
						{
							ClientScript.RegisterClientScriptBlock(GetType(), "back", "<script language=\"javascript\">alert(\"验证状态不正确，如有问题请与管理员联系。\");</script>");
						}
					}
					else
					{
						ClientScript.RegisterClientScriptBlock(GetType(), "back", "<script language=\"javascript\">alert(\"用户信息不存在。\");</script>");
					}
				}
				else
				{
					ClientScript.RegisterClientScriptBlock(GetType(), "back", "<script language=\"javascript\">alert(\"用户信息不存在。\");</script>");
				}
			}
		}

		/// <summary>
		/// Compares with the session captcha ignoring case; a missing session value fails.
		/// </summary>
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
