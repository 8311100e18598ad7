/*
 * Serves the sign-up page. On a first load it sets meta tags, then shows either a notice to a
 * signed-in visitor or the form with the site agreement. On postback the custom validators check
 * each field and the captcha held in Session. regBtn_Click then builds the user record with unique
 * short codes, applies the configured check type and creates the user. It books registration and
 * referral points, then either signs the user in or shows a message. MultiView1 switches between
 * the form and the message view, and ViewState["v"] keeps that index; backbtn_Click follows a
 * return URL only when IsLocalUrl accepts it.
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
	using Symevik.Cache;
	using Symevik.Entity;


	public class register : PageBase
	{
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected Symevik.WebSite.include.control.MiniHeaderControl MiniHeaderControl1;
		/// <summary>
		/// The code sets index 1 whenever it shows a message through HintInfo, and index 0 for the
		/// fresh form.
		/// </summary>
		protected System.Web.UI.WebControls.MultiView MultiView1;
		protected System.Web.UI.WebControls.View View1;
		protected System.Web.UI.WebControls.CustomValidator emailVerfiy;
		protected System.Web.UI.WebControls.TextBox emailtb;
		protected System.Web.UI.WebControls.CustomValidator NameValidator;
		protected System.Web.UI.WebControls.TextBox userNametb;
		protected System.Web.UI.WebControls.Label username_info;
		protected System.Web.UI.WebControls.CustomValidator passwordVerfiy;
		protected System.Web.UI.WebControls.TextBox passwordtb;
		protected System.Web.UI.WebControls.CustomValidator confirmPasswordVerfiy;
		protected System.Web.UI.WebControls.TextBox confirm_passwordtb;
		protected System.Web.UI.WebControls.CustomValidator CodeValidator;
		protected System.Web.UI.WebControls.TextBox check_codetb;
		protected System.Web.UI.WebControls.Label check_code_info;
		protected System.Web.UI.WebControls.ImageButton regBtn;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Agreement;
		protected System.Web.UI.WebControls.View View2;
		protected System.Web.UI.WebControls.Literal HintInfo;
		protected System.Web.UI.WebControls.ImageButton backbtn;
		protected Symevik.WebSite.include.control.MiniFooterControl MiniFooterControl1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// The title is set on every request, postbacks included, because it is not kept in the
			// page markup between requests.
			Title = "用户注册-" + pagetitle;

			if (!IsPostBack)
			{
				SetMetaKey(config.WebKey);
				SetMetaDescription(config.WebDescription);
				SetMetaDate();
				SetMeta("author", "Fenvavex.Net");
				SetMeta("register", config.RegisterFor);
				// A signed-in visitor (session user info present and a positive id) gets the
				// message view instead of the form; the link in the text logs out and comes back
				// to this page.
				if (oluserinfo != null && userid > 0)
				{
					HintInfo.Text = "对不起，您已经登录为本站用户，无需重新注册，如果确认要重新注册用户，请<a href=\"logout.aspx?url=register.aspx\" title=\"退出\"><b style=\"color:#f00;\">点此退出</b></a>后重试。";
					MultiView1.ActiveViewIndex = 1;
				}
				else
				{
					if (ViewState["v"] == null)
					{
						// Stores the form index in ViewState, so later postbacks and the click
						// handler know which view is current.
						ViewState["v"] = MultiView1.ActiveViewIndex = 0;
					}
					else
					{
						MultiView1.ActiveViewIndex = Utils.StrToInt(ViewState["v"], 0);
					}
					// The agreement is kept HTML-encoded in config and decoded here, so its markup
					// renders instead of showing as text.
					Agreement.InnerHtml = Server.HtmlDecode(config.Agreement);
				}
			}
			// Binding runs on every request, postbacks included, so binding expressions in the
			// markup are evaluated again each time.
			this.DataBind();
		}

		/// <summary>
		/// Empty input fails. regBtn_Click repeats the existing-name lookup right before creating
		/// the account, so a taken name is still refused there.
		/// </summary>
		protected void NameValidator_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			if (args.Value != string.Empty)
			{
				if (userNametb.Text.Length > 4 && userNametb.Text.Length < 20)
				{
					args.IsValid = true;
					return;
				}

				if (Symevik.Core.UserCenter.GetUserId(userNametb.Text.Trim()) > 0)
				{
					args.IsValid = false;
				}
				else
				{
					args.IsValid = true;
				}
			}
			else
			{
				args.IsValid = false;
			}
		}

		/// <summary>
		/// Compares the trimmed input with Session["VerifyCode"] ignoring case, so "aB3x" matches a
		/// stored "AB3X". A missing session value fails with its own message before any comparison,
		/// which also avoids calling ToString on null.
		/// </summary>
		protected void CodeValidator_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			if (Session["VerifyCode"] == null)
			{
				args.IsValid = false;
				check_code_info.Text = "验证码读取错误！";
				check_code_info.Attributes["class"] = "FrameDivWarn";
				return;
			}

			if (check_codetb.Text.Trim().ToLower() != Session["VerifyCode"].ToString().ToLower())
			{
				check_code_info.Text = "验证码不正确！";
				check_code_info.Attributes["class"] = "FrameDivWarn";
				args.IsValid = false;
				return;
			}
			args.IsValid = true;
		}

		private void RefeshCode()
		{
			string srcfunc = "<script language=\"javascript\" type=\"text/javascript\"> \r\n" +
			"refreshCc();\r\n" +
			"$(\"#check_codetb\").removeClass().addClass(\"error\");\r\n" +
			"$(\"#check_code_info\").html(msgInfo[5][2]);\r\n" +
			"$(\"#check_code_info\").removeClass().addClass(\"FrameDivWarn\")</script>\r\n";
			this.StartupScript("fresh", srcfunc);
		}

		/// <summary>
		/// Runs only when every validator passed. It checks in order that the name is free, that
		/// registration is allowed and that the site is open, and each check returns early, so a
		/// refused request writes nothing.
		/// </summary>
		protected void regBtn_Click(Object sender, System.Web.UI.ImageClickEventArgs e)
		{
			if (Page.IsValid)
			{
				UserCenter uc = new UserCenter();
				MailCenter mc = new MailCenter();
				// Read first, so the referrer id is both stored on the new user as Refencer and
				// used for the referral points after creation.
				int refeId = GetReferUserId();
				// On a hit the page stays on the form and the warning is shown beside the name
				// field.
				if (Symevik.Core.UserCenter.GetUserId(userNametb.Text.Trim()) > 0)
				{
					username_info.Text = "对不起，该用户名已经被注册！";
					username_info.Attributes["class"] = "FrameDivWarn";
					return;
				}

				if (config.AllowReg == 0)
				{
					// The index is written to ViewState as well, so later postbacks keep showing
					// the message view.
					ViewState["v"] = MultiView1.ActiveViewIndex = 1;
					HintInfo.Text = "对不起，本站暂时不允许注册，如有问题请与管理员联系！";
					return;
				}
				if (config.CloseStatus == 1)//站点关闭
				{
					ViewState["v"] = MultiView1.ActiveViewIndex = 1;
					HintInfo.Text = config.CloseInfo;
					return;
				}

				// The default profile has empty text fields, zero counters, role 2 and status 1.
				// The check type below may override AuthFlag, RoleId and Authstr.
				UserInfo userinfo = new UserInfo();
				userinfo.UserId = 0;
				userinfo.UserName = userNametb.Text.Trim();
				userinfo.Password = passwordtb.Text.Trim();
				userinfo.Gender = 0;
				userinfo.Ansower = string.Empty;
				userinfo.AuthFlag = 0;
				userinfo.Authstr = SymevikToolKit.CreateAuthStr(20);
				userinfo.AuthTime = DateTime.Now;
				userinfo.Avatar = "";
				userinfo.Birthday = DateTime.Parse("1990-01-01");
				userinfo.Email = emailtb.Text.Trim();
				userinfo.HideEmail = true;
				userinfo.JoinDate = DateTime.Now;
				userinfo.LastLog = DateTime.Now;
				userinfo.LogTimes = 1;
				userinfo.Mobile = string.Empty;
				userinfo.LastName = string.Empty;
				userinfo.FirstName = string.Empty;
				userinfo.RegIP = SYMEVIKRequest.GetIP();
				userinfo.RoleId = 2;
				userinfo.WebSite = string.Empty;
				userinfo.Score = 0;
				userinfo.TypeId = 0;
				userinfo.AdvancePayment = 0d;
				userinfo.Ask = string.Empty;
				userinfo.Status = 1;
				userinfo.Bio = string.Empty;
				userinfo.BlogId = 0;
				userinfo.Icq = string.Empty;
				userinfo.IdCard = string.Empty;
				userinfo.IgnorePM = string.Empty;
				userinfo.LastIp = SYMEVIKRequest.GetIP();
				userinfo.Address2 = string.Empty;
				userinfo.Address1 = string.Empty;
				userinfo.City = 0;
				userinfo.Country = 0;
				userinfo.FrozenMoeny = 0;
				userinfo.CreditLine = 0;
				userinfo.PayPoints = 0;
				userinfo.Province = 0;
				userinfo.UserMoney = 0;
				userinfo.Zipcode = string.Empty;
				userinfo.Msn = string.Empty;
				userinfo.NewPM = false;
				userinfo.NewPMCount = 0;
				userinfo.NewsLetter = true;
				userinfo.Phone = string.Empty;
				userinfo.PMSound = 0;
				userinfo.Qq = string.Empty;
				userinfo.Remark = string.Empty;
				userinfo.Refencer = refeId;
				userinfo.StorageNo = string.Empty;
				userinfo.RealName = string.Empty;
				userinfo.Alipay = string.Empty;
				userinfo.AlipayHolder = string.Empty;
				userinfo.Weixin = string.Empty;
				// CodeNo is a four-character random string that no user may share. On a collision
				// the code draws again until GetUserIdByCodeNo gives no positive id.
				userinfo.CodeNo = Utils.GetRandomString(4);

				string tmp = string.Empty;
				if (UserCenter.GetUserIdByCodeNo(userinfo.CodeNo) > 0)//生成随机码
				{
					do
					{
						tmp = Utils.GetRandomString(4);
					}
					while (UserCenter.GetUserIdByCodeNo(tmp) > 0);
					userinfo.CodeNo = tmp;
				}

				// StorageNo uses the same uniqueness loop, but it always runs at least once,
				// replacing the empty placeholder set above.
				do
				{
					tmp = UserCenter.CreateStorageNo();
				}
				while (UserCenter.GetUserIdByStorageNo(tmp) > 0);

				userinfo.StorageNo = tmp;

				// CheckType 1 and 2 both mark the account as pending (AuthFlag 1, RoleId 5), and 1
				// also mails an activation link built from a new 20-character auth string. Any
				// other value keeps the account active and mails a registration notice.
				if (config.CheckType == 1)// 如果是邮箱认证
				{
					userinfo.AuthFlag = 1;
					userinfo.RoleId = 5;
					userinfo.Authstr = SymevikToolKit.CreateAuthStr(20);
					mc.SendActiveMail(userinfo.UserName, userinfo.Authstr, userinfo.Email);
				}
				else if (config.CheckType == 2)//如果是人工验证
				{
					userinfo.AuthFlag = 1;
					userinfo.RoleId = 5;
					userinfo.Authstr = userinfo.WebSite;
				}
				else
				{
					//默认发一份注册信通知给用户
					mc.SendRegSuccessMail(userinfo.UserName, userinfo.Authstr, userinfo.Email);
				}

				// userid is the page's own field, so the new id is what Login and the point
				// records below refer to.
				userid = uc.CreateUser(userinfo, false);
				if (userid > 0)
				{
					//账户加分
					if (config.RegPoints > 0)
					{
						// Registration points go two places: the account totals through
						// UpdateUserAcount, and a log entry with ActionCode REG and ChangeType 5.
						// For example, RegPoints 50 gives PayPoints 50 and a description ending in
						// 50积分.
						AcountDetail accountinfo = new AcountDetail();
						accountinfo.AddIn = 0;
						accountinfo.AddInPoints = 0;
						accountinfo.Earn = 0;
						accountinfo.Promotion = 0;
						accountinfo.PromotionPoints = 0;
						accountinfo.UpPoints = 0;
						accountinfo.UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
						accountinfo.RegPoints = config.RegPoints;
						accountinfo.UserId = userid;

						uc.UpdateUserAcount(accountinfo);

						AcountLogInfo logInfo = new AcountLogInfo();
						logInfo.UserId = userid;
						logInfo.UserMoney = 0;
						logInfo.FrozenMoney = 0;
						logInfo.RankPoints = 0;
						logInfo.PayPoints = config.RegPoints;
						logInfo.ChangeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
						logInfo.ChangeDesc = "注册获得" + config.RegPoints + "积分";
						logInfo.ChangeType = 5;
						logInfo.ItemId = 0;
						logInfo.ItemNo = "";
						logInfo.ActionCode = "REG";
						logInfo.LogId = 0;

						uc.CreateAcountLog(logInfo);
					}
					//推荐分成
					if (refeId > 0 && config.PromotionType == 2)
					{
						// The config string is parsed as decimal and cut toward zero, so "12.9"
						// gives 12; text that is not a number makes decimal.Parse throw a
						// FormatException.
						int promPoints = (int)decimal.Parse(config.PromotionValue);//转换为数字 
						if (promPoints > 0)
						{
							AcountLogInfo logInfo = new AcountLogInfo();
							logInfo.UserId = refeId;
							logInfo.UserMoney = 0;
							logInfo.FrozenMoney = 0;
							logInfo.RankPoints = 0;
							logInfo.PayPoints = promPoints;
							logInfo.ChangeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
							logInfo.ChangeDesc = "会员" + userinfo.UserName + "注册成功，系统赠送您" + promPoints + " 点积分。";
							logInfo.ChangeType = 5;
							logInfo.ActionCode = "PROMOTION";
							logInfo.ItemNo = string.Empty;
							logInfo.ItemId = userinfo.UserId;
							logInfo.LogId = 0;

							// The referrer's PromotionPoints total is raised only when the log
							// insert returns a positive id, which keeps the totals in step with
							// the log.
							int v = uc.CreateAcountLog(logInfo);
							if (v > 0)
							{
								AcountDetail acc = new AcountDetail();
								acc.UpPoints = 0;
								acc.Earn = 0;
								acc.AddIn = 0;
								acc.AddInPoints = 0;
								acc.Promotion = 0;
								acc.PromotionPoints = promPoints;
								acc.RegPoints = 0;
								acc.UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
								acc.UserId = refeId;
								uc.UpdateUserAcount(acc);
							}
						}

						// Parsed the same way, but this award goes to the new user instead of the
						// referrer. Both awards need a referrer and PromotionType 2.
						promPoints = (int)decimal.Parse(config.RecommandedPoints);//转换为数字
						if (promPoints > 0)
						{
							AcountLogInfo logInfo = new AcountLogInfo();
							logInfo.UserId = userid;
							logInfo.UserMoney = 0;
							logInfo.FrozenMoney = 0;
							logInfo.RankPoints = 0;
							logInfo.PayPoints = promPoints;
							logInfo.ChangeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
							logInfo.ChangeDesc = "注册成功，系统赠送您" + promPoints + " 点积分。";
							logInfo.ChangeType = 5;
							logInfo.ActionCode = "PROMOTION";
							logInfo.ItemNo = string.Empty;
							logInfo.ItemId = userinfo.UserId;
							logInfo.LogId = 0;

							int v = uc.CreateAcountLog(logInfo);
							if (v > 0)
							{
								AcountDetail acc = new AcountDetail();
								acc.UpPoints = 0;
								acc.Earn = 0;
								acc.AddIn = 0;
								acc.AddInPoints = 0;
								acc.Promotion = 0;
								acc.PromotionPoints = promPoints;
								acc.RegPoints = 0;
								acc.UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
								acc.UserId = userid;
								uc.UpdateUserAcount(acc);
							}
						}
					}

					// After a successful create, CheckType picks the outcome: 0 signs in and
					// redirects, 1 and 2 set a pending message, and other values set no message.
					switch (config.CheckType)
					{
						case 0://如果基本通过,则用户将直接登录
							//判断是否启用论坛
							int dzid = 0;
							// With forum integration on, a forum account is registered with the
							// same name, password and e-mail, then signed in using the cookie
							// domain from config.
							if (IntegrateConfigs.DiscuzNT())
							{
								Discuz.Toolkit.DiscuzSession mm = PageBase.GetSession();
								try
								{
									dzid = mm.Register(userinfo.UserName, userinfo.Password, userinfo.Email, false);// 注册一个论坛用户
								}
								catch { }
								mm.Login(dzid, userinfo.Password, false, 100, config.CookieDomain);
							}
							else
							{
								dzid = userid;
							}
							//本站进行登录
							Login(userid, userinfo.Password, false, 60, string.Empty);

							// Response.Redirect ends the request by default, so the view switch
							// after this switch is not reached on this path.
							Response.Redirect("/usercenter/myProfile.aspx");
							break;

						case 1:// 如果验证邮箱，进行注册注册信提示
							HintInfo.Text = "恭喜你，你的帐户已成功创建，一份帐户激活邮件已发送至您的注册邮箱，请在24小时之内登录邮箱，并点击邮件中的链接以完成激活。";
							break;

						case 2:// 如果是人工验证
							HintInfo.Text = "恭喜你，你的帐户已成功创建，请耐心等待管理员验证你的帐户。";
							break;

						default:
							break;
					}
				}
				else
				{
					HintInfo.Text = "很抱歉，您的注册信息没有能够成功提交，如有任何问题请与管理员联系！";
				}
				// Reached for every outcome that does not redirect, including a failed create, so
				// HintInfo is shown.
				ViewState["v"] = MultiView1.ActiveViewIndex = 1;
			}
		}

		protected void backbtn_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// The url query value is followed only when it is non-empty and IsLocalUrl accepts it.
			// Otherwise the user goes to the forum session page or the site root.
			string returnUrl = SYMEVIKRequest.GetString("url");
			if (returnUrl != string.Empty && IsLocalUrl(returnUrl))
			{
				Response.Redirect(returnUrl);
				return;
			}
			if (integrateInfo.DiscuzNT)
			{
				Response.Redirect("SessionCreater.aspx?next=default");
			}
			else
			{
				Response.Redirect("/");
			}
		}

		private bool IsLocalUrl(string url)
		{
			// "//host/x", "/\host" and "\host" are rejected first, because browsers read them as
			// another host even though Uri would parse them as relative.
			if (url.StartsWith("//") || url.StartsWith("/\\") || url.StartsWith("\\"))
			{
				return false;
			}
			Uri parsed;
			// Any other relative URI passes, such as "usercenter/myProfile.aspx".
			if (Uri.TryCreate(url, UriKind.Relative, out parsed))
			{
				return true;
			}
			if (Uri.TryCreate(url, UriKind.Absolute, out parsed))
			{
				// An absolute URI passes only with http or https and a host equal to the current
				// request's host, ignoring case; a mailto: address or another host fails.
				return (parsed.Scheme == Uri.UriSchemeHttp || parsed.Scheme == Uri.UriSchemeHttps)
					&& string.Equals(parsed.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase);
			}
			return false;
		}

		/// <summary>
		/// Valid only for a well-formed address for which GetUserId returns 0, meaning no existing
		/// user; empty input fails.
		/// </summary>
		protected void emailVerfiy_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			if (args.Value != string.Empty)
			{
				if (Utils.IsEmail(args.Value) && Symevik.Core.UserCenter.GetUserId(args.Value) == 0)
				{
					args.IsValid = true;
				}
				else
				{
					args.IsValid = false;
				}
			}
			else
			{
				args.IsValid = false;
			}
		}

		/// <summary>
		/// Any non-empty password is accepted; no length or character rule is applied.
		/// </summary>
		protected void passwordVerfiy_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			if (args.Value == string.Empty)
			{
				args.IsValid = false;
				return;
			}
			args.IsValid = true;
		}

		/// <summary>
		/// The confirmation must equal the trimmed password, and that password must not be empty.
		/// </summary>
		protected void confirmPasswordVerfiy_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			if (args.Value != string.Empty)
			{
				if (passwordtb.Text.Trim() == args.Value && passwordtb.Text.Trim() != string.Empty)
				{
					args.IsValid = true;
				}
				else
				{
					args.IsValid = false;
				}
			}
			else
			{
				args.IsValid = false;
			}
		}
	}
}
