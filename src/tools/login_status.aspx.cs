/*
 * Writes the site's login area as an HTML fragment. For a signed-in user (userid above zero) it
 * shows a greeting, the account balance and links to the pay page, the user centre and logout. For
 * anyone else it shows a username and password form, where both the Enter key and the button call
 * the client function CheckLogin, plus links to password recovery and registration. Unlike the
 * other tools pages, it runs on postbacks too.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.tools
{
    public partial class login_status : PageBase
    {
        private StringBuilder html = new StringBuilder();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (userid > 0)
            {
                // The balance comes from a full user record loaded on every request. The N2 format
                // gives group separators and two decimals, so 1234.5 shows as 1,234.50 under the
                // current culture.
                UserInfo userInfo = UserCenter.GetFullUserInfo(userid);

                html.Append("<ul class=\"login_info\">\r\n");
                html.Append("   <li>欢迎您，" + username + "！"); 
                html.Append("</li>\r\n");
                html.Append("<li>您的帐户余额：" + userInfo.UserMoney.ToString("N2") +" <a href=\"/usercenter/pay.aspx\">充值</a></li>");
                html.Append("<li><a href=\"/usercenter/\" class=\"cart_link\">我的运单</a></li>");
                html.Append("<li><a href=\"/usercenter/\"><img src=\"/images/gl.gif\" /></a></li>");
                html.Append("<li><a href=\"/usercenter/\"><a href=\"/logout.aspx\">退出登录</a></li>\r\n");
                html.Append("</ul>\r\n");
            }
            else
            {
                html.Append("<ul class=\"regzone\">\r\n");
                html.Append("<li class=\"lg_box\"><span class=\"lb\">会员帐户：</span><input id=\"usernametb\" class=\"logintb\" size=\"12\" type=\"text\" onkeypress=\"return doClick(event);\" onkeyup=\"if (event.keyCode == 13) {CheckLogin();}\" /></li>\r\n");
                html.Append("<li class=\"lg_box\"><span class=\"lb\">会员密码：</span><input id=\"pwdtb\" class=\"logintb\" size=\"12\"  type=\"password\" onkeypress=\"return doClick(event);\" onkeyup=\"if (event.keyCode == 13) {CheckLogin();}\" /></li>\r\n");
                html.Append("<li><span class=\"tbcell\"><input id=\"rembercb\" type=\"checkbox\" /><label for=\"rembercb\">记住密码</label> <a href=\"/retrievepassword.aspx\">忘记密码？</a></span></li>\r\n");
                html.Append("</ul>\r\n");
                html.Append("<div class=\"opBtn\">\r\n");
                html.Append("<input id=\"loginBtn\" type=\"button\" onclick=\"CheckLogin();\" value=\"\" class=\"regbtn\" />");
                html.Append("<a href=\"/register.aspx\">免费注册</a>");
                html.Append("</div>");
            }
            Response.Write(html.ToString());
        }
    }
}
